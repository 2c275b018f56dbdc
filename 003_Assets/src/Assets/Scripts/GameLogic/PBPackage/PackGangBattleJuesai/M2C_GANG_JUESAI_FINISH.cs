/*
 * Carries the outcome data of a finished battle as four fields: a list of camp_result, a single
 * ch_result, a list of equip_reward and a second list of ch_result. GetPBMsgInfo builds one static
 * descriptor that records each field's number, name, element descriptor and .NET type, and names
 * this class in tpCreateMsg as the type to create. The properties only wrap the backing fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using PBBase;
using System.Collections.Generic;

namespace PackGangBattleJuesai {
  public class M2C_GANG_JUESAI_FINISH : PBBase.IPBData {

    private static CPBMessageInfo gs_PBMsgInfo;
    private System.Collections.Generic.List<camp_result> _camps = new System.Collections.Generic.List<camp_result>();
    /// <summary>
    /// Unlike the three lists, this starts as null, so readers must check ch_info before using it.
    /// </summary>
    private ch_result _ch_info = null;
    private System.Collections.Generic.List<equip_reward> _equips = new System.Collections.Generic.List<equip_reward>();
    private System.Collections.Generic.List<ch_result> _final_score_ranks = new System.Collections.Generic.List<ch_result>();
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        // The descriptor is built on the first call only and reused afterwards. The nested
        // GetPBMsgInfo calls below also build the camp_result, ch_result and equip_reward
        // descriptors if they are not built yet.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "M2C_GANG_JUESAI_FINISH";
            PBBase.CPBFieldInfo pbFldInfo = null;

            // The three list fields pass true for both flags along with a List type. The single
            // ch_info field passes false for both and its own class type.
            pbFldInfo = new PBBase.CPBFieldInfo(1,"camps", true, true ,PackGangBattleJuesai.camp_result.GetPBMsgInfo(), typeof(System.Collections.Generic.List<camp_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            pbFldInfo = new PBBase.CPBFieldInfo(2,"ch_info", false, false ,PackGangBattleJuesai.ch_result.GetPBMsgInfo(), typeof(PackGangBattleJuesai.ch_result), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            pbFldInfo = new PBBase.CPBFieldInfo(3,"equips", true, true ,PackGangBattleJuesai.equip_reward.GetPBMsgInfo(), typeof(System.Collections.Generic.List<equip_reward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            pbFldInfo = new PBBase.CPBFieldInfo(4,"final_score_ranks", true, true ,PackGangBattleJuesai.ch_result.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ch_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            // AddFldInfoFinished follows the last AddFldInfo, so any new field has to be added
            // above this call.
            gs_PBMsgInfo.AddFldInfoFinished();
            gs_PBMsgInfo.strPkgName = "PackGangBattleJuesai";
            gs_PBMsgInfo.tpCreateMsg = typeof(PackGangBattleJuesai.M2C_GANG_JUESAI_FINISH);
        }
        return gs_PBMsgInfo;
    }
    public System.Collections.Generic.List<camp_result> camps
    {
        get{return _camps;}
        set{_camps = value;}
    }
    public ch_result ch_info
    {
        get{return _ch_info;}
        set{_ch_info = value;}
    }
    public System.Collections.Generic.List<equip_reward> equips
    {
        get{return _equips;}
        set{_equips = value;}
    }

    public System.Collections.Generic.List<ch_result> final_score_ranks
    {
        get{return _final_score_ranks;}
        set{_final_score_ranks = value;}
    }
}
}

#endregion

#pragma warning restore 1591, 0612, 3021
