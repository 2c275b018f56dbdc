namespace PackMineralWar
{
    using PBBase;

    /// <summary>
    /// 矿战: 本帮占领的城
    /// </summary>
    public class M2C_MINERAL_WAR_GET_OWN_CITY : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int _city_id;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "M2C_MINERAL_WAR_GET_OWN_CITY";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MINERAL_WAR_GET_OWN_CITY);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "city_id", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }
    }
}
