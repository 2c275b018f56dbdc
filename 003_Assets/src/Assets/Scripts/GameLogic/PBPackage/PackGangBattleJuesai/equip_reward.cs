/*
 * Reward entry that pairs an equip_id with an equip_num, both uint32, as fields 1 and 2 of a
 * static descriptor built on the first GetPBMsgInfo call. M2C_GANG_JUESAI_FINISH uses that
 * descriptor as the element type of its equips list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using PBBase;

namespace PackGangBattleJuesai {
  public class equip_reward : PBBase.IPBData {

    private static CPBMessageInfo gs_PBMsgInfo;
    private uint? _equip_id;
    private uint? _equip_num;
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "equip_reward";
            PBBase.CPBFieldInfo pbFldInfo = null;

            pbFldInfo = new PBBase.CPBFieldInfo(1,"equip_id", false, false ,null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            pbFldInfo = new PBBase.CPBFieldInfo(2,"equip_num", false, false ,null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
            gs_PBMsgInfo.strPkgName = "PackGangBattleJuesai";
            gs_PBMsgInfo.tpCreateMsg = typeof(PackGangBattleJuesai.equip_reward);
        }
        return gs_PBMsgInfo;
    }
    public uint equip_id
    {
        // Unset values read as 0. An entry with only equip_id = 5 set reports equip_num as 0 and
        // cannot be told apart from one explicitly set to 0.
        get{return _equip_id ?? default(uint);}
        set{_equip_id = value;}
    }
    public uint equip_num
    {
        get{return _equip_num ?? default(uint);}
        set{_equip_num = value;}
    }
}
}

#endregion

#pragma warning restore 1591, 0612, 3021
