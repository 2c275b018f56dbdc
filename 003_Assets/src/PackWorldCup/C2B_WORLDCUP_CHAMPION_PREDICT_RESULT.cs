/*
 * Describes a message with no fields. GetPBMsgInfo records only the package name, message name and
 * type, then calls AddFldInfoFinished with no field entries added, and caches the result in a
 * static.
 */
namespace PackWorldCup
{
    using PBBase;

    public class C2B_WORLDCUP_CHAMPION_PREDICT_RESULT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "C2B_WORLDCUP_CHAMPION_PREDICT_RESULT";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_CHAMPION_PREDICT_RESULT);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
