/*
 * Describes a message that carries five lists of equip_reward and holds those lists for one
 * instance. GetPBMsgInfo builds the shared description on its first call and returns that same
 * object on later calls. Each list is registered under its own field number, from 1 to 5 in
 * declaration order, with the nested equip_reward description and a List<equip_reward> type.
 * AddFldInfoFinished runs only after all five have been added. Each list property reads and writes
 * a backing field that starts as null.
 */
using System.Collections.Generic;
using PBBase;

namespace PackGangBattle
{
public class B2C_GANG_BATTLE_GET_REWARD : IPBData
{
    /// <summary>
    /// Shared by every instance, and stays null until the first GetPBMsgInfo call fills it in.
    /// </summary>
    static CPBMessageInfo gs_PBMsgInfo = null;

    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();

            gs_PBMsgInfo.strPkgName = "PackGangBattle";
            gs_PBMsgInfo.strMsgName = "B2C_GANG_BATTLE_GET_REWARD";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_BATTLE_GET_REWARD);

            {
                // Calls equip_reward.GetPBMsgInfo here, so that type's description is built first
                // if it does not exist yet; fields 2 to 5 then reuse the same cached object.
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(1, "chusai", true, true, equip_reward.GetPBMsgInfo(), typeof(List<equip_reward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }

            {
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(2, "juesai_win_gang_master", true, true, equip_reward.GetPBMsgInfo(), typeof(List<equip_reward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }

            {
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(3, "juesai_win_gang_member", true, true, equip_reward.GetPBMsgInfo(), typeof(List<equip_reward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }

            {
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(4, "juesai_other_gang", true, true, equip_reward.GetPBMsgInfo(), typeof(List<equip_reward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }

            {
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(5, "show", true, true, equip_reward.GetPBMsgInfo(), typeof(List<equip_reward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }
            // Runs after the last AddFldInfo, so the description is finished with all five fields
            // in it.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    /// <summary>
    /// Null until assigned, so readers must handle null rather than expect an empty list; the same
    /// holds for the other four lists.
    /// </summary>
    List<equip_reward> _chusai = null;
    public List<equip_reward> chusai
    {
        get { return _chusai; }
        set { _chusai = value; }
    }

    List<equip_reward> _juesai_win_gang_master = null;
    public List<equip_reward> juesai_win_gang_master
    {
        get { return _juesai_win_gang_master; }
        set { _juesai_win_gang_master = value; }
    }

    List<equip_reward> _juesai_win_gang_member = null;
    public List<equip_reward> juesai_win_gang_member
    {
        get { return _juesai_win_gang_member; }
        set { _juesai_win_gang_member = value; }
    }

    List<equip_reward> _juesai_other_gang = null;
    public List<equip_reward> juesai_other_gang
    {
        get { return _juesai_other_gang; }
        set { _juesai_other_gang = value; }
    }

    List<equip_reward> _show = null;
    public List<equip_reward> show
    {
        get { return _show; }
        set { _show = value; }
    }
}
}
