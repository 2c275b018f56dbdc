/*
 * Describes a message with no fields. GetPBMsgInfo sets only the package name, message name and
 * type, then finishes the description and caches it in gs_PBMsgInfo for later calls.
 */
namespace PackInviteCode
{
	public class B2C_INVITE_CODE_USE : PBBase.IPBData
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public B2C_INVITE_CODE_USE()
		{
		}


		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo result = default(PBBase.CPBMessageInfo);
			bool flag = (B2C_INVITE_CODE_USE.gs_PBMsgInfo == null);
			if (flag)
			{
				B2C_INVITE_CODE_USE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				B2C_INVITE_CODE_USE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113758);
				B2C_INVITE_CODE_USE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114230);
				B2C_INVITE_CODE_USE.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_INVITE_CODE_USE);
				// Still called even though no fields were added, so this description is finished
				// the same way as the others.
				B2C_INVITE_CODE_USE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = B2C_INVITE_CODE_USE.gs_PBMsgInfo;
			return result;
		}
	}
}
