
/*
 * Describes a message that has no fields. On its first call GetPBMsgInfo creates the
 * CPBMessageInfo, sets the package name, message name and creating type, and calls
 * AddFldInfoFinished without adding any field.
 */
using PBBase;

namespace PackMatchEgg
{
	public class C2B_MATCH_EGG_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2B_MATCH_EGG_INFO()
		{
			ProtectedRuntime.RuntimeInitializer.Initialize();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The description is built once and stored in the static field, and every later call
			// returns that same object.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126852);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(127168);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MATCH_EGG_INFO);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
