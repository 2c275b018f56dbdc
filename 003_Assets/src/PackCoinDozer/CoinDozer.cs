/*
 * Describes a record of two ints, two lists of Equips and a list of ints, exposed through get/set
 * properties. GetPBMsgInfo builds and caches one static descriptor, adding five fields numbered 1
 * to 5 in declaration order. The Equips lists reuse the cached Equips descriptor. The two ints
 * live in nullable backing fields, so their getters throw until a value is set, while the lists
 * are stored as given and stay null until assigned.
 */
using System.Collections.Generic;
namespace PackCoinDozer
{
	public class CoinDozer : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _luck_num;
		private int? _accum_num;
		private List<Equips> _equips;
		private List<Equips> _geted_equips;
		private List<int> _small_lucks;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59570);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59616);
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCoinDozer.CoinDozer);
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59638), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59658), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Fields 3 and 4 both use the Equips descriptor; the type is written with and
				// without its namespace, but both forms name the same class.
				cPBFieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16720), true, true, Equips.GetPBMsgInfo(), typeof(List<Equips>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59680), true, true, PackCoinDozer.Equips.GetPBMsgInfo(), typeof(List<PackCoinDozer.Equips>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// This list of ints passes a null descriptor and 12, the same values as the scalar
				// int fields, instead of a nested descriptor and 21.
				cPBFieldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59708), true, true, null, typeof(List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public int luck_num
		{
			get
			{
				// Value on an unset nullable throws InvalidOperationException; accum_num behaves
				// the same.
				return this._luck_num.Value;
			}
			set
			{
				this._luck_num = new int?(value);
			}
		}
		public int accum_num
		{
			get
			{
				return this._accum_num.Value;
			}
			set
			{
				this._accum_num = new int?(value);
			}
		}
		public List<Equips> equips
		{
			get
			{
				return this._equips;
			}
			set
			{
				this._equips = value;
			}
		}
		public List<Equips> geted_equips
		{
			get
			{
				return this._geted_equips;
			}
			set
			{
				this._geted_equips = value;
			}
		}
		public List<int> small_lucks
		{
			get
			{
				return this._small_lucks;
			}
			set
			{
				this._small_lucks = value;
			}
		}
	}
}
