/*
 * Carries a leaderboard request with the same two fields as C2B_HERO_WAY_GET_TOPLIST, a sort key
 * and the caller's team id, but under its own message name. GetPBMsgInfo builds its descriptor
 * once and reuses it. The message name and tpCreateMsg set there tie that descriptor to this
 * class.
 */
using System;

namespace PackHeroWay {
    //排行榜：请求全男枪排行榜
    public class C2PKB_HERO_WAY_GET_TOPLIST : PBBase.IPBData {
        static PBBase.CPBMessageInfo  gs_PBMsgInfo  ;
        //排序条件 0 为总场次排序 1 为贡献总值排序
        int? _sort_id ;
        public int  sort_id  {
            // Reading sort_id while it is unset throws InvalidOperationException, because the
            // getter unwraps the nullable without checking it.
            get { return _sort_id.Value ; }
            set { _sort_id = value ; }
        }
        //队伍id
        string _my_team_id ;
        public string  my_team_id  {
            get { return _my_team_id ; }
            set { _my_team_id = value ; }
        }
           

   public C2PKB_HERO_WAY_GET_TOPLIST() {
base.ConstructorFoolproof () ;
   }
   public static PBBase.CPBMessageInfo GetPBMsgInfo () {
      if (gs_PBMsgInfo == null) {
         gs_PBMsgInfo  = new PBBase.CPBMessageInfo ();
         gs_PBMsgInfo.strPkgName = "PackHeroWay";
         gs_PBMsgInfo.strMsgName = "C2PKB_HERO_WAY_GET_TOPLIST";
         gs_PBMsgInfo.tpCreateMsg = typeof (C2PKB_HERO_WAY_GET_TOPLIST);

         PBBase.CPBFieldInfo pbFldInfo;
         pbFldInfo = new PBBase.CPBFieldInfo (1, "sort_id", false, false,null,typeof (int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         pbFldInfo = new PBBase.CPBFieldInfo (2, "my_team_id", false, true,null,typeof (string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         gs_PBMsgInfo.AddFldInfoFinished ();
      }

      return gs_PBMsgInfo;
   }

    }
}
