/*
 * Carries a client request for the member leaderboard, with a sort key and a member id. Its
 * descriptor is built on the first GetPBMsgInfo call and kept in the static field. It lists
 * sort_id as field 1 of type int32 and id as field 2 of type string.
 */
using System;

namespace PackHeroWay {
    //排行榜：请求成员排行榜
    public class C2B_HERO_WAY_GET_TOPLIST_MEMBERS : PBBase.IPBData {
        static PBBase.CPBMessageInfo  gs_PBMsgInfo  ;
        //排序条件 0为战斗次数排序 1为贡献次数排序
        int? _sort_id ;
        public int  sort_id  {
            // sort_id must be set before it is read, because .Value on an empty nullable throws
            // InvalidOperationException.
            get { return _sort_id.Value ; }
            set { _sort_id = value ; }
        }
        //成员id
        string _id ;
        public string  id  {
            get { return _id ; }
            set { _id = value ; }
        }
           

   public C2B_HERO_WAY_GET_TOPLIST_MEMBERS() {
base.ConstructorFoolproof () ;
   }
   public static PBBase.CPBMessageInfo GetPBMsgInfo () {
      // Because of this null check the field descriptors are registered only once, and every later
      // caller reuses them.
      if (gs_PBMsgInfo == null) {
         gs_PBMsgInfo  = new PBBase.CPBMessageInfo ();
         gs_PBMsgInfo.strPkgName = "PackHeroWay";
         gs_PBMsgInfo.strMsgName = "C2B_HERO_WAY_GET_TOPLIST_MEMBERS";
         gs_PBMsgInfo.tpCreateMsg = typeof (C2B_HERO_WAY_GET_TOPLIST_MEMBERS);

         PBBase.CPBFieldInfo pbFldInfo;
         pbFldInfo = new PBBase.CPBFieldInfo (1, "sort_id", false, false,null,typeof (int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         pbFldInfo = new PBBase.CPBFieldInfo (2, "id", false, false,null,typeof (string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         gs_PBMsgInfo.AddFldInfoFinished ();
      }

      return gs_PBMsgInfo;
   }

    }
}
