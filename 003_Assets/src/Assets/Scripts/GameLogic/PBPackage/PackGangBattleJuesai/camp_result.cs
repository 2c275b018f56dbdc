/*
 * Per-camp result entry with five single-valued fields: camp, gang_id, gang_title, score and rank.
 * GetPBMsgInfo builds a static descriptor once that lists them as fields 1 to 5, four of type
 * uint32 and one string. M2C_GANG_JUESAI_FINISH uses this descriptor as the element type of its
 * camps list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using PBBase;

namespace PackGangBattleJuesai {
  public class camp_result : PBBase.IPBData {

    private static CPBMessageInfo gs_PBMsgInfo;
    private uint? _camp;
    private uint? _gang_id;
    /// <summary>
    /// Unlike the uint fields, this is a plain reference, so an unset title reads as null rather
    /// than a default value.
    /// </summary>
    private string _gang_title;
    private uint? _score;
    private uint? _rank;
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "camp_result";
            PBBase.CPBFieldInfo pbFldInfo = null;

            pbFldInfo = new PBBase.CPBFieldInfo(1,"camp", false, false ,null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            pbFldInfo = new PBBase.CPBFieldInfo(2,"gang_id", false, false ,null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            pbFldInfo = new PBBase.CPBFieldInfo(3,"gang_title", false, false ,null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            pbFldInfo = new PBBase.CPBFieldInfo(4,"score", false, false ,null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            pbFldInfo = new PBBase.CPBFieldInfo(5,"rank", false, false ,null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
            gs_PBMsgInfo.strPkgName = "PackGangBattleJuesai";
            // tpCreateMsg names camp_result as the class that goes with this descriptor.
            gs_PBMsgInfo.tpCreateMsg = typeof(PackGangBattleJuesai.camp_result);
        }
        return gs_PBMsgInfo;
    }
    public uint camp
    {
        // Each uint getter returns 0 while its backing field is unset. For example, a camp_result
        // with only score = 120 set reads camp, gang_id and rank all as 0.
        get{return _camp ?? default(uint);}
        set{_camp = value;}
    }
    public uint gang_id
    {
        get{return _gang_id ?? default(uint);}
        set{_gang_id = value;}
    }
    public string gang_title
    {
        get{return _gang_title;}
        set{_gang_title = value;}
    }
    public uint score
    {
        get{return _score ?? default(uint);}
        set{_score = value;}
    }
    public uint rank
    {
        get{return _rank ?? default(uint);}
        set{_rank = value;}
    }
}
}

#endregion

#pragma warning restore 1591, 0612, 3021
