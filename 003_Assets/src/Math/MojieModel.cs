/*
 * Holds the client-side ring state and the refinement table, and sends and receives ring messages
 * over the network. Refinement rows from DB are indexed by level lazily, the first time a query
 * finds the index empty. Server base-info replies are stored and announced through
 * EventInfoUpdate. The stored level is copied into each activate, upgrade and breakthrough
 * request, so a base-info reply must arrive before any of those requests is sent.
 */
using System;
using System.Collections.Generic;
using PackRing;

public class MojieModel : Model
{
    public MojieControl control;

    //信息更新
    public event Action EventInfoUpdate;

    public event Action EventOnEat;

    /// <summary>
    /// Uses 0 as the not-loaded mark, so if no configured level is above 0, the table is reloaded
    /// on every call.
    /// </summary>
    public int GetMaxLevel()
    {
        if (_max_level == 0)
        {
            InitJInglianData();
        }
        return _max_level;
    }
    /// <summary>
    /// Rebuilds the level index. A repeated level keeps its last row, and _max_level is never
    /// reset, so it can only stay the same or rise.
    /// </summary>
    private void InitJInglianData()
    {
        _jinglian_dict.Clear();
        foreach (var item in DB.RingJinglianList)
        {
            if (_max_level <= item.jinglian_level)
            {
                _max_level = item.jinglian_level;
            }
            _jinglian_dict[item.jinglian_level] = item;
        }
    }

    /// <summary>
    /// Returns true when no row exists for the next level, or when the equipment quality is below
    /// that row's quality. For example, at level 3 with a next-level quality of 4, quality 2 gives
    /// true and quality 5 gives false.
    /// </summary>
    public bool IsQualityMaxLevel(int equip_qulity, int jinglian_level)
    {
        if (_jinglian_dict.Count == 0)
            InitJInglianData();
        entity.RingJinglian base_level = GetJinglianBase(jinglian_level + 1);
        bool result = true;
        if (base_level != null)
        {
            result = equip_qulity < base_level.quality;
        }
        return result;
    }
    /// <summary>
    /// Returns null and logs an error when the level has no row, which IsQualityMaxLevel reaches at
    /// the highest level.
    /// </summary>
    public entity.RingJinglian GetJinglianBase(int level)
    {
        if (_jinglian_dict.Count == 0)
            InitJInglianData();
        if (_jinglian_dict.ContainsKey(level))
        {
            return _jinglian_dict[level];
        }
        else
        {
            Log.LogError("RingJinglian No Config for LEVEL {0}", level);
            return null;
        }
    }

    public PackRing.M2C_RING_GET_BASE_INFO RingUpgradeInfo { get { return this._ring_upgrade_info; } }
    public int RingLevel
    {
        get
        {
            // Reads 0 until the first base-info reply has been stored.
            return this._ring_upgrade_info != null ? this._ring_upgrade_info.level : 0;
        }
    }

    private int _max_level;
    private Dictionary<int, entity.RingJinglian> _jinglian_dict = new Dictionary<int, entity.RingJinglian>();
    private PackRing.M2C_RING_GET_BASE_INFO _ring_upgrade_info;

    public int GetRingEquipId()
    {
        // Stays 0 when the equip bar has no entry for this slot.
        int result = 0;
        var item_bar = PluginMM.equipBarControl.model.GetItemBar(13, 0UL);
        if (item_bar != null)
        {
            result = item_bar.equip_id;
        }
        return result;
    }
    #region override

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(M2C_RING_GET_BASE_INFO), ON_M2C_RING_GET_BASE_INFO);
        OpcodeMap.AddCallback(typeof(M2C_RING_ACTIVE), ON_M2C_RING_ACTIVE);
        OpcodeMap.AddCallback(typeof(M2C_RING_UP_LEVEL), ON_M2C_RING_UP_LEVEL);
        OpcodeMap.AddCallback(typeof(M2C_RING_TUPO), ON_M2C_RING_TUPO);
        OpcodeMap.AddCallback(typeof(M2C_RING_JINGLIAN_UPDATE), ON_M2C_RING_JINGLIAN_UPDATE);
    }

    private void ON_M2C_RING_GET_BASE_INFO(object obj)
    {
        M2C_RING_GET_BASE_INFO rec = (M2C_RING_GET_BASE_INFO)obj;
        this._ring_upgrade_info = rec;
        if (EventInfoUpdate != null)
            this.EventInfoUpdate();
    }
    public void ActiveMat(int index)
    {
        C2M_RING_ACTIVE req = new C2M_RING_ACTIVE();
        req.cur_level = this._ring_upgrade_info.level;
        req.active_index = index;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RING_ACTIVE, req);
    }
    private void ON_M2C_RING_ACTIVE(object obj)
    {
        M2C_RING_ACTIVE rec = (M2C_RING_ACTIVE)obj;
    }
    public void UpgradeStar()
    {
        C2M_RING_UP_LEVEL req = new C2M_RING_UP_LEVEL();
        req.cur_level = this._ring_upgrade_info.level;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RING_UP_LEVEL, req);
    }
    private void ON_M2C_RING_UP_LEVEL(object obj)
    {
        M2C_RING_UP_LEVEL rec = (M2C_RING_UP_LEVEL)obj;
    }
    public void TuPo()
    {
        C2M_RING_TUPO req = new C2M_RING_TUPO();
        req.cur_level = this._ring_upgrade_info.level;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RING_TUPO, req);
    }
    private void ON_M2C_RING_TUPO(object obj)
    {
        M2C_RING_TUPO rec = (M2C_RING_TUPO)obj;
    }
    /// <summary>
    /// Ignores the payload and only signals listeners that the refinement state changed.
    /// </summary>
    private void ON_M2C_RING_JINGLIAN_UPDATE(object obj)
    {
        if (this.EventOnEat != null)
            this.EventOnEat();
    }
    /// <summary>
    /// Sends the selected item ids in a refinement-up request. No local state changes here;
    /// listeners are told through EventOnEat when the update message arrives.
    /// </summary>
    public void SendEatEquips(List<int> ch_equip_ids)
    {
        var construct = new PackRing.C2M_RING_JINGLIAN_UP();
        construct.item_ids = ch_equip_ids;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RING_JINGLIAN_UP, construct);
    }
    public void SendUplevConfig(List<int> config)
    {
        var construct = new PackRing.C2M_RING_JINGLIAN_SET();
        construct.quality_set = config;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RING_JINGLIAN_SET, construct);
    }
    #endregion
}
