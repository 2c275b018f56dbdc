using System;
using System.Text;
using System.Collections.Generic;
using PBBase;
namespace PackActTollgate
{
    // 活动关卡开启通知: 批次, 结束时间, 等级范围
    public class M2C_ACT_TOLLGATE_ACT : PBBase.IPBData
    {	
        private static CPBMessageInfo gs_PBMsgInfo;

        public M2C_ACT_TOLLGATE_ACT()
        {
        }

		private Nullable<int> _batch_id;
		public int batch_id
        {
            set { 
                _batch_id = value;
            }
            get { return _batch_id.Value;}
        }

		private Nullable<int> _end_time;
		public int end_time
        {
            set { 
                _end_time = value;
            }
            get { return _end_time.Value;}
        }

		private Nullable<int> _character_level_min;
		public int character_level_min
        {
            set { 
                _character_level_min = value;
            }
            get { return _character_level_min.Value;}
        }

		private Nullable<int> _character_level_max;
		public int character_level_max
        {
            set { 
                _character_level_max = value;
            }
            get { return _character_level_max.Value;}
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17700);
                gs_PBMsgInfo.strMsgName = "M2C_ACT_TOLLGATE_ACT";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ACT_TOLLGATE_ACT);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "batch_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "character_level_min", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "character_level_max", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
