/*
 * Describes a message holding a list of Equips and one int, num. Its descriptor is built once and
 * cached, registering the list against the Equips descriptor and the int with no nested
 * descriptor. num is backed by a nullable int.
 */
using System.Collections.Generic;
namespace PackCoinDozer
{
	public class C2M_COIN_DOZER_DOZER : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private List<Equips> _floor_equips;
		private int? _num;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59570);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59858);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_COIN_DOZER_DOZER);
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59902), true, true, PackCoinDozer.Equips.GetPBMsgInfo(), typeof(List<PackCoinDozer.Equips>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// For this scalar int there is no nested descriptor, and the second and third
				// flags are false where the list field passes true.
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public List<Equips> floor_equips
		{
			get
			{
				return this._floor_equips;
			}
			set
			{
				this._floor_equips = value;
			}
		}
		public int num
		{
			get
			{
				// Reading num before any set throws InvalidOperationException, because the
				// nullable has no value.
				return this._num.Value;
			}
			set
			{
				this._num = new int?(value);
			}
		}
	}
}
