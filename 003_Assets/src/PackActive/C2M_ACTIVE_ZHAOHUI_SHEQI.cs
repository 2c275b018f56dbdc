namespace PackActive
{
    using PBBase;

    /// <summary>
    /// 舍弃找回
    /// </summary>
    public class C2M_ACTIVE_ZHAOHUI_SHEQI : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _id;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackActive";
                gs_PBMsgInfo.strMsgName = "C2M_ACTIVE_ZHAOHUI_SHEQI";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ACTIVE_ZHAOHUI_SHEQI);
                CPBFieldInfo info = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int id
        {
            get { return this._id.Value; }
            set { this._id = value; }
        }
    }
}
