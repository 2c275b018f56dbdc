using System;
using System.Collections.Generic;
using PBBase;

namespace PackChPetBaowuChip
{
    // 开启免战的结果 (同请求: 使用数量)
    public class M2C_BAOWU_CHIP_OPEN_MIANZHAN : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        System.Nullable<int> _use_num;

        public M2C_BAOWU_CHIP_OPEN_MIANZHAN()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
                gs_PBMsgInfo.strMsgName = "M2C_BAOWU_CHIP_OPEN_MIANZHAN";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_OPEN_MIANZHAN);
                fieldInfo = new CPBFieldInfo(1, "use_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int use_num
        {
            get { return this._use_num.Value; }
            set { this._use_num = new System.Nullable<int>(value); }
        }
    }
}
