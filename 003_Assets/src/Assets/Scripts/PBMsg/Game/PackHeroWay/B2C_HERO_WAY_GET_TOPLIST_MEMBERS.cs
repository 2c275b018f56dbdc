/*
 * Holds the reply to a member leaderboard request: the sort key, a member id and the ranked member
 * entries. GetPBMsgInfo builds one static descriptor that lists fields 1 to 3 with their names,
 * CLR types and wire types. The members entry points at toplist_member's own descriptor, so
 * building this one also asks toplist_member for its descriptor.
 */
using System;
using System.Collections.Generic;

namespace PackHeroWay {
    //排行榜：返回成员排行榜
    public class B2C_HERO_WAY_GET_TOPLIST_MEMBERS : PBBase.IPBData {
        static PBBase.CPBMessageInfo  gs_PBMsgInfo  ;
        //排序条件 0为战斗次数 1为调用起义次数
        int? _sort_id ;
        public int  sort_id  {
            // Reading this before any value is set throws InvalidOperationException, since it
            // unwraps the nullable field directly.
            get { return _sort_id.Value ; }
            set { _sort_id = value ; }
        }
        //成员id
        string _id ;
        public string  id  {
            get { return _id ; }
            set { _id = value ; }
        }
        //成员排行情况
        List<toplist_member> _members  = new List<toplist_member>  () ;
        public List<toplist_member>  members  {
            get { return _members ; }
            set { _members = value ; }
        }
           

   public B2C_HERO_WAY_GET_TOPLIST_MEMBERS() {
base.ConstructorFoolproof () ;
   }
   public static PBBase.CPBMessageInfo GetPBMsgInfo () {
      if (gs_PBMsgInfo == null) {
         gs_PBMsgInfo  = new PBBase.CPBMessageInfo ();
         gs_PBMsgInfo.strPkgName = "PackHeroWay";
         gs_PBMsgInfo.strMsgName = "B2C_HERO_WAY_GET_TOPLIST_MEMBERS";
         gs_PBMsgInfo.tpCreateMsg = typeof (B2C_HERO_WAY_GET_TOPLIST_MEMBERS);

         PBBase.CPBFieldInfo pbFldInfo;
         pbFldInfo = new PBBase.CPBFieldInfo (1, "sort_id", false, false,null,typeof (int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         pbFldInfo = new PBBase.CPBFieldInfo (2, "id", false, false,null,typeof (string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         pbFldInfo = new PBBase.CPBFieldInfo (3, "members", true, true,toplist_member.GetPBMsgInfo(),typeof (List<toplist_member>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false, false);
         gs_PBMsgInfo.AddFldInfo (pbFldInfo);
         gs_PBMsgInfo.AddFldInfoFinished ();
      }

      return gs_PBMsgInfo;
   }

    }
}
