/*
 * Declares the message types of the PackMineralWar package as three request and reply pairs, and
 * each class implements IPBData and describes its own wire layout. Field values live in nullable
 * backing fields, so reading a property before anything has assigned it throws from Nullable.Value
 * rather than returning a default. Each class has a static GetPBMsgInfo that builds its
 * CPBMessageInfo on the first call and caches it in a static of that class. The descriptor and the
 * properties must therefore be kept in step by hand.
 */
using PBBase;
using System;

namespace PackMineralWar
{
	public class C2M_MINERAL_WAR_XUANSHANG : IPBData
	{
		/// <summary>
		/// Descriptor cache for this class only. It stays null until the first GetPBMsgInfo call
		/// fills it, and later calls reuse it.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Null means the value was never set, and the target_mcid getter then throws
		/// InvalidOperationException.
		/// </summary>
		private int? _target_mcid;

		private int? _equip_id;

		/// <summary>
		/// Sent along with the target and equip ids. The reply type below has no matching field, so
		/// this flag is not echoed back.
		/// </summary>
		private bool? _is_use_gold;

		public int target_mcid
		{
			get
			{
				return this._target_mcid.Value;
			}
			set
			{
				this._target_mcid = value;
			}
		}

		public int equip_id
		{
			get
			{
				return this._equip_id.Value;
			}
			set
			{
				this._equip_id = value;
			}
		}

		public bool is_use_gold
		{
			get
			{
				return this._is_use_gold.Value;
			}
			set
			{
				this._is_use_gold = value;
			}
		}

		/// <summary>
		/// Builds the descriptor once and returns the same instance on every later call. Fields are
		/// registered by number from 1 to 3, with names that match the properties and types int32,
		/// int32 and bool. AddFldInfoFinished is called last, after every AddFldInfo, to close the
		/// field list.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				// These literal strings name the package and the message. They repeat the
				// namespace and class name, so renaming either in code does not change them.
				gs_PBMsgInfo.strPkgName = "PackMineralWar";
				gs_PBMsgInfo.strMsgName = "C2M_MINERAL_WAR_XUANSHANG";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MINERAL_WAR_XUANSHANG);
				// One CPBFieldInfo variable is reused for every field. Each instance is added to
				// the descriptor before the variable is reassigned.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "target_mcid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, "is_use_gold", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	public class M2C_MINERAL_WAR_XUANSHANG : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _target_mcid;

		private int? _equip_id;

		public int target_mcid
		{
			get
			{
				return this._target_mcid.Value;
			}
			set
			{
				this._target_mcid = value;
			}
		}

		public int equip_id
		{
			get
			{
				return this._equip_id.Value;
			}
			set
			{
				this._equip_id = value;
			}
		}

		/// <summary>
		/// Uses the same lazy build as the request, with two int32 fields numbered 1 and 2 and no
		/// gold flag.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackMineralWar";
				gs_PBMsgInfo.strMsgName = "M2C_MINERAL_WAR_XUANSHANG";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MINERAL_WAR_XUANSHANG);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "target_mcid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	/// <summary>
	/// This message carries no fields. Its descriptor gets only names and the type, and
	/// AddFldInfoFinished is still called, so the empty field list is closed like the others.
	/// </summary>
	public class C2M_MINERAL_WAR_CANCEL_XUANSHANG : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackMineralWar";
				gs_PBMsgInfo.strMsgName = "C2M_MINERAL_WAR_CANCEL_XUANSHANG";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MINERAL_WAR_CANCEL_XUANSHANG);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	public class M2C_MINERAL_WAR_CANCEL_XUANSHANG : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackMineralWar";
				gs_PBMsgInfo.strMsgName = "M2C_MINERAL_WAR_CANCEL_XUANSHANG";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MINERAL_WAR_CANCEL_XUANSHANG);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	public class C2M_MINERAL_WAR_ACCEPT_XUANSHANG : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Stays unset until assigned, so reading mcid before that throws.
		/// </summary>
		private int? _mcid;

		public int mcid
		{
			get
			{
				return this._mcid.Value;
			}
			set
			{
				this._mcid = value;
			}
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackMineralWar";
				gs_PBMsgInfo.strMsgName = "C2M_MINERAL_WAR_ACCEPT_XUANSHANG";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MINERAL_WAR_ACCEPT_XUANSHANG);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "mcid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	public class M2C_MINERAL_WAR_ACCEPT_XUANSHANG : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _mcid;

		public int mcid
		{
			get
			{
				return this._mcid.Value;
			}
			set
			{
				this._mcid = value;
			}
		}

		/// <summary>
		/// Mirrors the request descriptor above, with a single int32 field numbered 1 named mcid.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackMineralWar";
				gs_PBMsgInfo.strMsgName = "M2C_MINERAL_WAR_ACCEPT_XUANSHANG";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MINERAL_WAR_ACCEPT_XUANSHANG);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "mcid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
