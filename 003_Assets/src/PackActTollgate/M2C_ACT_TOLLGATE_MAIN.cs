using System;
using System.Text;
using System.Collections.Generic;
using PBBase;
namespace PackActTollgate
{
    // 活动关卡主界面信息: 已开放的关卡场景
    public class M2C_ACT_TOLLGATE_MAIN : PBBase.IPBData
    {	
        private static CPBMessageInfo gs_PBMsgInfo;

        public M2C_ACT_TOLLGATE_MAIN()
        {
        }

		private List<int> _scene_id_list = new List<int>();
		public List<int> scene_id_list
        {
            set { 
                _scene_id_list = value;
            }
            get { return _scene_id_list;}
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17700);
                gs_PBMsgInfo.strMsgName = "M2C_ACT_TOLLGATE_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ACT_TOLLGATE_MAIN);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "scene_id_list", true, false, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
