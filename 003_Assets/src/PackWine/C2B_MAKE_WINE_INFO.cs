/*
 * Defines a message type without fields. Its descriptor, built on the first GetPBMsgInfo call,
 * records just its name, package and type, and is reused from the static field on every later
 * call.
 */
namespace PackWine
{
    public class C2B_MAKE_WINE_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public C2B_MAKE_WINE_INFO()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2B_MAKE_WINE_INFO";
                gs_PBMsgInfo.strPkgName = "BtlProto";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MAKE_WINE_INFO);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
