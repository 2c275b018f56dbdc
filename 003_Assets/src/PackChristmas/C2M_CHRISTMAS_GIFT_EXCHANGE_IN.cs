/*
 * Holds one message with four optional integers and a string, and builds a shared CPBMessageInfo
 * the first time it is requested. That metadata names the message "C2M_CHRISTMAS_GIFT_EXCHANGE_IN"
 * in package "GamePackage.Christmas" and lists its five fields by number. GetPBMsgInfo describes
 * the type through tpCreateMsg, while the properties hold values on each instance. The integer
 * properties are backed by nullable fields, so reading one before it is set throws
 * InvalidOperationException; content returns null when unset.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackChristmas
{
	public class C2M_CHRISTMAS_GIFT_EXCHANGE_IN : IPBData
	{
		/// <summary>
		/// Cached metadata shared by every instance; it stays null until the first GetPBMsgInfo
		/// call fills it.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;

		private int? _box_id;
		private int? _equip_id;
		private int? _equip_num;
		private int? _ch_equip_id;
		private string _content;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CHRISTMAS_GIFT_EXCHANGE_IN()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "GamePackage.Christmas";
				gs_PBMsgInfo.strMsgName = "C2M_CHRISTMAS_GIFT_EXCHANGE_IN";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHRISTMAS_GIFT_EXCHANGE_IN);
				// Field numbers follow the order registered here, not the order of the backing
				// fields: ch_equip_id is field 3 and equip_num is field 4.
				CPBFieldInfo oItem = new CPBFieldInfo(1, "box_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				oItem = new CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				oItem = new CPBFieldInfo(3, "ch_equip_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				oItem = new CPBFieldInfo(4, "equip_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				// Unlike the integer fields, content is registered with its fourth argument true
				// and with type string.
				oItem = new CPBFieldInfo(5, "content", false, true, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				// Called only after all five fields are added, and before the cached info is
				// returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int box_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if box_id was never assigned, because the
				// nullable then has no value.
				return _box_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_box_id = value;
			}
		}

		public int equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_equip_id = value;
			}
		}

		public int equip_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _equip_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_equip_num = value;
			}
		}

		public int ch_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ch_equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_ch_equip_id = value;
			}
		}

		public string content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _content;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_content = value;
			}
		}
	}
}
