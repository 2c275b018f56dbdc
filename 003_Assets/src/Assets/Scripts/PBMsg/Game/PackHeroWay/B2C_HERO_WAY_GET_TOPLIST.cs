/*
 * Holds the server's reply to a leaderboard request: the sort key it was ranked by, the team
 * entries and the caller's own rank. The properties read and write private backing fields.
 * GetPBMsgInfo describes the same fields by number, name and wire type, and links the teams field
 * to the descriptor of toplist_team.
 */
using System.Collections.Generic;

namespace PackHeroWay {
    //排行榜：返回排行榜
    public class B2C_HERO_WAY_GET_TOPLIST : PBBase.IPBData {
        static PBBase.CPBMessageInfo  gs_PBMsgInfo  ;
        //排序条件 0 为总场次排序 1 为贡献总值排序
        int? _sort_id ;
        public int  sort_id  {
            // Reading sort_id before it has been set throws InvalidOperationException, because the
            // getter unwraps the nullable field without a check.
            get { return _sort_id.Value ; }
            set { _sort_id = value ; }
        }
        //战队排行榜
        List<toplist_team> _teams  = new List<toplist_team>  () ;
        public List<toplist_team>  teams  {
            get { return _teams ; }
            set { _teams = value ; }
        }
        //我的排名
        int? _my_rank ;
        /// <summary>
        /// my_rank keeps its nullable type, so a reply without a rank reads as null instead of
        /// throwing.
        /// </summary>
        public int?  my_rank  {
            get { return _my_rank ; }
            set { _my_rank = value ; }
        }
           

   public B2C_HERO_WAY_GET_TOPLIST() {
base.ConstructorFoolproof () ;
   }
   public static PBBase.CPBMessageInfo GetPBMsgInfo () {
      // The descriptor is built on the first call and kept in the static field, and every later
      // call returns that same object.
      if (gs_PBMsgInfo == null) {
         gs_PBMsgInfo  = new PBBase.CPBMessageInfo ();
         gs_PBMsgInfo.strPkgName = "PackHeroWay";
         gs_PBMsgInfo.strMsgName = "B2C_HERO_WAY_GET_TOPLIST";
         gs_PBMsgInfo.tpCreateMsg = typeof (B2C_HERO_WAY_GET_TOPLIST);

         PBBase.CPBFieldInfo pbFldInfo;
         pbFldInfo = new PBBase.CPBFieldInfo (1, "sort_id", false, false,null,typeof (int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         pbFldInfo = new PBBase.CPBFieldInfo (2, "teams", true, true,toplist_team.GetPBMsgInfo(),typeof (List<toplist_team>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         pbFldInfo = new PBBase.CPBFieldInfo (3, "my_rank", false, true,null,typeof (int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         gs_PBMsgInfo.AddFldInfoFinished ();
      }

      return gs_PBMsgInfo;
   }

    }
}
