/*
 * Declares a message with no fields whose static description is built on the first request and
 * then reused, recording its package name, message name and own type.
 */
namespace PackSlave
{
    public class C2M_SLAVE_GET_SLAVE_INFO : PBBase.IPBData
    {

        public C2M_SLAVE_GET_SLAVE_INFO()
        {
        }

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call fills the description, and every later call returns that same
            // cached instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = @"PackSlave";
                gs_PBMsgInfo.strMsgName = @"C2M_SLAVE_GET_SLAVE_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SLAVE_GET_SLAVE_INFO);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
