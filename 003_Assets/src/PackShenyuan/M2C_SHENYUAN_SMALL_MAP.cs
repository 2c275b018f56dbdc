using System;
using System.Collections.Generic;
using PBBase;

namespace PackShenyuan
{
    // 小地图上首领的复活倒计时
    public class M2C_SHENYUAN_SMALL_MAP : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackShenyuan";
                gs_PBMsgInfo.strMsgName = "M2C_SHENYUAN_SMALL_MAP";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENYUAN_SMALL_MAP);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "bosses", true, true, one_boss.GetPBMsgInfo(), typeof(List<one_boss>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<one_boss> bosses { get { return _bosses; } set { _bosses = value; } }
        private List<one_boss> _bosses = null;
    }
}
