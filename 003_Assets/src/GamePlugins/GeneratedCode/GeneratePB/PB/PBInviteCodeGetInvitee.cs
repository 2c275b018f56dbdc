/*
 * Describes a one-field message whose only value, last_up_time, is field number 1 with type code
 * 12. GetPBMsgInfo builds the description once and caches it in gs_PBMsgInfo. The property stores
 * into a nullable backing field and reads it back through .Value.
 */
namespace PackInviteCode
{
	public class C2B_INVITE_CODE_GET_INVITEE : PBBase.IPBData
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public C2B_INVITE_CODE_GET_INVITEE()
		{
		}


		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private int? _last_up_time;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			PBBase.CPBMessageInfo result = default(PBBase.CPBMessageInfo);
			// Only the first call builds the description; every later call skips to returning the
			// cached object.
			bool flag = (C2B_INVITE_CODE_GET_INVITEE.gs_PBMsgInfo == null);
			if (flag)
			{
				C2B_INVITE_CODE_GET_INVITEE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_INVITE_CODE_GET_INVITEE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113758);
				C2B_INVITE_CODE_GET_INVITEE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114398);
				C2B_INVITE_CODE_GET_INVITEE.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_INVITE_CODE_GET_INVITEE);
				fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114456), false, false, null, typeof(int), 12, false, false);
				C2B_INVITE_CODE_GET_INVITEE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Called after the single field entry, matching the order used in every message
				// here.
				C2B_INVITE_CODE_GET_INVITEE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = C2B_INVITE_CODE_GET_INVITEE.gs_PBMsgInfo;
			return result;
		}


		public int last_up_time
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				// Throws InvalidOperationException if nothing has assigned last_up_time yet.
				int value = this._last_up_time.Value;
				return value;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._last_up_time = new int?(value);
				return;
			}

		}
	}
}
