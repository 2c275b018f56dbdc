using System;
using System.Collections.Generic;
using PBBase;

namespace PackChPetBaowuChip
{
    // 被抢夺日志已看过
    public class C2M_BAOWU_CHIP_ROBED_LOG_VIEWED : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        public C2M_BAOWU_CHIP_ROBED_LOG_VIEWED()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
                gs_PBMsgInfo.strMsgName = "C2M_BAOWU_CHIP_ROBED_LOG_VIEWED";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_ROBED_LOG_VIEWED);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
