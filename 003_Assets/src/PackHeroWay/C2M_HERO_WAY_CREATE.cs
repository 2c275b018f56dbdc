/*
 * Carries a code and a free-text title. On its first call GetPBMsgInfo builds a descriptor that
 * registers code as field 1 and title as field 2, both plain strings with no nested descriptor,
 * and caches it in gs_PBMsgInfo for later calls.
 */
namespace PackHeroWay{
    public class C2M_HERO_WAY_CREATE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        //新创战队消息， code code 是邀请码或者密码，如果是6位数字密码如果不是6位数字邀请码
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _code;

        //free string printed to team player
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _title;


        //客户端调用
        public C2M_HERO_WAY_CREATE() { }

        //static PB method, used to get PBMessage structure infomation
        //服务端调用
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                PBBase.CPBFieldInfo pbFieldInfo = null;
                gs_PBMsgInfo.strPkgName   =  "PackHeroWay";
                gs_PBMsgInfo.strMsgName = "C2M_HERO_WAY_CREATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_HERO_WAY_CREATE);


                pbFieldInfo = new PBBase.CPBFieldInfo(1, "code",    false, true,        null,typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                // The fourth argument is false for title but true for code, the same split these
                // files use between the rank fields and the season fields.
                pbFieldInfo = new PBBase.CPBFieldInfo(2, "title",    false, false,        null,typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);


                // Called only after both fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
