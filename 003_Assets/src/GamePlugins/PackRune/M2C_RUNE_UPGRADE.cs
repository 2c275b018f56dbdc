/*
 * Defines a PackRune message with two integer ids, an effect type string and an effect float, plus
 * a cached descriptor that registers them as fields 1 to 4. The integers throw when read unset.
 * The string and float hand back their backing fields, so an unset value reads as null. Only these
 * two descriptor entries pass true as the fourth argument.
 */
using System;
using PBBase;

namespace PackRune
{
	public class M2C_RUNE_UPGRADE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _bar_id;

		private int? _equip_sort_id;

		private string _get_effect_type;

		/// <summary>
		/// Exposed as float? directly, while the descriptor for field 4 registers plain
		/// typeof(float) with PBDT_FLOAT.
		/// </summary>
		private float? _get_effect_value;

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

		public string get_effect_type
		{
			get
			{
				return this._get_effect_type;
			}
			set
			{
				this._get_effect_type = value;
			}
		}

		public float? get_effect_value
		{
			get
			{
				return this._get_effect_value;
			}
			set
			{
				this._get_effect_value = value;
			}
		}

		public M2C_RUNE_UPGRADE()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Built once on the first call and cached in the static field that all instances
			// share. Fields are added in number order, and AddFldInfoFinished is called after the
			// last one.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackRune";
				gs_PBMsgInfo.strMsgName = "M2C_RUNE_UPGRADE";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RUNE_UPGRADE);
				CPBFieldInfo fld = new CPBFieldInfo(1, "bar_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(2, "equip_sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(3, "get_effect_type", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				fld = new CPBFieldInfo(4, "get_effect_value", false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				gs_PBMsgInfo.AddFldInfo(fld);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
