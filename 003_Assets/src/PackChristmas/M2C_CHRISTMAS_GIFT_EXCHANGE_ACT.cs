/*
 * Declares the message "M2C_CHRISTMAS_GIFT_EXCHANGE_ACT" in package "GamePackage.Christmas" with
 * two integer fields: act_begin_time is field 1 and act_end_time is field 2. GetPBMsgInfo creates
 * and caches the metadata on its first call, and later calls return that same object.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackChristmas
{
	public class M2C_CHRISTMAS_GIFT_EXCHANGE_ACT : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;

		/// <summary>
		/// Nullable backing fields tell an unset time apart from zero. The public getters read
		/// .Value, so they throw InvalidOperationException when a time was never assigned.
		/// </summary>
		private int? _act_begin_time;
		private int? _act_end_time;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CHRISTMAS_GIFT_EXCHANGE_ACT()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "GamePackage.Christmas";
				gs_PBMsgInfo.strMsgName = "M2C_CHRISTMAS_GIFT_EXCHANGE_ACT";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHRISTMAS_GIFT_EXCHANGE_ACT);
				// The registration order sets the field numbers, so swapping these two calls would
				// also swap the numbers.
				CPBFieldInfo oItem = new CPBFieldInfo(1, "act_begin_time", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				oItem = new CPBFieldInfo(2, "act_end_time", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int act_begin_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _act_begin_time.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_act_begin_time = value;
			}
		}

		public int act_end_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _act_end_time.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_act_end_time = value;
			}
		}
	}
}
