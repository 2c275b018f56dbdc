namespace PackBackendActFood
{
    using PBBase;

    /// <summary>
    /// 首充女神道具食用: 重置
    /// </summary>
    public class C2M_BACKEND_ACT_FOOD_RESET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBackendActFood";
                gs_PBMsgInfo.strMsgName = "C2M_BACKEND_ACT_FOOD_RESET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BACKEND_ACT_FOOD_RESET);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
