/*
 * Describes a message that holds a list of TollgatePassInfoEx entries. GetPBMsgInfo builds the
 * field schema on its first call and keeps it in a static, so later calls return that same
 * instance. Building it calls TollgatePassInfoEx.GetPBMsgInfo, which in turn builds
 * TollgatePassInfo's schema, so one call readies the whole nested chain.
 */
using System.Collections.Generic;

namespace PackTollgate
{
	public class B2C_TOLLGATE_PASS_INFO_GET : PBBase.IPBData
	{
		// 获取PB消息
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181820);
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TOLLGATE_PASS_INFO_GET);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(179312);	
				{
					// Field 1 is a repeated nested message: it passes type code 21 and the element
					// schema, where plain ints in these files pass 12 and null.
					PBBase.CPBFieldInfo pBFldInfo = new PBBase.CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181876),true,true,TollgatePassInfoEx.GetPBMsgInfo(),typeof(System.Collections.Generic.List<PackTollgate.TollgatePassInfoEx>),(short)21,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
				}
				gs_PBMsgInfo.AddFldInfoFinished();	
			}		
			return gs_PBMsgInfo;
		}
		
		
		/// <summary>
		/// The list starts empty, so a new message can be filled with Add without any setup.
		/// </summary>
		private System.Collections.Generic.List<PackTollgate.TollgatePassInfoEx> _tollgate_pass_info_exs = new System.Collections.Generic.List<PackTollgate.TollgatePassInfoEx>();
		public System.Collections.Generic.List<PackTollgate.TollgatePassInfoEx> tollgate_pass_info_exs
		{
			get { return this._tollgate_pass_info_exs; }
			set { _tollgate_pass_info_exs = value; }
		}
	}
}
