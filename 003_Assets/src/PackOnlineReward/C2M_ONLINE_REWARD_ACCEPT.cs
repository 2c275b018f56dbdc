/*
 * Describes a message that carries no fields, building one shared static info record on first
 * request with its package name, message name and the type used to create instances.
 */
namespace PackOnlineReward
{
    public class C2M_ONLINE_REWARD_ACCEPT : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region property

        #endregion property

        #region all fld

        #endregion all fld

        #region public
        public C2M_ONLINE_REWARD_ACCEPT()
        {
        }

        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo CPBFldInfo;
            // Built only on the first call; later calls return the same cached record.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackOnlineReward";
                gs_PBMsgInfo.strMsgName = "C2M_ONLINE_REWARD_ACCEPT";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ONLINE_REWARD_ACCEPT);
                gs_PBMsgInfo.AddFldInfoFinished();
            } // if 

            return gs_PBMsgInfo;
        }

        #endregion public

    }


}
