/*
 * Sends a single string, code, as field 1. GetPBMsgInfo builds the descriptor on first use and
 * caches it in gs_PBMsgInfo. The parameterless constructor leaves code null until it is assigned.
 */
namespace PackHeroWay{
    public class C2B_HERO_WAY_CH_PASSWORD : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        //角色可以有自己的专属密码，也可以为空
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _code;


        //客户端调用
        public C2B_HERO_WAY_CH_PASSWORD() { }

        //static PB method, used to get PBMessage structure infomation
        //服务端调用
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                PBBase.CPBFieldInfo pbFieldInfo = null;
                gs_PBMsgInfo.strPkgName   =  "PackHeroWay";
                gs_PBMsgInfo.strMsgName = "C2B_HERO_WAY_CH_PASSWORD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HERO_WAY_CH_PASSWORD);


                // A string field has no nested descriptor, so null is passed. The fourth argument
                // is true, the same as for the code field in the create message.
                pbFieldInfo = new PBBase.CPBFieldInfo(1, "code",    false, true,        null,typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);


                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
