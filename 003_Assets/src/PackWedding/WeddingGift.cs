/*
 * Holds a wedding gift: the giving WeddingRole plus optional silver and gold amounts, each a uint?
 * that stays null until it is set. GetPBMsgInfo builds the static message description on first use
 * and reuses it after that. It nests WeddingRole's description for field 1 and registers silver
 * and gold as fields 2 and 3.
 */
namespace PackWedding
{
	public class WeddingGift : PBBase.IPBData
	{
		/// <summary>
		/// Null until the first GetPBMsgInfo call; after that the cached description is shared and
		/// returned unchanged.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private WeddingRole _role;
		private uint? _silver;
		private uint? _gold;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WeddingGift()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190792);
				gs_PBMsgInfo.tpCreateMsg = typeof(WeddingGift);

				// Calling WeddingRole.GetPBMsgInfo() here builds the role description first if it
				// has not been built yet, so the nested description is complete before field 1
				// stores it.
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190766), false, false, WeddingRole.GetPBMsgInfo(), typeof(WeddingRole), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				// Fields 2 and 3 pass true as the fourth argument. Across these message classes
				// that flag is true exactly where the property exposes a nullable value, as silver
				// and gold do.
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32308), false, true, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				cPBFieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16750), false, true, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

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

		/// <summary>
		/// Null means no silver amount was set; assigning null clears it again, and gold works the
		/// same way.
		/// </summary>
		public uint? silver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._silver;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._silver = value;
			}
		}

		public uint? gold
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._gold;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._gold = value;
			}
		}
	}
}
