/*
 * Declares no data fields; GetPBMsgInfo builds and caches a descriptor with only package name,
 * message name and type, then calls AddFldInfoFinished with no fields added.
 */
namespace PackG3v3
{
	using PBBase;

	public class PKB2C_G3V3_QUIT_PK : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80086);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80610);
				gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_G3V3_QUIT_PK);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}
}
