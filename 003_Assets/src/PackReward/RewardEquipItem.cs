/*
 * Holds a reward equipment id and count as unsigned 32-bit values. On the first GetPBMsgInfo call
 * it builds one cached CPBMessageInfo that lists them as fields 1 and 2.
 */
using PBBase;
namespace PackReward
{
	//msg define
	//////////////////////////////////////////////////
	public class RewardEquipItem : IPBData
    {
	   /// <summary>
	   /// Both getters read Value, so reading equip_id or num before it is assigned throws
	   /// InvalidOperationException.
	   /// </summary>
	   public uint equip_id{get {return _equip_id.Value;} set{_equip_id = value;}}
      private static CPBMessageInfo gs_PBMsgInfo;
      private uint? _equip_id;
	   public uint num{get {return _num.Value;} set{_num = value;}}
      private uint? _num;
		public RewardEquipItem()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackReward";
				gs_PBMsgInfo.strMsgName = "RewardEquipItem";
				gs_PBMsgInfo.tpCreateMsg = typeof(RewardEquipItem);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "equip_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "num", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}    };
}
