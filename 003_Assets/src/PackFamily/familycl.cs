/*
 * Defines eight message classes of package PackFamily in C2B_ and B2C_ pairs for kickout,
 * abdicate, disband and invite. Each class builds a CPBMessageInfo descriptor lazily in its static
 * GetPBMsgInfo and keeps it in a static field, so every later call returns the same object. A
 * descriptor gets its package name, message name and the type to create. Six of the classes also
 * register a single int field with AddFldInfo, and AddFldInfoFinished is called last. Field values
 * live in nullable backing fields, so an unset value stays distinct from zero.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackFamily
{
	/// <summary>
	/// C2B_ side of the kickout pair; its one field is registered in the descriptor under the name
	/// "cid", the same name as the property.
	/// </summary>
	public class C2B_FAMILY_KICKOUT : IPBData
	{
		/// <summary>
		/// Shared by all instances and built only on the first GetPBMsgInfo call; it stays null
		/// until then.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Null until the cid setter runs, so a never-set cid stays distinct from one set to 0.
		/// </summary>
		private int? _cid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_FAMILY_KICKOUT()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Builds the descriptor once; after that, the null check sends every call straight to
			// the return with the cached object.
			if (C2B_FAMILY_KICKOUT.gs_PBMsgInfo == null)
			{
				C2B_FAMILY_KICKOUT.gs_PBMsgInfo = new CPBMessageInfo();
				// Describes the cid field with 1, the name "cid" and typeof(int); the name string
				// matches the property below.
				CPBFieldInfo fldInfo = new CPBFieldInfo(1, "cid", false, false, null, typeof(int), 12, false, false);
				C2B_FAMILY_KICKOUT.gs_PBMsgInfo.strPkgName = "PackFamily";
				C2B_FAMILY_KICKOUT.gs_PBMsgInfo.strMsgName = "C2B_FAMILY_KICKOUT";
				C2B_FAMILY_KICKOUT.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_KICKOUT);
				// Fields are registered before AddFldInfoFinished. Every descriptor in this file
				// follows this order: add fields, then mark the list finished.
				C2B_FAMILY_KICKOUT.gs_PBMsgInfo.AddFldInfo(fldInfo);
				C2B_FAMILY_KICKOUT.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_FAMILY_KICKOUT.gs_PBMsgInfo;
		}

		public int cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading cid before any set throws InvalidOperationException, because Value is
				// taken from an empty int?.
				return this._cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Wraps value in int? so the backing field records that cid was set, even when
				// value is 0.
				this._cid = new int?(value);
			}
		}
	}

	/// <summary>
	/// B2C_ counterpart of C2B_FAMILY_KICKOUT with the same cid field and descriptor layout; only
	/// the message name and created type differ.
	/// </summary>
	public class B2C_FAMILY_KICKOUT : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _cid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_FAMILY_KICKOUT()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (B2C_FAMILY_KICKOUT.gs_PBMsgInfo == null)
			{
				B2C_FAMILY_KICKOUT.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo fldInfo = new CPBFieldInfo(1, "cid", false, false, null, typeof(int), 12, false, false);
				B2C_FAMILY_KICKOUT.gs_PBMsgInfo.strPkgName = "PackFamily";
				B2C_FAMILY_KICKOUT.gs_PBMsgInfo.strMsgName = "B2C_FAMILY_KICKOUT";
				B2C_FAMILY_KICKOUT.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_KICKOUT);
				B2C_FAMILY_KICKOUT.gs_PBMsgInfo.AddFldInfo(fldInfo);
				B2C_FAMILY_KICKOUT.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_FAMILY_KICKOUT.gs_PBMsgInfo;
		}

		public int cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// As in C2B_FAMILY_KICKOUT, throws if cid was never set.
				return this._cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._cid = new int?(value);
			}
		}
	}

	/// <summary>
	/// Same single-field shape as the kickout pair, registered under the message name
	/// C2B_FAMILY_ABDICATE.
	/// </summary>
	public class C2B_FAMILY_ABDICATE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _cid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_FAMILY_ABDICATE()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2B_FAMILY_ABDICATE.gs_PBMsgInfo == null)
			{
				C2B_FAMILY_ABDICATE.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo fldInfo = new CPBFieldInfo(1, "cid", false, false, null, typeof(int), 12, false, false);
				C2B_FAMILY_ABDICATE.gs_PBMsgInfo.strPkgName = "PackFamily";
				C2B_FAMILY_ABDICATE.gs_PBMsgInfo.strMsgName = "C2B_FAMILY_ABDICATE";
				C2B_FAMILY_ABDICATE.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_ABDICATE);
				C2B_FAMILY_ABDICATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
				C2B_FAMILY_ABDICATE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_FAMILY_ABDICATE.gs_PBMsgInfo;
		}

		public int cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._cid = new int?(value);
			}
		}
	}

	/// <summary>
	/// B2C_ half of the abdicate pair, mirroring C2B_FAMILY_ABDICATE field for field.
	/// </summary>
	public class B2C_FAMILY_ABDICATE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _cid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_FAMILY_ABDICATE()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (B2C_FAMILY_ABDICATE.gs_PBMsgInfo == null)
			{
				B2C_FAMILY_ABDICATE.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo fldInfo = new CPBFieldInfo(1, "cid", false, false, null, typeof(int), 12, false, false);
				B2C_FAMILY_ABDICATE.gs_PBMsgInfo.strPkgName = "PackFamily";
				B2C_FAMILY_ABDICATE.gs_PBMsgInfo.strMsgName = "B2C_FAMILY_ABDICATE";
				B2C_FAMILY_ABDICATE.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_ABDICATE);
				B2C_FAMILY_ABDICATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
				B2C_FAMILY_ABDICATE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_FAMILY_ABDICATE.gs_PBMsgInfo;
		}

		public int cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if read before the setter has stored a value.
				return this._cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._cid = new int?(value);
			}
		}
	}

	/// <summary>
	/// Carries no fields, so its descriptor only names the package, the message and the type to
	/// create.
	/// </summary>
	public class C2B_FAMILY_DISBAND : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_FAMILY_DISBAND()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2B_FAMILY_DISBAND.gs_PBMsgInfo == null)
			{
				C2B_FAMILY_DISBAND.gs_PBMsgInfo = new CPBMessageInfo();
				C2B_FAMILY_DISBAND.gs_PBMsgInfo.strPkgName = "PackFamily";
				C2B_FAMILY_DISBAND.gs_PBMsgInfo.strMsgName = "C2B_FAMILY_DISBAND";
				C2B_FAMILY_DISBAND.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_DISBAND);
				// AddFldInfoFinished is still called with no fields added, as in B2C_FAMILY_QUIT,
				// so an empty message goes through the same completion step.
				C2B_FAMILY_DISBAND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_FAMILY_DISBAND.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// B2C_ counterpart of C2B_FAMILY_DISBAND, also with no fields.
	/// </summary>
	public class B2C_FAMILY_DISBAND : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_FAMILY_DISBAND()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (B2C_FAMILY_DISBAND.gs_PBMsgInfo == null)
			{
				B2C_FAMILY_DISBAND.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_FAMILY_DISBAND.gs_PBMsgInfo.strPkgName = "PackFamily";
				B2C_FAMILY_DISBAND.gs_PBMsgInfo.strMsgName = "B2C_FAMILY_DISBAND";
				B2C_FAMILY_DISBAND.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_DISBAND);
				B2C_FAMILY_DISBAND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_FAMILY_DISBAND.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Carries one int field, invited_cid, in place of the cid field used by the kickout and
	/// abdicate pairs.
	/// </summary>
	public class C2B_FAMILY_INVITE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Null until invited_cid is set; reading the property earlier throws.
		/// </summary>
		private int? _invited_cid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_FAMILY_INVITE()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2B_FAMILY_INVITE.gs_PBMsgInfo == null)
			{
				C2B_FAMILY_INVITE.gs_PBMsgInfo = new CPBMessageInfo();
				// The name passed here, "invited_cid", matches the property name, just as the
				// kickout and abdicate classes pass "cid" for theirs.
				CPBFieldInfo fldInfo = new CPBFieldInfo(1, "invited_cid", false, false, null, typeof(int), 12, false, false);
				C2B_FAMILY_INVITE.gs_PBMsgInfo.strPkgName = "PackFamily";
				C2B_FAMILY_INVITE.gs_PBMsgInfo.strMsgName = "C2B_FAMILY_INVITE";
				C2B_FAMILY_INVITE.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_INVITE);
				C2B_FAMILY_INVITE.gs_PBMsgInfo.AddFldInfo(fldInfo);
				C2B_FAMILY_INVITE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_FAMILY_INVITE.gs_PBMsgInfo;
		}

		public int invited_cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._invited_cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._invited_cid = new int?(value);
			}
		}
	}

	/// <summary>
	/// B2C_ side of the invite pair, with the same invited_cid field and descriptor layout as
	/// C2B_FAMILY_INVITE.
	/// </summary>
	public class B2C_FAMILY_INVITE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _invited_cid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_FAMILY_INVITE()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (B2C_FAMILY_INVITE.gs_PBMsgInfo == null)
			{
				B2C_FAMILY_INVITE.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo fldInfo = new CPBFieldInfo(1, "invited_cid", false, false, null, typeof(int), 12, false, false);
				B2C_FAMILY_INVITE.gs_PBMsgInfo.strPkgName = "PackFamily";
				B2C_FAMILY_INVITE.gs_PBMsgInfo.strMsgName = "B2C_FAMILY_INVITE";
				B2C_FAMILY_INVITE.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_INVITE);
				B2C_FAMILY_INVITE.gs_PBMsgInfo.AddFldInfo(fldInfo);
				B2C_FAMILY_INVITE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_FAMILY_INVITE.gs_PBMsgInfo;
		}

		public int invited_cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Value on an unset int? throws InvalidOperationException, so invited_cid must be
				// set before it is read.
				return this._invited_cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Stores the value as given, including 0 or a negative number; nothing here checks
				// its range.
				this._invited_cid = new int?(value);
			}
		}
	}
}
