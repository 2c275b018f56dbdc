/*
 * Holds one invitee's profile record as a message: eleven private nullable or string fields, a
 * lazily built static description of those fields, and one property per field. GetPBMsgInfo builds
 * the description on its first call and caches it in gs_PBMsgInfo, so every later call and every
 * instance get the same object. Each description entry gives a field number, a CLR type and a type
 * code, and the numbers 1 to 11 follow the order of the backing fields below. Properties for
 * fields 1, 2 and 8 unwrap with .Value, so reading them before they are set throws, while the
 * others give null when unset.
 */
namespace PackInviteCode
{
	/// <summary>
	/// Each property below only reads or writes one backing field; no byte encoding or decoding
	/// happens in this class.
	/// </summary>
	public class InviteCodeInvitee : PBBase.IPBData
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public InviteCodeInvitee()
		{
		}


		/// <summary>
		/// Shared by all instances; it stays null until the first GetPBMsgInfo call fills it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		/// <summary>
		/// Nullable backing fields keep "unset" apart from zero: for example, an unset
		/// invitee_level reads as null, but a level of 0 reads as 0.
		/// </summary>
		private int? _invitee_area_id;

		private uint? _invitee_player_id;

		private string _invitee_nick;

		private int? _invitee_fight_capacity;

		private int? _invitee_level;

		private byte? _invitee_prof;

		private byte? _invitee_gender;

		private int? _invitee_cid;

		private byte? _is_new;

		private int? _invitee_vip;

		private string _invitee_guid;

		/// <summary>
		/// On the first call gs_PBMsgInfo is null, so the block below builds it. On every later
		/// call the check fails and the cached object is returned directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			PBBase.CPBMessageInfo result = default(PBBase.CPBMessageInfo);
			bool flag = (InviteCodeInvitee.gs_PBMsgInfo == null);
			if (flag)
			{
				InviteCodeInvitee.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// Package and message names come from a string lookup by index. The package index
				// 113758 is the same in every message in this namespace, so they all share one
				// package name.
				InviteCodeInvitee.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113758);
				InviteCodeInvitee.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113790);
				InviteCodeInvitee.gs_PBMsgInfo.tpCreateMsg = typeof(InviteCodeInvitee);
				// Each entry pairs a field number with a name, two flags, a CLR type and a type
				// code. Across these files the code is 12 for int, 16 for uint, 14 for byte, 17
				// for bool and 20 for string. The fourth argument is false for fields 1, 2 and 8,
				// whose properties unwrap with .Value, and true for the rest here.
				fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113828), false, false, null, typeof(int), 12, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113862), false, false, null, typeof(uint), 16, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113900), false, true, null, typeof(string), 20, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113928), false, true, null, typeof(int), 12, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(113976), false, true, null, typeof(int), 12, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114006), false, true, null, typeof(byte), 14, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114034), false, true, null, typeof(byte), 14, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114066), false, false, null, typeof(int), 12, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114092), false, true, null, typeof(byte), 14, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Field numbers keep counting past 9 in declaration order, so a new field would
				// take 12 and needs its own backing field and property.
				fieldInfo = new PBBase.CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114108), false, true, null, typeof(int), 12, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(11, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114134), false, true, null, typeof(string), 20, false, false);
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Called once, after the last field entry; any new AddFldInfo call has to go above
				// it.
				InviteCodeInvitee.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = InviteCodeInvitee.gs_PBMsgInfo;
			return result;
		}


		public int invitee_area_id
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				// Nullable<int>.Value throws InvalidOperationException if the field was never
				// assigned, so this must be set before it is read.
				return this._invitee_area_id.Value;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_area_id = new int?(value);
				return;
			}

		}


		public uint invitee_player_id
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				uint? invitee_player_id = this._invitee_player_id;
				// Same rule as invitee_area_id: an unset player id throws here instead of
				// returning 0.
				return invitee_player_id.Value;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_player_id = new uint?(value);
				return;
			}

		}


		public string invitee_nick
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				string invitee_nick = this._invitee_nick;
				return invitee_nick;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_nick = value;
				return;
			}

		}


		/// <summary>
		/// Nullable in both getter and setter, so assigning null clears the field and reading an
		/// unset value gives null rather than throwing.
		/// </summary>
		public int? invitee_fight_capacity
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				int? invitee_fight_capacity = this._invitee_fight_capacity;
				return invitee_fight_capacity;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_fight_capacity = value;
				return;
			}

		}


		public int? invitee_level
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				int? invitee_level = this._invitee_level;
				return invitee_level;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_level = value;
				return;
			}

		}


		/// <summary>
		/// The byte fields 6, 7 and 9 all follow this pattern: the stored byte? is returned as is,
		/// null included.
		/// </summary>
		public byte? invitee_prof
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return this._invitee_prof;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_prof = value;
				return;
			}

		}


		public byte? invitee_gender
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return this._invitee_gender;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_gender = value;
				return;
			}

		}


		public int invitee_cid
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				// The third field read through .Value; it throws when unset, like area id and
				// player id.
				return this._invitee_cid.Value;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_cid = new int?(value);
				return;
			}

		}


		public byte? is_new
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return this._is_new;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._is_new = value;
				return;
			}

		}


		public int? invitee_vip
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return this._invitee_vip;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_vip = value;
				return;
			}

		}


		/// <summary>
		/// Strings have no nullable wrapper, so an unset guid reads as null, the same as an unset
		/// nick.
		/// </summary>
		public string invitee_guid
		{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return this._invitee_guid;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				this._invitee_guid = value;
				return;
			}

		}
	}
}
