/*
 * Declares the message classes of package "PackChPetBaowuChip", each paired with a lazily built
 * static descriptor (CPBMessageInfo) that records the message name, the package name, the type to
 * create and an ordered list of numbered fields. Each GetPBMsgInfo builds its descriptor on the
 * first call, adds field entries in field-number order, then calls AddFldInfoFinished, and returns
 * the same cached instance on later calls. M2C_BAOWU_CHIP_REFRESH's descriptor embeds
 * BaowuChipForClient's descriptor for its list field, so building it also builds that one.
 * Properties wrap nullable backing fields: the plain int and byte ones throw when read before
 * being set, while int?, string and list ones return null.
 */
using System.Collections.Generic;

namespace PackChPetBaowuChip
{
	/// <summary>
	/// A message with no fields; its descriptor gets only the names and the type before
	/// AddFldInfoFinished.
	/// </summary>
	public class C2M_BAOWU_CHIP_ROB_INFO_GET : PBBase.IPBData
	{
		/// <summary>
		/// `new static` hides the base type's member of the same name, and because it is static the
		/// descriptor returned depends on the class named at the call site, e.g.
		/// C2M_BAOWU_CHIP_ROB_INFO_GET.GetPBMsgInfo(), not on an instance's runtime type.
		/// </summary>
		public new static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo == null)
			{
				// The null check makes this block run once; later calls go straight to the return
				// and reuse this object.
				C2M_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo.strMsgName = "C2M_BAOWU_CHIP_ROB_INFO_GET";
				C2M_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
				C2M_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_ROB_INFO_GET);
				// In every descriptor in this file this is the last step, after all field entries
				// have been added.
				C2M_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	}

	public class M2C_BAOWU_CHIP_ROB_INFO_GET : PBBase.IPBData
	{
		public new static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo == null)
			{
				M2C_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo.strMsgName = "M2C_BAOWU_CHIP_ROB_INFO_GET";
				M2C_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
				M2C_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_ROB_INFO_GET);
				// The second flag is true here and on every field whose property is int? or a
				// list, and false on every field whose property unwraps its backing field with
				// .Value.
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "rob_mianzhan_expire", false, true, null, typeof(int), 12, false, false);
				M2C_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				M2C_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_BAOWU_CHIP_ROB_INFO_GET.gs_PBMsgInfo;
		}

		/// <summary>
		/// Exposed as int?, so reading it when unset gives null rather than throwing.
		/// </summary>
		public int? rob_mianzhan_expire
		{
			get
			{
				return this._rob_mianzhan_expire;
			}
			set
			{
				this._rob_mianzhan_expire = value;
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _rob_mianzhan_expire;
	}

	/// <summary>
	/// Carries the same single field, with the same number and flags, as
	/// M2C_BAOWU_CHIP_ROB_INFO_GET; only the message name and type differ.
	/// </summary>
	public class M2C_BAOWU_CHIP_ROB_INFO_UPDATE : PBBase.IPBData
	{
		public new static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_BAOWU_CHIP_ROB_INFO_UPDATE.gs_PBMsgInfo == null)
			{
				M2C_BAOWU_CHIP_ROB_INFO_UPDATE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_BAOWU_CHIP_ROB_INFO_UPDATE.gs_PBMsgInfo.strMsgName = "M2C_BAOWU_CHIP_ROB_INFO_UPDATE";
				M2C_BAOWU_CHIP_ROB_INFO_UPDATE.gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
				M2C_BAOWU_CHIP_ROB_INFO_UPDATE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_ROB_INFO_UPDATE);
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "rob_mianzhan_expire", false, true, null, typeof(int), 12, false, false);
				M2C_BAOWU_CHIP_ROB_INFO_UPDATE.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				M2C_BAOWU_CHIP_ROB_INFO_UPDATE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_BAOWU_CHIP_ROB_INFO_UPDATE.gs_PBMsgInfo;
		}

		public int? rob_mianzhan_expire
		{
			get
			{
				return this._rob_mianzhan_expire;
			}
			set
			{
				this._rob_mianzhan_expire = value;
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _rob_mianzhan_expire;
	}

	/// <summary>
	/// The chip_equip_id entry here is built with the same arguments as in BaowuChipForClient and
	/// M2C_BAOWU_CHIP_REFRESH.
	/// </summary>
	public class C2M_BAOWU_CHIP_REFRESH : PBBase.IPBData
	{
		public new static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_BAOWU_CHIP_REFRESH.gs_PBMsgInfo == null)
			{
				C2M_BAOWU_CHIP_REFRESH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.strMsgName = "C2M_BAOWU_CHIP_REFRESH";
				C2M_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
				C2M_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_REFRESH);
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "chip_equip_id", false, false, null, typeof(int), 12, false, false);
				C2M_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				C2M_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_BAOWU_CHIP_REFRESH.gs_PBMsgInfo;
		}

		public int chip_equip_id
		{
			get
			{
				// .Value throws InvalidOperationException if chip_equip_id was never assigned,
				// e.g. on a freshly constructed instance.
				return this._chip_equip_id.Value;
			}
			set
			{
				this._chip_equip_id = new int?(value);
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _chip_equip_id;
	}

	/// <summary>
	/// Field numbers run from 1 to 8 in the same order that the entries are added and the
	/// properties are declared.
	/// </summary>
	public class BaowuChipForClient : PBBase.IPBData
	{
		public new static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (BaowuChipForClient.gs_PBMsgInfo == null)
			{
				BaowuChipForClient.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				BaowuChipForClient.gs_PBMsgInfo.strMsgName = "BaowuChipForClient";
				BaowuChipForClient.gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
				BaowuChipForClient.gs_PBMsgInfo.tpCreateMsg = typeof(BaowuChipForClient);
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "chip_equip_id", false, false, null, typeof(int), 12, false, false);
				BaowuChipForClient.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "cid", false, false, null, typeof(int), 12, false, false);
				BaowuChipForClient.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(3, "nick", false, false, null, typeof(string), 20, false, false);
				BaowuChipForClient.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(4, "level", false, false, null, typeof(int), 12, false, false);
				BaowuChipForClient.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(5, "fight_capacity", false, false, null, typeof(int), 12, false, false);
				BaowuChipForClient.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(6, "fight_pet_id", false, true, null, typeof(int), 12, false, false);
				BaowuChipForClient.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// heti_pet_ids is the only entry in this class with both of the first two flags
				// true, matching its List<int> type; arr_baowu_chip in M2C_BAOWU_CHIP_REFRESH is
				// the other list field and also has both set.
				cpbfieldInfo = new PBBase.CPBFieldInfo(7, "heti_pet_ids", true, true, null, typeof(List<int>), 12, false, false);
				BaowuChipForClient.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// prof is backed by byte? and its entry gives typeof(byte), unlike the int fields
				// around it.
				cpbfieldInfo = new PBBase.CPBFieldInfo(8, "prof", false, false, null, typeof(byte), 14, false, false);
				BaowuChipForClient.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				BaowuChipForClient.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return BaowuChipForClient.gs_PBMsgInfo;
		}

		public int chip_equip_id
		{
			get
			{
				return this._chip_equip_id.Value;
			}
			set
			{
				this._chip_equip_id = new int?(value);
			}
		}

		public int cid
		{
			get
			{
				return this._cid.Value;
			}
			set
			{
				this._cid = new int?(value);
			}
		}

		/// <summary>
		/// nick has no nullable wrapper, so an unset nick reads as null instead of throwing like
		/// the plain int properties.
		/// </summary>
		public string nick
		{
			get
			{
				return this._nick;
			}
			set
			{
				this._nick = value;
			}
		}

		public int level
		{
			get
			{
				return this._level.Value;
			}
			set
			{
				this._level = new int?(value);
			}
		}

		public int fight_capacity
		{
			get
			{
				return this._fight_capacity.Value;
			}
			set
			{
				this._fight_capacity = new int?(value);
			}
		}

		public int? fight_pet_id
		{
			get
			{
				return this._fight_pet_id;
			}
			set
			{
				this._fight_pet_id = value;
			}
		}

		/// <summary>
		/// The setter stores the reference it is given, so later changes the caller makes to that
		/// list show through this property.
		/// </summary>
		public List<int> heti_pet_ids
		{
			get
			{
				return this._heti_pet_ids;
			}
			set
			{
				this._heti_pet_ids = value;
			}
		}

		public byte prof
		{
			get
			{
				return this._prof.Value;
			}
			set
			{
				this._prof = new byte?(value);
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _chip_equip_id;

		private int? _cid;

		private string _nick;

		private int? _level;

		private int? _fight_capacity;

		private int? _fight_pet_id;

		private List<int> _heti_pet_ids;

		private byte? _prof;
	}

	/// <summary>
	/// Pairs a chip_equip_id with a list of BaowuChipForClient entries.
	/// </summary>
	public class M2C_BAOWU_CHIP_REFRESH : PBBase.IPBData
	{
		public new static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_BAOWU_CHIP_REFRESH.gs_PBMsgInfo == null)
			{
				M2C_BAOWU_CHIP_REFRESH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.strMsgName = "M2C_BAOWU_CHIP_REFRESH";
				M2C_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip";
				M2C_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_REFRESH);
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "chip_equip_id", false, false, null, typeof(int), 12, false, false);
				M2C_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// BaowuChipForClient.GetPBMsgInfo() runs here, so the nested descriptor is built,
				// or taken from its cache, before this entry is created; this is the only entry in
				// the file that passes a descriptor instead of null.
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "arr_baowu_chip", true, true, BaowuChipForClient.GetPBMsgInfo(), typeof(List<BaowuChipForClient>), 21, false, false);
				M2C_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				M2C_BAOWU_CHIP_REFRESH.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_BAOWU_CHIP_REFRESH.gs_PBMsgInfo;
		}

		public int chip_equip_id
		{
			get
			{
				return this._chip_equip_id.Value;
			}
			set
			{
				this._chip_equip_id = new int?(value);
			}
		}

		/// <summary>
		/// An unset list reads as null, not as an empty list, so code that iterates it must check
		/// for null first.
		/// </summary>
		public List<BaowuChipForClient> arr_baowu_chip
		{
			get
			{
				return this._arr_baowu_chip;
			}
			set
			{
				this._arr_baowu_chip = value;
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _chip_equip_id;

		private List<BaowuChipForClient> _arr_baowu_chip;
	}
}
