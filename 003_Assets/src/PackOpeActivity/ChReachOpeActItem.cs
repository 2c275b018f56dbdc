/*
 * Records one character's progress on an activity item: eight integer fields plus a Hashtable of
 * reward equipment, each unset until assigned. GetPBMsgInfo builds the shared descriptor once,
 * registering the nine fields as numbers 1 to 9 in declaration order, and returns the cached
 * instance on later calls. The integer getters require their field to have been set first, but the
 * Hashtable getter does not.
 */
using System.Collections;
using PBBase;
namespace PackOpeActivity
{
	public class ChReachOpeActItem : IPBData
	{
		#region PBData
		/// <summary>
		/// Built on the first GetPBMsgInfo call and shared by every instance of the class.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Nullable backing fields let an unset value be told apart from zero. The public setters
		/// always wrap a value, so once a field is assigned it cannot be cleared through its
		/// property.
		/// </summary>
		private int? _character_id;
		private int? _activity_id;
		private int? _activity_item_id;
		private int? _c__stime_sec;
		private int? _exchange_special_cond_sort_id;
		private int? _exchange_cond_sort_id;
		private int? _value1;
		private Hashtable _reward_equips;
		private int? _reached_times;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackOpeActivity";
				gs_PBMsgInfo.strMsgName = "ChReachOpeActItem";
				gs_PBMsgInfo.tpCreateMsg = typeof(ChReachOpeActItem);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "character_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "activity_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, "activity_item_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(4, "c__stime_sec", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(5, "exchange_special_cond_sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(6, "exchange_cond_sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(7, "value1", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// reward_equips is the only field here registered with the Hashtable type and with
				// the fourth and eighth constructor arguments set to true, unlike the eight
				// integer fields.
				cPBFieldInfo = new CPBFieldInfo(8, "reward_equips", false, true, null, typeof(Hashtable), 12, true, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(9, "reached_times", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
		public ChReachOpeActItem()
		{
		}
		public int character_id
		{
			get
			{
				// Throws InvalidOperationException if character_id was never assigned, and the
				// same holds for every integer getter in this class.
				return this._character_id.Value;
			}
			set
			{
				this._character_id = new int?(value);
			}
		}
		public int activity_id
		{
			get
			{
				return this._activity_id.Value;
			}
			set
			{
				this._activity_id = new int?(value);
			}
		}
		public int activity_item_id
		{
			get
			{
				return this._activity_item_id.Value;
			}
			set
			{
				this._activity_item_id = new int?(value);
			}
		}
		public int c__stime_sec
		{
			get
			{
				return this._c__stime_sec.Value;
			}
			set
			{
				this._c__stime_sec = new int?(value);
			}
		}
		public int exchange_special_cond_sort_id
		{
			get
			{
				return this._exchange_special_cond_sort_id.Value;
			}
			set
			{
				this._exchange_special_cond_sort_id = new int?(value);
			}
		}
		public int exchange_cond_sort_id
		{
			get
			{
				return this._exchange_cond_sort_id.Value;
			}
			set
			{
				this._exchange_cond_sort_id = new int?(value);
			}
		}
		public int value1
		{
			get
			{
				return this._value1.Value;
			}
			set
			{
				this._value1 = new int?(value);
			}
		}
		public Hashtable reward_equips
		{
			get
			{
				// Returns null when no table was assigned, and otherwise returns the stored
				// reference itself, not a copy.
				return this._reward_equips;
			}
			set
			{
				this._reward_equips = value;
			}
		}
		public int reached_times
		{
			get
			{
				return this._reached_times.Value;
			}
			set
			{
				this._reached_times = new int?(value);
			}
		}
	}
}
