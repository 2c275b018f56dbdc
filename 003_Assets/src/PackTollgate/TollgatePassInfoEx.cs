/*
 * Pairs a TollgatePassInfo with an int uptime. GetPBMsgInfo builds the schema on its first call
 * and keeps it in a static. Building it first builds TollgatePassInfo's schema, which becomes the
 * nested schema of field 1.
 */
namespace PackTollgate
{
	public class TollgatePassInfoEx : PBBase.IPBData
	{
		// 获取PB消息
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181644);
				gs_PBMsgInfo.tpCreateMsg = typeof(TollgatePassInfoEx);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(179312);	
				{
					// A single nested message uses code 21 like the list in B2C, but it passes the
					// class type instead of a List and sets both flags false.
					PBBase.CPBFieldInfo pBFldInfo = new PBBase.CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181684),false,false,TollgatePassInfo.GetPBMsgInfo(),typeof(TollgatePassInfo),(short)21,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
					
					pBFldInfo = new PBBase.CPBFieldInfo(2,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47590),false,false,null,typeof(int),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
				}
				gs_PBMsgInfo.AddFldInfoFinished();	
			}		
			return gs_PBMsgInfo;
		}
		
		
		private TollgatePassInfo _tollgate_pass_info = null;
		public TollgatePassInfo tollgate_pass_info
		{
			get { return this._tollgate_pass_info; }
			set { _tollgate_pass_info = value; }
		}
		
		/// <summary>
		/// Reading uptime before it is set throws InvalidOperationException, while an unset
		/// tollgate_pass_info reads back as null.
		/// </summary>
		private int? _uptime = null;
		public int uptime
		{
			get { return (int)this._uptime; }
			set { _uptime = value; }
		}
	}
}
