/*
 * Builds the metadata for a request message that has no fields. It sets the package and message
 * names, records the type to create, and closes field registration right away.
 */
using PBBase;

namespace PackPetRefresh
{
	public class C2M_CH_PET_GET_REFRESH_PET_INFO : IPBData
	{
		public C2M_CH_PET_GET_REFRESH_PET_INFO()
		{
		}

		/// <summary>
		/// The first call builds the metadata and caches it in gs_PBMsgInfo. Every later call
		/// returns that same object.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo == null)
			{
				C2M_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(143728);
				C2M_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144470);
				C2M_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_GET_REFRESH_PET_INFO);
				C2M_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
	}
}
