/*
 * Describes a message with no payload. GetPBMsgInfo fills in only the package, message name and
 * type, caches the result in gs_PBMsgInfo and returns that same instance on every later call.
 */
namespace PackHeroWay{
    public class C2B_HERO_WAY_DISBAND_TEAM : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        //解散战队网关消息
        //客户端调用
        public C2B_HERO_WAY_DISBAND_TEAM() { }

        //static PB method, used to get PBMessage structure infomation
        //服务端调用
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName   =  "PackHeroWay";
                gs_PBMsgInfo.strMsgName = "C2B_HERO_WAY_DISBAND_TEAM";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HERO_WAY_DISBAND_TEAM);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
