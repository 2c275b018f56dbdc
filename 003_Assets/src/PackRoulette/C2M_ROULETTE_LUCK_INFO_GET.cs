/*
 * Declares C2M_ROULETTE_LUCK_INFO_GET as a message with no fields. GetPBMsgInfo only records the
 * names and the type before it closes the descriptor.
 */
namespace PackRoulette
{
    using PBBase;

    /// <summary>
    /// 请求幸运转盘信息
    /// </summary>
    public class C2M_ROULETTE_LUCK_INFO_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRoulette";
                gs_PBMsgInfo.strMsgName = "C2M_ROULETTE_LUCK_INFO_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ROULETTE_LUCK_INFO_GET);
                // The field list is closed even though it is empty.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
