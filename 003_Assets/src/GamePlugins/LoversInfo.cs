/*
 * Holds one character's marriage record as public fields: the partner's identity and look, the
 * marriage time, divorce-request state, an intimacy map and wedding gifts.
 */
#region

using System.Collections;
using System.Collections.Generic;
using entity;
using PackTeam;

#endregion

internal class LoversInfo
{
    public int lover_cid;

    public string lover_nick;

    public int marry_time;

    public int lover_vip;

    public int lover_gender;

    public int lover_prof;

    public appear_base appear = new appear_base();

    public int divorce_status;

    public int divorce_timeout_time;

    public int divorce_req_cid;

    public int divorce_cancel_cid;

    public string lover_unique_key;

    public bool is_force_divorce;

    public bool is_agree_divorce;

    /// <summary>
    /// Unlike appear and marry_gifts, this starts null and must be assigned before use.
    /// </summary>
    public Hashtable act_add_initmacy_map;

    public int head_id;

    public List<EquipItem> marry_gifts = new List<EquipItem>();

    public bool is_fetched_gift;

    /// <summary>
    /// Returns a constant regardless of any field.
    /// </summary>
    internal static bool AlwaysTrue()
    {
        return true;
    }

    internal static bool AlwaysFalse()
    {
        return false;
    }
}
