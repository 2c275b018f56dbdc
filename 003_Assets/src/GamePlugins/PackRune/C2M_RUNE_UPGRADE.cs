/*
 * Defines a PackRune message type: an object with four integer ids and a list of ids, plus a
 * shared descriptor for the PBBase layer. GetPBMsgInfo gives the package, message name, creatable
 * type, and each field's number, name, CLR type and datatype. Fields are added in number order,
 * then AddFldInfoFinished is called.
 */
using System.Collections.Generic;
using PBBase;

namespace PackRune
{
	public class C2M_RUNE_UPGRADE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Unset fields stay null. The int getters read .Value, so reading any of the four ids
		/// before it is set throws InvalidOperationException.
		/// </summary>
		private int? _bar_id;

		private int? _equip_sort_id;

		private int? _equip_id;

		private int? _ch_equip_id;

		/// <summary>
		/// The constructor does not create this list, so it is null until assigned. The setter
		/// keeps the caller's list reference, so later changes to that list show through.
		/// </summary>
		private List<int> _eat_ch_equip_ids;

		public int bar_id
		{
			get
			{
				return this._bar_id.Value;
			}
			set
			{
				this._bar_id = new int?(value);
			}
		}

		public int equip_sort_id
		{
			get
			{
				return this._equip_sort_id.Value;
			}
			set
			{
				this._equip_sort_id = new int?(value);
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
				this._equip_id = new int?(value);
			}
		}

		public int ch_equip_id
		{
			get
			{
				return this._ch_equip_id.Value;
			}
			set
			{
				this._ch_equip_id = new int?(value);
			}
		}

		public List<int> eat_ch_equip_ids
		{
			get
			{
				return this._eat_ch_equip_ids;
			}
			set
			{
				this._eat_ch_equip_ids = value;
			}
		}

		public C2M_RUNE_UPGRADE()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Built on the first call and kept in the static field, so all instances and later
			// calls share one descriptor.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackRune";
				gs_PBMsgInfo.strMsgName = "C2M_RUNE_UPGRADE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RUNE_UPGRADE);
				CPBFieldInfo fld = new CPBFieldInfo(1, "bar_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(2, "equip_sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(3, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(4, "ch_equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				// Only field 5 passes true for both flags. It gives List<int> as its CLR type but
				// PBDT_INT32 as its datatype.
				fld = new CPBFieldInfo(5, "eat_ch_equip_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
