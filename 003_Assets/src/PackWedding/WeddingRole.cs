/*
 * Describes one participant: cid, prof, gender, level, nick, vip and an optional head_id.
 * WeddingApply and WeddingGift both nest it as their field 1. GetPBMsgInfo builds the static
 * message description once and registers all seven fields by number, 1 through 7. Most numeric
 * values are kept in nullable backing fields but exposed as plain types, so their getters throw
 * until a setter has run; head_id alone keeps its nullable form.
 */
namespace PackWedding
{
	public class WeddingRole : PBBase.IPBData
	{
		/// <summary>
		/// Stays null until the first GetPBMsgInfo call; the other messages that nest this one
		/// share the same cached object.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private uint? _cid;
		private uint? _prof;
		private uint? _gender;
		private uint? _level;
		private string _nick;
		private int? _vip;
		private int? _head_id;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WeddingRole()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call enters this block. A later call, including one made from another
			// message's GetPBMsgInfo, goes straight to the return.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190712);
				gs_PBMsgInfo.tpCreateMsg = typeof(WeddingRole);

				// Fields are added in number order, from cid as 1 through head_id as 7. No field
				// here passes a nested description, because every value is a scalar or a string.
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23464), false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22938), false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				cPBFieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19036), false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				cPBFieldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				cPBFieldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				cPBFieldInfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14076), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				// Field 7 is the only one with true as the fourth argument, matching head_id as
				// the only property that exposes its nullable value.
				cPBFieldInfo = new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19416), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);

				// Runs once, after all seven fields are added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint cid
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException when cid was never assigned, as on a newly
				// constructed WeddingRole; prof, gender, level and vip behave the same way.
				return this._cid.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._cid = new uint?(value);
			}
		}

		public uint prof
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._prof.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._prof = new uint?(value);
			}
		}

		public uint gender
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._gender.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._gender = new uint?(value);
			}
		}

		public uint level
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._level.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._level = new uint?(value);
			}
		}

		/// <summary>
		/// nick is a reference type, so an unset nick reads as null rather than throwing.
		/// </summary>
		public string nick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._nick;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._nick = value;
			}
		}

		public int vip
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._vip.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._vip = new int?(value);
			}
		}

		/// <summary>
		/// Returned as is, so null means no head id was set, and assigning null clears it.
		/// </summary>
		public int? head_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._head_id;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._head_id = value;
			}
		}
	}
}
