/*
 * Declares the message "M2C_CHRISTMAS_GIFT_EXCHANGE_INFO" in package "GamePackage.Christmas" with
 * two integer times and a list of GiftExchangeBox entries. GetPBMsgInfo builds and caches the
 * metadata on first use. For the list field it also requests GiftExchangeBox's own metadata and
 * nests it inside this one. The integer properties throw when unset, while detail returns whatever
 * was assigned, including null.
 */
using PBBase;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackChristmas
{
	public class M2C_CHRISTMAS_GIFT_EXCHANGE_INFO : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;

		private int? _gift_in_end_time;
		private int? _gift_out_begin_time;
		private List<GiftExchangeBox> _detail;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CHRISTMAS_GIFT_EXCHANGE_INFO()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "GamePackage.Christmas";
				gs_PBMsgInfo.strMsgName = "M2C_CHRISTMAS_GIFT_EXCHANGE_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHRISTMAS_GIFT_EXCHANGE_INFO);
				CPBFieldInfo oItem = new CPBFieldInfo(1, "gift_in_end_time", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				oItem = new CPBFieldInfo(2, "gift_out_begin_time", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				// detail is the only field here registered with its second and fourth arguments
				// true and with a nested message info, so building this metadata also builds
				// GiftExchangeBox's.
				oItem = new CPBFieldInfo(3, "detail", true, true, GiftExchangeBox.GetPBMsgInfo(), typeof(List<GiftExchangeBox>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int gift_in_end_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _gift_in_end_time.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_gift_in_end_time = value;
			}
		}

		public int gift_out_begin_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _gift_out_begin_time.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_gift_out_begin_time = value;
			}
		}

		public List<GiftExchangeBox> detail
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the stored list itself, so changes made through it affect this message.
				return _detail;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_detail = value;
			}
		}
	}
}
