/*
 * Message with one optional unsigned value, can_join_time, described as field 1 of type uint32 in
 * a static descriptor that is built on the first GetPBMsgInfo call.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using PBBase;

namespace PackGangBattleJuesai {
  public class M2C_GANG_JUESAI_LEAVE_INFO : PBBase.IPBData {

    private static CPBMessageInfo gs_PBMsgInfo;
    private uint? _can_join_time;
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "M2C_GANG_JUESAI_LEAVE_INFO";
            PBBase.CPBFieldInfo pbFldInfo = null;

            pbFldInfo = new PBBase.CPBFieldInfo(1,"can_join_time", false, false ,null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
            gs_PBMsgInfo.strPkgName = "PackGangBattleJuesai";
            gs_PBMsgInfo.tpCreateMsg = typeof(PackGangBattleJuesai.M2C_GANG_JUESAI_LEAVE_INFO);
        }
        return gs_PBMsgInfo;
    }
    public uint can_join_time
    {
        // An unset value reads as 0, so a reader cannot tell "not present" from 0. Any assignment,
        // including 0, makes the backing nullable non-null.
        get{return _can_join_time ?? default(uint);}
        set{_can_join_time = value;}
    }
}
}

#endregion

#pragma warning restore 1591, 0612, 3021
