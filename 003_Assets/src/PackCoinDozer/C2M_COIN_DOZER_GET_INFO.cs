/*
 * Describes a message with no fields. GetPBMsgInfo sets the names and the creatable type, then
 * closes field registration at once, so the cached descriptor holds no field entries.
 */
namespace PackCoinDozer
{
	public class C2M_COIN_DOZER_GET_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59570);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59734);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_COIN_DOZER_GET_INFO);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
