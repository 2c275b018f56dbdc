/*
 * Declares a one-field message, "C2M_CHRISTMAS_GIFT_EXCHANGE_OUT" in package
 * "GamePackage.Christmas", that holds a box_id integer. GetPBMsgInfo builds the metadata on its
 * first call and returns the same cached object afterwards.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackChristmas
{
	public class C2M_CHRISTMAS_GIFT_EXCHANGE_OUT : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;

		private int? _box_id;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CHRISTMAS_GIFT_EXCHANGE_OUT()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "GamePackage.Christmas";
				gs_PBMsgInfo.strMsgName = "C2M_CHRISTMAS_GIFT_EXCHANGE_OUT";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHRISTMAS_GIFT_EXCHANGE_OUT);
				// box_id is registered as field 1, the only field, before registration is closed.
				CPBFieldInfo oItem = new CPBFieldInfo(1, "box_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(oItem);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int box_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading box_id before it is set throws InvalidOperationException because the
				// backing nullable is empty.
				return _box_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_box_id = value;
			}
		}
	}
}
