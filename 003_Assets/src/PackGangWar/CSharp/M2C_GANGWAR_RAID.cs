/*
 * Describes a GangWar message that carries a list of PackRedGodd.EquipIdNum entries in
 * reward_list, marked PBDT_MESSAGE with the element type's metadata attached. GetPBMsgInfo builds
 * this metadata once and returns the cached object afterwards.
 */
using System.Collections.Generic;
using PBBase;

#pragma warning disable 1591

namespace PackGangWar
{
	public class M2C_GANGWAR_RAID : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public M2C_GANGWAR_RAID()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_GANGWAR_RAID";
				gs_PBMsgInfo.strPkgName = "GangWar";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANGWAR_RAID);
				PBBase.CPBFieldInfo fldInfo = null;
				// Building this entry calls PackRedGodd.EquipIdNum.GetPBMsgInfo, so that type's
				// metadata is created first if it is not yet cached.
				fldInfo = new PBBase.CPBFieldInfo(1, "reward_list", true, true, PackRedGodd.EquipIdNum.GetPBMsgInfo(), typeof(List<PackRedGodd.EquipIdNum>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
				return gs_PBMsgInfo;
			}
			else
			{
				return gs_PBMsgInfo;
			}
		}
		public List<PackRedGodd.EquipIdNum> reward_list
		{
			get { return this._reward_list; }
			set { this._reward_list = value; }
		}
		/// <summary>
		/// Starts empty rather than null; the setter may still replace it with null.
		/// </summary>
		private List<PackRedGodd.EquipIdNum> _reward_list = new List<PackRedGodd.EquipIdNum>();
	}
}
#pragma warning restore 1591
