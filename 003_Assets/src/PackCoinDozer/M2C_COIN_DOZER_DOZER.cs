using System.Collections.Generic;

namespace PackCoinDozer
{
	using PBBase;

	/// <summary>
	/// 推币机: 推币结果 (掉落的物品, 新补上的物品, 推币机数据)
	/// </summary>
	public class M2C_COIN_DOZER_DOZER : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private List<Equips> _floor_equips;
		private List<Equips> _new_equips;
		private CoinDozer _coin_dozer;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCoinDozer";
				gs_PBMsgInfo.strMsgName = "M2C_COIN_DOZER_DOZER";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_COIN_DOZER_DOZER);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "floor_equips", true, true, Equips.GetPBMsgInfo(), typeof(List<Equips>), (int)PBMSG_DATATYPE.PBDT_MESSAGE));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "new_equips", true, true, Equips.GetPBMsgInfo(), typeof(List<Equips>), (int)PBMSG_DATATYPE.PBDT_MESSAGE));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "coin_dozer", false, true, CoinDozer.GetPBMsgInfo(), typeof(CoinDozer), (int)PBMSG_DATATYPE.PBDT_MESSAGE));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public List<Equips> floor_equips
		{
			get { return _floor_equips; }
			set { _floor_equips = value; }
		}

		public List<Equips> new_equips
		{
			get { return _new_equips; }
			set { _new_equips = value; }
		}

		public CoinDozer coin_dozer
		{
			get { return _coin_dozer; }
			set { _coin_dozer = value; }
		}
	}
}
