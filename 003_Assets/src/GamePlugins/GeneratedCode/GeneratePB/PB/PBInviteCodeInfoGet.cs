/*
 * Describes a two-field message: a bool at field 1 with type code 17 and a string at field 2 with
 * type code 20. The description is built on the first GetPBMsgInfo call and reused afterwards. The
 * bool property throws if read before it is set, while the string property reads null when unset.
 */
namespace PackInviteCode
{
	public class B2C_INVITE_CODE_INFO_GET : PBBase.IPBData
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public B2C_INVITE_CODE_INFO_GET()
		{
		}


		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		/// <summary>
		/// Nullable, so "never set" is kept apart from false.
		/// </summary>
		private bool? _is_used_invite_code;

		private string _my_invite_code;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			PBBase.CPBMessageInfo result = default(PBBase.CPBMessageInfo);
			bool flag = (B2C_INVITE_CODE_INFO_GET.gs_PBMsgInfo == null);
			if (flag)
			{
				B2C_INVITE_CODE_INFO_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				B2C_INVITE_CODE_INFO_GET.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113758);
				B2C_INVITE_CODE_INFO_GET.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114272);
				B2C_INVITE_CODE_INFO_GET.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_INVITE_CODE_INFO_GET);
				fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114324), false, false, null, typeof(bool), 17, false, false);
				B2C_INVITE_CODE_INFO_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// The fourth argument is true here and false for field 1. This matches the invitee
				// record, where only fields read through .Value take false.
				fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114366), false, true, null, typeof(string), 20, false, false);
				B2C_INVITE_CODE_INFO_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				B2C_INVITE_CODE_INFO_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = B2C_INVITE_CODE_INFO_GET.gs_PBMsgInfo;
			return result;
		}


		public bool is_used_invite_code
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				// Reading before a value is assigned throws InvalidOperationException from
				// Nullable<bool>.Value.
				return this._is_used_invite_code.Value;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._is_used_invite_code = new bool?(value);
				return;
			}

		}


		public string my_invite_code
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				string my_invite_code = this._my_invite_code;
				return my_invite_code;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._my_invite_code = value;
				return;
			}

		}
	}
}
