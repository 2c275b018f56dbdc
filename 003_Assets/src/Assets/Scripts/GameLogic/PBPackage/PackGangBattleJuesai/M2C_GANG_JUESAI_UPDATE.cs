/*
 * Holds two lists, camps of camp_info_base and score_ranks of ch_rank. GetPBMsgInfo builds a
 * static descriptor once, and each of its entries points at the element type's own descriptor. The
 * properties hand out the lists directly, so callers share and change the same instances.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using PBBase;
using System.Collections.Generic;

namespace PackGangBattleJuesai {
  public class M2C_GANG_JUESAI_UPDATE : PBBase.IPBData {

    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Both lists start empty, so a message with no entries reads as zero-length lists. The setters
    /// accept null, after which a reader would get null instead of an empty list.
    /// </summary>
    private System.Collections.Generic.List<camp_info_base> _camps = new System.Collections.Generic.List<camp_info_base>();
    private System.Collections.Generic.List<ch_rank> _score_ranks = new System.Collections.Generic.List<ch_rank>();
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "M2C_GANG_JUESAI_UPDATE";
            PBBase.CPBFieldInfo pbFldInfo = null;

            pbFldInfo = new PBBase.CPBFieldInfo(1,"camps", true, true ,PackGangBattleJuesai.camp_info_base.GetPBMsgInfo(), typeof(System.Collections.Generic.List<camp_info_base>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            // Field 2 takes its element descriptor from ch_rank, whereas the ranking list in
            // M2C_GANG_JUESAI_FINISH uses ch_result, so the entries of the two lists have
            // different types.
            pbFldInfo = new PBBase.CPBFieldInfo(2,"score_ranks", true, true ,PackGangBattleJuesai.ch_rank.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ch_rank>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
            gs_PBMsgInfo.strPkgName = "PackGangBattleJuesai";
            gs_PBMsgInfo.tpCreateMsg = typeof(PackGangBattleJuesai.M2C_GANG_JUESAI_UPDATE);
        }
        return gs_PBMsgInfo;
    }
    public System.Collections.Generic.List<camp_info_base> camps
    {
        get{return _camps;}
        set{_camps = value;}
    }
    public System.Collections.Generic.List<ch_rank> score_ranks
    {
        get{return _score_ranks;}
        set{_score_ranks = value;}
    }
}
}

#endregion

#pragma warning restore 1591, 0612, 3021
