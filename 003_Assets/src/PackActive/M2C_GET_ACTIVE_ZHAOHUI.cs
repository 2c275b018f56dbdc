namespace PackActive
{
    using PBBase;
    using System.Collections.Generic;

    /// <summary>
    /// 找回活动信息
    /// </summary>
    public class M2C_GET_ACTIVE_ZHAOHUI : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<zhaohui_info> _zhaohui;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackActive";
                gs_PBMsgInfo.strMsgName = "M2C_GET_ACTIVE_ZHAOHUI";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GET_ACTIVE_ZHAOHUI);
                CPBFieldInfo info = new CPBFieldInfo(1, "zhaohui", true, true, zhaohui_info.GetPBMsgInfo(), typeof(List<zhaohui_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<zhaohui_info> zhaohui
        {
            get { return this._zhaohui; }
            set { this._zhaohui = value; }
        }
    }
}
