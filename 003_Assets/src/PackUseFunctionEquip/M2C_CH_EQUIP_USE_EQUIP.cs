/*
 * Gives a message type with no fields a descriptor that GetPBMsgInfo creates on its first call and
 * caches in gs_PBMsgInfo for all later calls.
 */
namespace PackUseFunctionEquip
{
	public class M2C_CH_EQUIP_USE_EQUIP : PBBase.IPBData
	{
		public M2C_CH_EQUIP_USE_EQUIP()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = M2C_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo == null;
			if (flag)
			{
				M2C_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.strPkgName = "PackUseFunctionEquip";
				M2C_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.strMsgName = "M2C_CH_EQUIP_USE_EQUIP";
				M2C_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_EQUIP_USE_EQUIP);
				// No fields are registered before this, so the finished descriptor lists none.
				M2C_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	}
}
