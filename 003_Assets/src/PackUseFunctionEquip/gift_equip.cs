/*
 * Carries two int fields, equip_id and equip_num, which are registered as fields 1 and 2.
 * GetPBMsgInfo builds the descriptor on its first call and caches it in gs_PBMsgInfo for later
 * calls.
 */
namespace PackUseFunctionEquip
{
	public class gift_equip : PBBase.IPBData
	{
		public gift_equip()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = gift_equip.gs_PBMsgInfo == null;
			if (flag)
			{
				gift_equip.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gift_equip.gs_PBMsgInfo.strPkgName = "PackUseFunctionEquip";
				gift_equip.gs_PBMsgInfo.strMsgName = "gift_equip";
				gift_equip.gs_PBMsgInfo.tpCreateMsg = typeof(gift_equip);
				gift_equip.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false));
				gift_equip.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "equip_num", false, false, null, typeof(int), 12, false, false));
				// Fields are added in number order, 1 then 2, before the descriptor is closed.
				gift_equip.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gift_equip.gs_PBMsgInfo;
		}

		public int equip_id
		{
			get
			{
				// Both getters read nullable backing fields through .Value, so reading either
				// before it is assigned throws InvalidOperationException. Assigning 0 still counts
				// as set.
				return this._equip_id.Value;
			}
			set
			{
				this._equip_id = new int?(value);
			}
		}

		public int equip_num
		{
			get
			{
				return this._equip_num.Value;
			}
			set
			{
				this._equip_num = new int?(value);
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _equip_id;

		private int? _equip_num;
	}
}
