using System;
using System.Text;
using System.Collections.Generic;
using PBBase;
namespace PackActTollgate
{
    // 请求活动关卡主界面信息
    public class C2M_ACT_TOLLGATE_MAIN : PBBase.IPBData
    {	
        private static CPBMessageInfo gs_PBMsgInfo;

        public C2M_ACT_TOLLGATE_MAIN()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17700);
                gs_PBMsgInfo.strMsgName = "C2M_ACT_TOLLGATE_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ACT_TOLLGATE_MAIN);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
