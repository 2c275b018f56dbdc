/*
 * Carries a wedding id and two optional flags, redflag_app and redflag_card, with a static message
 * description built on the first GetPBMsgInfo call. The id is stored as uint? but exposed as a
 * plain uint, so it must be assigned before it is read. Both flags expose their nullable form and
 * may stay unset.
 */
namespace PackWedding
{
	public class WeddingRedflags : PBBase.IPBData
	{
		/// <summary>
		/// One cached description for the class, filled by the first GetPBMsgInfo call and shared
		/// by every instance after that.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private uint? _weding_id;
		private bool? _redflag_app;
		private bool? _redflag_card;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WeddingRedflags()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190818);
				gs_PBMsgInfo.tpCreateMsg = typeof(WeddingRedflags);

				// Field 1 is the id. Its fourth argument is false, matching its non-nullable
				// property, while the two bool fields below pass true and keep nullable
				// properties.
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190852), false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190874), false, true, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				cPBFieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190900), false, true, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint weding_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Reading .Value on an unset id throws InvalidOperationException, so on a fresh
				// instance this getter fails until weding_id has been assigned.
				return this._weding_id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Wrapping the value means the id counts as set from now on; this property offers
				// no way to return it to null.
				this._weding_id = new uint?(value);
			}
		}

		public bool? redflag_app
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._redflag_app;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._redflag_app = value;
			}
		}

		public bool? redflag_card
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._redflag_card;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._redflag_card = value;
			}
		}
	}
}
