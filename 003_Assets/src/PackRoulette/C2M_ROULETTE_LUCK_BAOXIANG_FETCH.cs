/*
 * Declares C2M_ROULETTE_LUCK_BAOXIANG_FETCH as a message with no fields. Its whole wire
 * description is the package name, the message name and the class type.
 */
namespace PackRoulette
{
    using PBBase;

    /// <summary>
    /// 领取累积幸运转盘宝箱
    /// </summary>
    public class C2M_ROULETTE_LUCK_BAOXIANG_FETCH : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRoulette";
                gs_PBMsgInfo.strMsgName = "C2M_ROULETTE_LUCK_BAOXIANG_FETCH";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ROULETTE_LUCK_BAOXIANG_FETCH);
                // AddFldInfoFinished is still called here even though no AddFldInfo call comes
                // before it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
