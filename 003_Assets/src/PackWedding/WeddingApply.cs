/*
 * Holds a wedding application made of a WeddingRole and a free-text words string, and supplies a
 * static message description that lists those two fields by number. The description is built on
 * the first call and reused after that. Field 1 embeds WeddingRole.GetPBMsgInfo(), so asking for
 * this class's description also builds or reuses the role's description.
 */
namespace PackWedding
{
	public class WeddingApply : PBBase.IPBData
	{
		/// <summary>
		/// Shared by all instances; stays null until the first GetPBMsgInfo call and then holds the
		/// one description that every later call returns.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private WeddingRole _role;
		private string _words;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WeddingApply()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190738);
				gs_PBMsgInfo.tpCreateMsg = typeof(WeddingApply);

				// Field 1 is the only field here that passes a nested description, taken from
				// WeddingRole, together with the WeddingRole type; field 2 passes null and the
				// string type instead.
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190766), false, false, WeddingRole.GetPBMsgInfo(), typeof(WeddingRole), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190778), false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				// Runs after both fields are added, once per cached description.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public WeddingRole role
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._role;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._role = value;
			}
		}

		public string words
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._words;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._words = value;
			}
		}
	}
}
