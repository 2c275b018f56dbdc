/*
 * Describes a pair of ints, equip_id and equip_num, which is the element type of the Equips lists
 * in this package. GetPBMsgInfo caches its descriptor on the first call, registering the two int
 * fields as 1 and 2.
 */
namespace PackCoinDozer
{
	public class Equips : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _equip_id;
		private int? _equip_num;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59570);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59600);
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCoinDozer.Equips);
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16654), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public int equip_id
		{
			get
			{
				// Reading equip_id before it is set throws InvalidOperationException, because the
				// nullable backing field has no value; equip_num works the same way.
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
	}
}
