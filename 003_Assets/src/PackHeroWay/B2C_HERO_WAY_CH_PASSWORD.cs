/*
 * Describes a message with no fields. On its first call GetPBMsgInfo fills in the package, message
 * name and type to instantiate, then caches the result in gs_PBMsgInfo so every later call returns
 * the same instance.
 */
namespace PackHeroWay{
    public class B2C_HERO_WAY_CH_PASSWORD : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        //客户端调用
        public B2C_HERO_WAY_CH_PASSWORD() { }

        //static PB method, used to get PBMessage structure infomation
        //服务端调用
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName   =  "PackHeroWay";
                gs_PBMsgInfo.strMsgName = "B2C_HERO_WAY_CH_PASSWORD";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_HERO_WAY_CH_PASSWORD);

                // Finishes the descriptor even though no fields were added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
