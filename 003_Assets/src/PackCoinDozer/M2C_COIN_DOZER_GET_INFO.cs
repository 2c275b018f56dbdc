/*
 * Describes a message that wraps one CoinDozer record. Its cached descriptor registers a single
 * field whose nested descriptor is CoinDozer's. Building it therefore also builds and caches
 * CoinDozer's descriptor and, through that, the Equips descriptor.
 */
namespace PackCoinDozer
{
	public class M2C_COIN_DOZER_GET_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private CoinDozer _coin_dozer;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59570);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59784);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_COIN_DOZER_GET_INFO);
				// Unlike the list fields, this entry passes false for the two flags while still
				// giving 21 and a nested descriptor.
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59834), false, false, CoinDozer.GetPBMsgInfo(), typeof(CoinDozer), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public CoinDozer coin_dozer
		{
			get
			{
				// Returns the stored reference, which is null until set.
				return this._coin_dozer;
			}
			set
			{
				this._coin_dozer = value;
			}
		}
	}
}
