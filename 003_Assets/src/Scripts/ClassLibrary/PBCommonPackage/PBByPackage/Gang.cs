/*
 * Defines six data types in the PackGang package, each implementing PBBase.IPBData and holding a
 * few gang-related values. Each type keeps its values in nullable backing fields, so an unset
 * value can be told apart from zero. Each type also builds, on first demand, a shared
 * PBBase.CPBMessageInfo that records its message name, its own Type, its package name and one
 * field entry per value. Code that asks GetPBMsgInfo for a descriptor gets the same cached object
 * on every later call.
 */
namespace PackGang
{
	/// <summary>
	/// Carries four values registered with tags 1 to 4 in the order the properties appear:
	/// gang_job, member_cid, oldleader_nick and is_up.
	/// </summary>
	public class B2C_GANG_APPOINT_JOB : PBBase.IPBData
	{
		// Attributes

		private int? _gang_job;

		private int? _member_cid;

		/// <summary>
		/// A plain string, so null when unset; it is the one value in this class whose getter hands
		/// back the raw field instead of reading .Value.
		/// </summary>
		private string _oldleader_nick;

		private byte? _is_up;

		/// <summary>
		/// Per-type cache shared by all instances; it stays null until the first GetPBMsgInfo call
		/// fills it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		// Ctor
		public B2C_GANG_APPOINT_JOB()
		{
		}

		// properties
		public int gang_job
		{
			get
			{
				// Reading .Value on an int? that was never assigned throws
				// InvalidOperationException, so a freshly constructed object throws here until
				// gang_job is set.
				return  _gang_job.Value;
			}
			set
			{
				_gang_job = new int?(value);
			}
		}

		public int member_cid
		{
			get
			{
				return  _member_cid.Value;
			}
			set
			{
				_member_cid = new int?(value);
			}
		}

		public string oldleader_nick
		{
			get
			{
				return  _oldleader_nick;
			}
			set
			{
				_oldleader_nick = value;
			}
		}

		public byte is_up
		{
			get
			{
				return  _is_up.Value;
			}
			set
			{
				_is_up = new byte?(value);
			}
		}

		/// <summary>
		/// Returns the cached descriptor if one exists; otherwise it fills in the name, Type and
		/// package, adds each field entry and then finishes the descriptor before caching and
		/// returning it.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo cPBFieldInfo;
			PBBase.CPBMessageInfo cPBMessageInfo;
			// Only the first call builds the descriptor; every later call skips to returning the
			// stored instance.
			if (B2C_GANG_APPOINT_JOB.gs_PBMsgInfo != null)
			{
				cPBMessageInfo = B2C_GANG_APPOINT_JOB.gs_PBMsgInfo;
			}
			else
			{
				B2C_GANG_APPOINT_JOB.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				B2C_GANG_APPOINT_JOB.gs_PBMsgInfo.strMsgName = "B2C_GANG_APPOINT_JOB";
				B2C_GANG_APPOINT_JOB.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_APPOINT_JOB);
				B2C_GANG_APPOINT_JOB.gs_PBMsgInfo.strPkgName = "PackGang";
				// Each entry passes the tag, a name from the shared call, two flags, null, the CLR
				// type and a data-type code; int fields pair with PBDT_INT32.
				cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_GANG_APPOINT_JOB.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83120), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_GANG_APPOINT_JOB.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The fourth argument is true here, and in this file it is true only for fields
				// whose property can return null (this string and the two nullable donate values).
				cPBFieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83188), false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				B2C_GANG_APPOINT_JOB.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// byte fields pair with PBDT_UINT8, so is_up holds 0 to 255.
				cPBFieldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83220), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				B2C_GANG_APPOINT_JOB.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Called once, after every field entry has been added and before the descriptor is
				// cached.
				B2C_GANG_APPOINT_JOB.gs_PBMsgInfo.AddFldInfoFinished();

				cPBMessageInfo = B2C_GANG_APPOINT_JOB.gs_PBMsgInfo;
			}
			return cPBMessageInfo;
		}
	}

	/// <summary>
	/// Holds a single int, member_cid, registered with tag 1.
	/// </summary>
	public class C2B_GANG_KICKOUT_MEMBER : PBBase.IPBData
	{
		// Attributes

		private int? _member_cid;

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		// Ctor
		public C2B_GANG_KICKOUT_MEMBER()
		{
		}

		// properties
		public int member_cid
		{
			get
			{
				return  _member_cid.Value;
			}
			set
			{
				_member_cid = new int?(value);
			}
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo cPBFieldInfo;
			PBBase.CPBMessageInfo cPBMessageInfo;
			if (C2B_GANG_KICKOUT_MEMBER.gs_PBMsgInfo != null)
			{
				cPBMessageInfo = C2B_GANG_KICKOUT_MEMBER.gs_PBMsgInfo;
			}
			else
			{
				C2B_GANG_KICKOUT_MEMBER.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.strMsgName = "C2B_GANG_KICKOUT_MEMBER";
				C2B_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_KICKOUT_MEMBER);
				C2B_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.strPkgName = "PackGang";
				// Passes the same argument, 83120, that the appoint-job message uses for its
				// member_cid entry, but with tag 1 here instead of 2; each message numbers its own
				// fields.
				cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83120), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2B_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				C2B_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.AddFldInfoFinished();

				cPBMessageInfo = C2B_GANG_KICKOUT_MEMBER.gs_PBMsgInfo;
			}
			return cPBMessageInfo;
		}
	}

	/// <summary>
	/// Holds two ints, leader_cid and member_cid.
	/// </summary>
	public class B2C_GANG_KICKOUT_MEMBER : PBBase.IPBData
	{
		// Attributes

		private int? _leader_cid;

		private int? _member_cid;

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		// Ctor
		public B2C_GANG_KICKOUT_MEMBER()
		{
		}

		// properties
		public int leader_cid
		{
			get
			{
				return  _leader_cid.Value;
			}
			set
			{
				_leader_cid = new int?(value);
			}
		}

		public int member_cid
		{
			get
			{
				return  _member_cid.Value;
			}
			set
			{
				_member_cid = new int?(value);
			}
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo cPBFieldInfo;
			PBBase.CPBMessageInfo cPBMessageInfo;
			if (B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo != null)
			{
				cPBMessageInfo = B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo;
			}
			else
			{
				B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.strMsgName = "B2C_GANG_KICKOUT_MEMBER";
				B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_KICKOUT_MEMBER);
				B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.strPkgName = "PackGang";
				cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83334), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// member_cid carries tag 3 in this message, so the tags here are 1 and 3.
				cPBFieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83120), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo.AddFldInfoFinished();

				cPBMessageInfo = B2C_GANG_KICKOUT_MEMBER.gs_PBMsgInfo;
			}
			return cPBMessageInfo;
		}
	}

	/// <summary>
	/// donate_type must be set before it is read, while donate_num and donate_gold_type are exposed
	/// as nullable and may stay unset.
	/// </summary>
	public class C2B_GANG_DONATE : PBBase.IPBData
	{
		// Attributes

		private byte? _donate_type;

		private int? _donate_num;

		private byte? _donate_gold_type;

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		// Ctor
		public C2B_GANG_DONATE()
		{
		}

		// properties
		public byte donate_type
		{
			get
			{
				return  _donate_type.Value;
			}
			set
			{
				_donate_type = new byte?(value);
			}
		}

		/// <summary>
		/// Returns the int? as is, so an unset value reads as null instead of throwing.
		/// </summary>
		public int? donate_num
		{
			get
			{
				return  _donate_num;
			}
			set
			{
				_donate_num = value;
			}
		}

		public byte? donate_gold_type
		{
			get
			{
				return  _donate_gold_type;
			}
			set
			{
				_donate_gold_type = value;
			}
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo cPBFieldInfo;
			PBBase.CPBMessageInfo cPBMessageInfo;
			if (C2B_GANG_DONATE.gs_PBMsgInfo != null)
			{
				cPBMessageInfo = C2B_GANG_DONATE.gs_PBMsgInfo;
			}
			else
			{
				C2B_GANG_DONATE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_GANG_DONATE.gs_PBMsgInfo.strMsgName = "C2B_GANG_DONATE";
				C2B_GANG_DONATE.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_DONATE);
				C2B_GANG_DONATE.gs_PBMsgInfo.strPkgName = "PackGang";
				cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83392), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				C2B_GANG_DONATE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The fourth argument is true to match the nullable donate_num property; the entry
				// for tag 3 below does the same for donate_gold_type.
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83418), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2B_GANG_DONATE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83442), false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				C2B_GANG_DONATE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				C2B_GANG_DONATE.gs_PBMsgInfo.AddFldInfoFinished();

				cPBMessageInfo = C2B_GANG_DONATE.gs_PBMsgInfo;
			}
			return cPBMessageInfo;
		}
	}

	/// <summary>
	/// Five non-nullable ints and a byte, each read through .Value, so every one must be assigned
	/// before it is read.
	/// </summary>
	public class M2C_GANG_DONATE : PBBase.IPBData
	{
		// Attributes

		private byte? _donate_type;

		private int? _donate_num;

		private int? _real_donate_num;

		private int? _old_exp;

		private int? _now_exp;

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		// Ctor
		public M2C_GANG_DONATE()
		{
		}

		// properties
		public byte donate_type
		{
			get
			{
				return  _donate_type.Value;
			}
			set
			{
				_donate_type = new byte?(value);
			}
		}

		public int donate_num
		{
			get
			{
				return  _donate_num.Value;
			}
			set
			{
				_donate_num = new int?(value);
			}
		}

		public int real_donate_num
		{
			get
			{
				return  _real_donate_num.Value;
			}
			set
			{
				_real_donate_num = new int?(value);
			}
		}

		public int old_exp
		{
			get
			{
				return  _old_exp.Value;
			}
			set
			{
				_old_exp = new int?(value);
			}
		}

		public int now_exp
		{
			get
			{
				return  _now_exp.Value;
			}
			set
			{
				_now_exp = new int?(value);
			}
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo cPBFieldInfo;
			PBBase.CPBMessageInfo cPBMessageInfo;
			if (M2C_GANG_DONATE.gs_PBMsgInfo != null)
			{
				cPBMessageInfo = M2C_GANG_DONATE.gs_PBMsgInfo;
			}
			else
			{
				M2C_GANG_DONATE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_GANG_DONATE.gs_PBMsgInfo.strMsgName = "M2C_GANG_DONATE";
				M2C_GANG_DONATE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANG_DONATE);
				M2C_GANG_DONATE.gs_PBMsgInfo.strPkgName = "PackGang";
				cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83392), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				M2C_GANG_DONATE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Uses the same tag and argument as donate_num in C2B_GANG_DONATE, but with the
				// fourth argument false, matching the non-nullable property here.
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83418), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_GANG_DONATE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83512), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_GANG_DONATE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83546), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_GANG_DONATE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83564), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_GANG_DONATE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				M2C_GANG_DONATE.gs_PBMsgInfo.AddFldInfoFinished();

				cPBMessageInfo = M2C_GANG_DONATE.gs_PBMsgInfo;
			}
			return cPBMessageInfo;
		}
	}

	/// <summary>
	/// Carries no values; only the type itself and its descriptor are used.
	/// </summary>
	public class C2M_GANG_UPGRADE_VIP : PBBase.IPBData
	{
		// Attributes

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		// Ctor
		public C2M_GANG_UPGRADE_VIP()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo cPBMessageInfo;
			if (C2M_GANG_UPGRADE_VIP.gs_PBMsgInfo != null)
			{
				cPBMessageInfo = C2M_GANG_UPGRADE_VIP.gs_PBMsgInfo;
			}
			else
			{
				C2M_GANG_UPGRADE_VIP.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_GANG_UPGRADE_VIP.gs_PBMsgInfo.strMsgName = "C2M_GANG_UPGRADE_VIP";
				C2M_GANG_UPGRADE_VIP.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GANG_UPGRADE_VIP);
				C2M_GANG_UPGRADE_VIP.gs_PBMsgInfo.strPkgName = "PackGang";
				// The descriptor gets no field entries but is still finished before being cached,
				// in the same step order as the other types.
				C2M_GANG_UPGRADE_VIP.gs_PBMsgInfo.AddFldInfoFinished();

				cPBMessageInfo = C2M_GANG_UPGRADE_VIP.gs_PBMsgInfo;
			}
			return cPBMessageInfo;
		}
	}
}
