/*
 * Defines the C2M_ACT_TOLLGATE_FINISH and M2C_ACT_TOLLGATE_FINISH message classes, each carrying
 * one int scene_id. Their GetPBMsgInfo methods have the same shape as the entry messages: they
 * share package key 17700 and field name key 18052, and differ only in message name and created
 * type. Each descriptor is built lazily and cached in its own static field, and AddFldInfoFinished
 * is called after the single field has been added.
 */
using System;
using System.Text;
using PBBase;
namespace PackActTollgate
{
    public class C2M_ACT_TOLLGATE_FINISH : PBBase.IPBData
    {	
        private static CPBMessageInfo gs_PBMsgInfo;

        public C2M_ACT_TOLLGATE_FINISH()
        {
        }

		/// <summary>
		/// The getter throws InvalidOperationException while this Nullable is still empty, so
		/// scene_id must be set before the message is read.
		/// </summary>
		private Nullable<int> _scene_id;
		public int scene_id
        {
            set { 
                _scene_id = value;
            }
            get { return _scene_id.Value;}
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                // The descriptor is created and stored in the static field first, then filled in
                // before it is returned.
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17700);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18120);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ACT_TOLLGATE_FINISH);
                // Field number 1 uses the same int, PBDT_INT32 and all-false settings as the
                // scene_id field of the other three tollgate messages.
                CPBFieldInfo gComFdInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18052), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(gComFdInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class M2C_ACT_TOLLGATE_FINISH : PBBase.IPBData
    {	
        private static CPBMessageInfo gs_PBMsgInfo;

        public M2C_ACT_TOLLGATE_FINISH()
        {
        }

		/// <summary>
		/// As in the request class, reading scene_id before any assignment throws instead of
		/// returning zero.
		/// </summary>
		private Nullable<int> _scene_id;
		public int scene_id
        {
            set { 
                _scene_id = value;
            }
            get { return _scene_id.Value;}
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17700);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18170);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ACT_TOLLGATE_FINISH);
                CPBFieldInfo gComFdInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18052), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(gComFdInfo);
                // Called last, after the only field has been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
