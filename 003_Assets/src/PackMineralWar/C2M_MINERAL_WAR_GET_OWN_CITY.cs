namespace PackMineralWar
{
    using PBBase;

    /// <summary>
    /// 矿战: 取本帮占领的城 (商店按城显示)
    /// </summary>
    public class C2M_MINERAL_WAR_GET_OWN_CITY : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "C2M_MINERAL_WAR_GET_OWN_CITY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MINERAL_WAR_GET_OWN_CITY);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
