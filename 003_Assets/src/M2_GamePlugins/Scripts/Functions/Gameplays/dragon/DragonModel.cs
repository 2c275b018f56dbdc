/*
 * Keeps the client's copy of the player's dragons and the server's unlock thresholds, and builds
 * per-effect-type level and star lookup tables from the DB row lists. OnAppInit registers handlers
 * for server replies. Each request method sends a protobuf carrying a dragon id. Replies either
 * rebuild the whole dragon dictionary, merge one dragon through UpdateDragon, or pass the message
 * straight to listeners through events. InitCSV runs on first scene entry and must run before the
 * level, star and bonus lookups, because they index the dictionaries it fills.
 */
using entity;
using PackCommon;
using PackDragon;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class DragonModel : Model
{
    public DragonControl control;
    /// <summary>
    /// Raised after a full info load, after UpdateDragon when send_event is true, and by update,
    /// reset and lock replies that carry no dragon.
    /// </summary>
    public event Action EventDragonUpdate;
    /// <summary>
    /// Star replies hand listeners the raw protobuf dragon; the stored dictionary is not updated on
    /// this path.
    /// </summary>
    public event Action<PackDragon.ChDragon> EventStarUpdate;
    /// <summary>
    /// Level replies pass only the dragon id; stored dragon data is left unchanged.
    /// </summary>
    public event Action<int> EventLevelUpdate;
    public event Action<PackDragon.M2C_CH_DRAGON_SKILL_LINWU> EventLingwu;
    /// <summary>
    /// Keyed by dragon id; entity copies converted from protobuf, so listeners read these rather
    /// than the network objects.
    /// </summary>
    private Dictionary<int, entity.ChDragon> _dragon_dict = new Dictionary<int, entity.ChDragon>();
    //多少级可解锁
    public int ReachLevel;
    /// <summary>
    /// Set to 0 when a full info reply omits it, but left as is when a partial update omits it.
    /// </summary>
    public int ReachStar;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_DRAGON_GET_INFO, this.RecvInfo, typeof(M2C_CH_DRAGON_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_DRAGON_UPDATE, this.Recvupdate, typeof(M2C_CH_DRAGON_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_DRAGON_JIHUO, this.RecvActive, typeof(M2C_CH_DRAGON_JIHUO));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_DRAGON_UPGRADE, this.RecvUpdateLevel, typeof(M2C_CH_DRAGON_UPGRADE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_DRAGON_UPSTAR, this.RecvUpdateStar, typeof(M2C_CH_DRAGON_UPSTAR));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_DRAGON_SKILL_LINWU, this.RecvLingwu, typeof(M2C_CH_DRAGON_SKILL_LINWU));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_DARGON_SKILL_JIHUO, this.Recvjihuo, typeof(M2C_CH_DARGON_SKILL_JIHUO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_DRAGON_SKILL_LOCK, this.RecvLock, typeof(M2C_CH_DRAGON_SKILL_LOCK));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_DRAGON_SKILL_RESET, this.RecvReset, typeof(M2C_CH_DRAGON_SKILL_RESET));
    }

    /// <summary>
    /// Only the thresholds are reset; stored dragons stay until the next full info reply clears
    /// them.
    /// </summary>
    public override void OnRestart()
    {
        this.ReachLevel = 0;
        this.ReachStar = 0;
    }

    public override void OnPrepFirstEnterScene()
    {
        this.InitCSV();
    }

    /// <summary>
    /// Count - 1 treats levels as numbered from 0 without gaps, e.g. rows for levels 0..10 give 11
    /// entries and a maximum of 10. An unknown effect type throws from the dictionary indexer.
    /// </summary>
    public int GetMaxLevel(string effecttype)
    {
        return DB.DragonUpgradeDict[effecttype].Count - 1;
    }

    public int GetMaxStar(string effecttype)
    {
        return DB.DragonUpStarDict[effecttype].Count - 1;
    }

    /// <summary>
    /// Returns null for a dragon the player doesn't own yet.
    /// </summary>
    public entity.ChDragon GetChDragon(int dragonid)
    {
        return (this._dragon_dict != null && this._dragon_dict.ContainsKey(dragonid)) ? this._dragon_dict[dragonid] : null;
    }

    public int GetChDragonNum()
    {
        if (this._dragon_dict != null)
        {
            return this._dragon_dict.Count;
        }
        return 0;
    }

    /// <summary>
    /// Returns null, not an empty list, when no dragons are stored, so callers must check for null.
    /// </summary>
    public List<entity.ChDragon> GetDraginList()
    {
        if (this._dragon_dict == null || this._dragon_dict.Count == 0)
            return null;
        List<entity.ChDragon> list = new List<entity.ChDragon>();
        foreach (KeyValuePair<int, entity.ChDragon> pair in this._dragon_dict)
        {
            list.Add(pair.Value);
        }
        return list;
    }

    public int GetDragonAdd(int dragonid, int level, int star)
    {
        return this.GetDragonAdd(DB.DragonBaseMap[dragonid], level, star);
    }

    /// <summary>
    /// The bonus is the upgrade row's value plus the star row's value, e.g. a level row worth 50
    /// and a star row worth 20 give 70. A level or star with no row throws.
    /// </summary>
    public int GetDragonAdd(DragonBase baseinfo, int level, int star)
    {
        DragonUpgradeBase upgradeinfo = DB.DragonUpgradeDict[baseinfo.effect_type][level];
        int num = upgradeinfo.effect_value;
        DragonUpStarBase upstarinfo = DB.DragonUpStarDict[baseinfo.effect_type][star];
        int num2 = upstarinfo.effect_value;
        return num + num2;
    }

    #region Info
    public void SendGetInfo()
    {
        C2M_CH_DRAGON_GET_INFO proto = new C2M_CH_DRAGON_GET_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_DRAGON_GET_INFO, proto);
    }

    /// <summary>
    /// A full snapshot: the dictionary is cleared first, so dragons missing from the message are
    /// dropped. If ch_dragons is null it returns before raising EventDragonUpdate, so listeners are
    /// not told that the list was emptied.
    /// </summary>
    private void RecvInfo(object obj)
    {
        M2C_CH_DRAGON_GET_INFO tips = obj as M2C_CH_DRAGON_GET_INFO;
        this._dragon_dict.Clear();
        if (tips.reach_level != null)
        {
            ReachLevel = (int)tips.reach_level.Value;
        }
        else
        {
            ReachLevel = 0;
        }
        if (tips.reach_star != null)
        {
            ReachStar = (int)tips.reach_star.Value;
        }
        else
        {
            ReachStar = 0;
        }
        if (tips.ch_dragons == null)
        {
            return;
        }
        for (int i = 0; i < tips.ch_dragons.Count; i++)
        {
            entity.ChDragon chDragon = new entity.ChDragon();
            // Scalar fields are copied, then skills are rebuilt as new entity objects from the
            // protobuf skill list.
            ConvertUtils.CopyProbufFields<PackDragon.ChDragon, entity.ChDragon>(tips.ch_dragons[i], chDragon);
            chDragon.skills = new List<ChDragonSkill>();
            if (tips.ch_dragons[i].skills != null)
            {
                foreach (dragon_skill skill in tips.ch_dragons[i].skills)
                {
                    ChDragonSkill chSkill = new ChDragonSkill();
                    ConvertUtils.CopyProbufFields<dragon_skill, ChDragonSkill>(skill, chSkill);
                    chDragon.skills.Add(chSkill);
                }
            }
            this._dragon_dict[chDragon.id] = chDragon;
        }
        if (this.EventDragonUpdate != null)
        {
            this.EventDragonUpdate();
        }
    }

    private void Recvupdate(object obj)
    {
        M2C_CH_DRAGON_UPDATE tips = obj as M2C_CH_DRAGON_UPDATE;
        if (tips.reach_level != null)
        {
            this.ReachLevel = (int)tips.reach_level.Value;
        }
        if (tips.reach_star != null)
        {
            this.ReachStar = (int)tips.reach_star.Value;
        }
        if (tips.ch_dragon != null)
        {
            // UpdateDragon raises EventDragonUpdate itself, so the else branch only fires when
            // there is no dragon, and the event never fires twice.
            this.UpdateDragon(tips.ch_dragon);
        }
        else if (this.EventDragonUpdate != null)
        {
            this.EventDragonUpdate();
        }
    }
    #endregion

    #region Active
    public void SendActive(int dragonid)
    {
        C2M_CH_DRAGON_JIHUO proto = new C2M_CH_DRAGON_JIHUO();
        proto.dragon_id = dragonid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_DRAGON_JIHUO, proto);
    }

    private void RecvActive(object obj)
    {
        M2C_CH_DRAGON_JIHUO tips = obj as M2C_CH_DRAGON_JIHUO;
        this.UpdateDragon(tips.ch_dragon);
    }

    /// <summary>
    /// Merges one dragon. A new id gets a fresh entry; an existing entry is updated in place, so
    /// references held elsewhere see the new values, and its skill list is replaced. ch_dragon.id
    /// is read first, so a null dragon throws; RecvActive passes its dragon without a null check.
    /// </summary>
    public void UpdateDragon(PackDragon.ChDragon ch_dragon, bool send_event = true)
    {
        if (!this._dragon_dict.ContainsKey(ch_dragon.id))
        {
            entity.ChDragon chDragon = new entity.ChDragon();
            ConvertUtils.CopyProbufFields<PackDragon.ChDragon, entity.ChDragon>(ch_dragon, chDragon);
            chDragon.skills = new List<ChDragonSkill>();
            if (ch_dragon.skills != null)
            {
                foreach (dragon_skill skill in ch_dragon.skills)
                {
                    ChDragonSkill chSkill = new ChDragonSkill();
                    ConvertUtils.CopyProbufFields<dragon_skill, ChDragonSkill>(skill, chSkill);
                    chDragon.skills.Add(chSkill);
                }
            }
            this._dragon_dict[ch_dragon.id] = chDragon;
        }
        else
        {
            ConvertUtils.CopyProbufFields<PackDragon.ChDragon, entity.ChDragon>(ch_dragon, this._dragon_dict[ch_dragon.id]);
            this._dragon_dict[ch_dragon.id].skills = new List<ChDragonSkill>();
            if (ch_dragon.skills != null)
            {
                foreach (dragon_skill skill in ch_dragon.skills)
                {
                    ChDragonSkill chSkill = new ChDragonSkill();
                    ConvertUtils.CopyProbufFields<dragon_skill, ChDragonSkill>(skill, chSkill);
                    this._dragon_dict[ch_dragon.id].skills.Add(chSkill);
                }
            }
        }
        // RecvLingwu passes false because it raises EventLingwu in place of the general update
        // event.
        if (send_event)
        {
            if (this.EventDragonUpdate != null)
            {
                this.EventDragonUpdate();
            }
        }
    }
    #endregion

    #region UpdateLevel
    public void SendUpdateLevel(int dragonid)
    {
        C2M_CH_DRAGON_UPGRADE proto = new C2M_CH_DRAGON_UPGRADE();
        proto.dragon_id = dragonid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_DRAGON_UPGRADE, proto);
    }

    private void RecvUpdateLevel(object obj)
    {
        M2C_CH_DRAGON_UPGRADE tips = obj as M2C_CH_DRAGON_UPGRADE;
        if (this.EventLevelUpdate != null)
        {
            this.EventLevelUpdate(tips.dragon_id);
        }
    }
    #endregion

    #region UpdateStar
    /// <summary>
    /// Only the dragon id goes into the request; laststar is not sent.
    /// </summary>
    public void SendUpdateStar(int dragonid, int laststar)
    {
        C2M_CH_DRAGON_UPSTAR proto = new C2M_CH_DRAGON_UPSTAR();
        proto.dragon_id = dragonid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_DRAGON_UPSTAR, proto);
    }

    private void RecvUpdateStar(object obj)
    {
        M2C_CH_DRAGON_UPSTAR tips = obj as M2C_CH_DRAGON_UPSTAR;
        if (this.EventStarUpdate != null)
        {
            this.EventStarUpdate(tips.ch_dragon);
        }
    }
    #endregion

    #region Reset
    public void ResetSkill(int dragonid)
    {
        C2M_CH_DRAGON_SKILL_RESET proto = new C2M_CH_DRAGON_SKILL_RESET();
        proto.dragon_id = dragonid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_DRAGON_SKILL_RESET, proto);
    }

    private void RecvReset(object obj)
    {
        M2C_CH_DRAGON_SKILL_RESET tips = obj as M2C_CH_DRAGON_SKILL_RESET;
        if (tips.ch_dragon != null)
        {
            this.UpdateDragon(tips.ch_dragon);
        }
        else if (this.EventDragonUpdate != null)
        {
            this.EventDragonUpdate();
        }
    }
    #endregion

    #region Unlock
    /// <summary>
    /// Shows a localized tip; stored dragon data is not changed by this reply.
    /// </summary>
    private void Recvjihuo(object obj)
    {
        M2C_CH_DARGON_SKILL_JIHUO tips = obj as M2C_CH_DARGON_SKILL_JIHUO;
        BaseMM.notice.ShowTip(Lang.GetString("DragonSkillUnlock"), false, false);
    }
    #endregion

    #region Lingwu
    public void Lingwu(int dragonid)
    {
        C2M_CH_DRAGON_SKILL_LINWU proto = new C2M_CH_DRAGON_SKILL_LINWU();
        proto.dragon_id = dragonid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_DRAGON_SKILL_LINWU, proto);
    }

    /// <summary>
    /// On error, listeners get the message with no state change. On success, the dragon is merged
    /// without EventDragonUpdate and then EventLingwu fires once, so UI that hears only
    /// EventDragonUpdate won't refresh here.
    /// </summary>
    private void RecvLingwu(object obj)
    {
        M2C_CH_DRAGON_SKILL_LINWU tips = obj as M2C_CH_DRAGON_SKILL_LINWU;
        if (tips.is_error)
        {
            if (null != this.EventLingwu)
            {
                this.EventLingwu(tips);
            }
            return;
        }
        if (tips.ch_dragon != null)
        {
            this.UpdateDragon(tips.ch_dragon, false);
        }
        if (this.EventLingwu != null)
        {
            this.EventLingwu(tips);
        }
    }
    #endregion

    #region 加锁
    public void SuodingSkill(int dragonid, int skillid, bool islock)
    {
        C2M_CH_DRAGON_SKILL_LOCK proto = new C2M_CH_DRAGON_SKILL_LOCK();
        proto.dragon_id = dragonid;
        proto.skill_id = skillid;
        proto.is_lock = islock;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_DRAGON_SKILL_LOCK, proto);
    }

    /// <summary>
    /// Sends the skill unlock request; its reply is handled by Recvjihuo.
    /// </summary>
    public void Jiesuo(int dragon_id)
    {
        C2M_CH_DARGON_SKILL_JIHUO proto = new C2M_CH_DARGON_SKILL_JIHUO();
        proto.dragon_id = dragon_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_DARGON_SKILL_JIHUO, proto);
    }

    private void RecvLock(object obj)
    {
        M2C_CH_DRAGON_SKILL_LOCK tips = obj as M2C_CH_DRAGON_SKILL_LOCK;
        if (tips.ch_dragon != null)
        {
            // Passing true means lock replies notify through EventDragonUpdate.
            this.UpdateDragon(tips.ch_dragon, true);
        }
        else if (this.EventDragonUpdate != null)
        {
            this.EventDragonUpdate();
        }
    }
    #endregion

    /// <summary>
    /// base_id is used both as the DragonBaseMap key and as the owned-dragon id. An unowned dragon
    /// reads the star 0 row.
    /// </summary>
    public DragonUpStarBase GetDragonStarInfo(int base_id)
    {
        DragonBase baseinfo = DB.DragonBaseMap[base_id];
        entity.ChDragon curdragon = GetChDragon(base_id);
        int star = 0;
        if (curdragon != null)
        {
            star = curdragon.star;
        }

        var res = DB.DragonUpStarDict[baseinfo.effect_type][star];
        return res;
    }

    public DragonUpStarBase GetNextDragonStarInfo(int base_id)
    {
        DragonBase baseinfo = DB.DragonBaseMap[base_id];
        entity.ChDragon curdragon = GetChDragon(base_id);
        int star = 0;
        if (curdragon != null)
        {
            star = curdragon.star;
        }

        // At the top star this returns the current row, e.g. star 5 with rows 0..5 returns row 5,
        // so callers can't tell "max" from the return value alone.
        if (!DB.DragonUpStarDict[baseinfo.effect_type].ContainsKey(star + 1))
        {
            //没有找到下一级
            return DB.DragonUpStarDict[baseinfo.effect_type][star];
        }
        var res = DB.DragonUpStarDict[baseinfo.effect_type][star + 1];
        return res;
    }

    /// <summary>
    /// The first pass creates an empty inner dictionary for each effect type, and the second fills
    /// it keyed by level or star. A later row with the same effect type and level or star
    /// overwrites an earlier one. Repeat calls keep the existing inner dictionaries and assign the
    /// same rows again.
    /// </summary>
    private void InitCSV()
    {
        for (int i = 0; i < DB.DragonUpgradeBaseList.Count; i++)
        {
            var upgradeinfo = DB.DragonUpgradeBaseList[i];
            if (!DB.DragonUpgradeDict.ContainsKey(upgradeinfo.effect_type))
            {
                DB.DragonUpgradeDict[upgradeinfo.effect_type] = new Dictionary<int, DragonUpgradeBase>();
            }
        }
        for (int i = 0; i < DB.DragonUpStarBaseList.Count; i++)
        {
            var upstarinfo = DB.DragonUpStarBaseList[i];
            if (!DB.DragonUpStarDict.ContainsKey(upstarinfo.effect_type))
            {
                DB.DragonUpStarDict[upstarinfo.effect_type] = new Dictionary<int, DragonUpStarBase>();
            }
        }

        for (int i = 0; i < DB.DragonUpgradeBaseList.Count; i++)
        {
            var upgradeinfo = DB.DragonUpgradeBaseList[i];
            // Keyed by level, which is what the Count - 1 in GetMaxLevel and the level index in
            // GetDragonAdd rely on.
            DB.DragonUpgradeDict[upgradeinfo.effect_type][upgradeinfo.level] = upgradeinfo;
        }
        for (int i = 0; i < DB.DragonUpStarBaseList.Count; i++)
        {
            var upstarinfo = DB.DragonUpStarBaseList[i];
            // Keyed by star, which is what GetMaxStar and the star lookups index.
            DB.DragonUpStarDict[upstarinfo.effect_type][upstarinfo.star] = upstarinfo;
        }
    }
}
