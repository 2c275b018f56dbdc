/*
 * Defines a message that carries one string, unique_key. GetPBMsgInfo builds the descriptor on
 * first use, registers that field as field number 1 before calling AddFldInfoFinished, and caches
 * the result statically for every later call.
 */
using PBBase;

namespace PackTrade
{ 
	public class C2B_TRADE_DOWN_TRADE_MALL  : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2B_TRADE_DOWN_TRADE_MALL(){}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackTrade.C2B_TRADE_DOWN_TRADE_MALL);
				gs_PBMsgInfo.strMsgName = "PackTrade.C2B_TRADE_DOWN_TRADE_MALL";
				gs_PBMsgInfo.strPkgName = "PackTrade";
				{
					PBBase.CPBFieldInfo tfi = new PBBase.CPBFieldInfo(1,"unique_key",false,false,null,typeof(string),20,false,false);
					gs_PBMsgInfo.AddFldInfo(tfi);
				}
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// Plain reference backing field that stays null until it is set.
		/// </summary>
		private string _unique_key;
		public string unique_key {get{return _unique_key;} set{_unique_key = value;}}
	};
};
