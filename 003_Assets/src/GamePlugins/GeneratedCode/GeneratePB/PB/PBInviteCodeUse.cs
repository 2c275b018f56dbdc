/*
 * Describes a one-field message carrying a string, invite_code, at field number 1 with type code
 * 20. The description is built once on the first GetPBMsgInfo call and then cached. The property
 * reads and writes a plain string field, so an unset code reads as null.
 */
namespace PackInviteCode
{
	public class C2B_INVITE_CODE_USE : PBBase.IPBData
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public C2B_INVITE_CODE_USE()
		{
		}


		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private string _invite_code;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			PBBase.CPBMessageInfo result = default(PBBase.CPBMessageInfo);
			bool flag = (C2B_INVITE_CODE_USE.gs_PBMsgInfo == null);
			if (flag)
			{
				C2B_INVITE_CODE_USE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_INVITE_CODE_USE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113758);
				C2B_INVITE_CODE_USE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114162);
				C2B_INVITE_CODE_USE.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_INVITE_CODE_USE);
				// Unlike the other string fields in these files, this one passes false as the
				// fourth argument, the flag otherwise used for fields read through .Value.
				fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114204), false, false, null, typeof(string), 20, false, false);
				C2B_INVITE_CODE_USE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				C2B_INVITE_CODE_USE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = C2B_INVITE_CODE_USE.gs_PBMsgInfo;
			return result;
		}


		public string invite_code
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				// There is no .Value unwrap here, so reading before a value is set returns null
				// rather than throwing.
				string invite_code = this._invite_code;
				return invite_code;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invite_code = value;
				return;
			}

		}
	}
}
