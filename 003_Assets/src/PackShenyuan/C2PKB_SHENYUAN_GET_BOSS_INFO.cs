using System;
using System.Collections.Generic;
using PBBase;

namespace PackShenyuan
{
    // 取各层首领信息
    public class C2PKB_SHENYUAN_GET_BOSS_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackShenyuan";
                gs_PBMsgInfo.strMsgName = "C2PKB_SHENYUAN_GET_BOSS_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_SHENYUAN_GET_BOSS_INFO);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
