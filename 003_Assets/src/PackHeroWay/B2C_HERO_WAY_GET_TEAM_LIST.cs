/*
 * Carries a list of team_base_info entries. GetPBMsgInfo builds its descriptor once, registering
 * field 1 as that list with the nested team_base_info descriptor, and caches it in gs_PBMsgInfo.
 */
using System.Collections.Generic;

namespace PackHeroWay{
    public class B2C_HERO_WAY_GET_TEAM_LIST : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public List<team_base_info> teams
        {
            get { return _teams; }
            set { _teams = value; }
        }
        private List<team_base_info>  _teams;

        //客户端调用
        public B2C_HERO_WAY_GET_TEAM_LIST() { }

        //static PB method, used to get PBMessage structure infomation
        //服务端调用
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                PBBase.CPBFieldInfo pbFieldInfo = null;
                gs_PBMsgInfo.strPkgName   =  "PackHeroWay";
                gs_PBMsgInfo.strMsgName = "B2C_HERO_WAY_GET_TEAM_LIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_HERO_WAY_GET_TEAM_LIST);


                // The third argument is true here, unlike every single-valued field in these
                // files. The element descriptor comes from team_base_info, while the type passed
                // is the list type itself.
                pbFieldInfo = new PBBase.CPBFieldInfo(1, "teams",    true, true,        team_base_info.GetPBMsgInfo(),typeof(List<team_base_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);



                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
