namespace PackActive
{
    using PBBase;
    using System.Collections.Generic;

    /// <summary>
    /// 找回活动项
    /// </summary>
    public class zhaohui_info : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _id;
        private int? _value;
        private int? _status;
        private int? _gold;
        private List<equip_info> _equips;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackActive";
                gs_PBMsgInfo.strMsgName = "zhaohui_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(zhaohui_info);
                CPBFieldInfo info = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "value", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "status", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(4, "gold", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(5, "equips", true, true, equip_info.GetPBMsgInfo(), typeof(List<equip_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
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

        public int value
        {
            get { return this._value.Value; }
            set { this._value = value; }
        }

        public int status
        {
            get { return this._status.Value; }
            set { this._status = value; }
        }

        public int? gold
        {
            get { return this._gold; }
            set { this._gold = value; }
        }

        public List<equip_info> equips
        {
            get { return this._equips; }
            set { this._equips = value; }
        }
    }
}
