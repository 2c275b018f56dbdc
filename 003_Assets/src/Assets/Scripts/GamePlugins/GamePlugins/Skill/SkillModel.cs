/*
 * Keeps the client-side state of a character's skills: learned skills with their levels, equipped
 * slot lists grouped by sort id, an optional temporary skill set that overrides both, and
 * master-skill levels. OnAppInit registers server packet handlers that fill this state and raise
 * events, and the Send methods issue the matching requests. Slot lists are always rebuilt from a
 * list of skill ids by DoRecvGetSkillSlot, taking either the server list saved in _skill_slot_ids
 * or the keys of a temporary set. GetSkillData builds an ObjSkillData cache lazily, and handlers
 * that change skills either extend that cache or drop it.
 */
using entity;
using PackMasterSkill;
using PackSkill;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal class SkillModel : Model
{
    public SkillControl control;
    public event Action SlotListChangeEvent;
    public event Action OnSkillUpgrade;
    public event Action OnTmpSkillChange;
    /// <summary>
    /// Slot lists for sort ids 0, 1 and 2, read through GetSlotList; they stay null until the first
    /// slot list is built.
    /// </summary>
    public List<SkillBase> slot_init;
    public List<SkillBase> slot_base;
    public List<SkillBase> slot_super;
    /// <summary>
    /// Last slot id list received from the server, so ResetTmpSkill can restore the slots after a
    /// temporary set; RecvUpdateSkillSlot edits it in place.
    /// </summary>
    private List<int> _skill_slot_ids;
    /// <summary>
    /// Returned by GetSlotList in place of a null list, so callers can loop over the result without
    /// a null check.
    /// </summary>
    private List<SkillBase> slot_empty = new List<SkillBase>();
    /// <summary>
    /// Learned skills keyed by skill id, as stored by AddSkill.
    /// </summary>
    public Dictionary<int, PackSkill.ChSkill> skills = new Dictionary<int, PackSkill.ChSkill>();
    /// <summary>
    /// Learned skills with sort_id 1 and 2, kept in separate lists that RecvCharacterSkills sorts
    /// by order_by.
    /// </summary>
    public List<SkillBase> role_baseSkill = new List<SkillBase>();
    public List<SkillBase> role_superSkill = new List<SkillBase>();
    /// <summary>
    /// When set, this replaces the learned skills in GetSkillData and supplies the slot ids;
    /// SetTmpSkill sets it and ResetTmpSkill clears it.
    /// </summary>
    private ObjSkillData _tmp_skill_data;
    /// <summary>
    /// Master skills grouped into pages, built lazily by GetMasterSkillList and set to null
    /// whenever it must be regrouped.
    /// </summary>
    public List<masterskill_page> master_pagelist;
    public bool master_redflag;
    /// <summary>
    /// Result of GetSkillData; null means it will be rebuilt on the next call.
    /// </summary>
    private ObjSkillData _cache_skill_data;
    public event Action OnMasterUpdate;
    public List<PackMasterSkill.master_skill_detail> master_skill_list;
    /// <summary>
    /// Sum of all master skill levels, recomputed by update_master_level.
    /// </summary>
    public int master_level;

    /// <summary>
    /// Registers one handler per incoming skill or master-skill opcode, clears the temporary set on
    /// scene exit and recomputes the master red flag whenever role experience rises.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        PluginMM.scene.LeaveSceneEvent += new Action(this.OnLeaveScene);
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_SKILL_SLOT_GET, new OpcodeMap.NetPackProbufCallback(this.RectGetSkillSlot), typeof(PackSkill.M2C_CH_SKILL_SLOT_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_SKILL_SKILLS_INFO_GET, new OpcodeMap.NetPackProbufCallback(this.RecvCharacterSkills), typeof(PackSkill.M2C_CH_SKILL_SKILLS_INFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_SKILL_SLOT_UPDATE, new OpcodeMap.NetPackProbufCallback(this.RecvUpdateSkillSlot), typeof(PackSkill.M2C_CH_SKILL_SLOT_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_SKILL_UPGRADE, new OpcodeMap.NetPackProbufCallback(this.RecvSkillUpgrade), typeof(PackSkill.M2C_CH_SKILL_UPGRADE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_SKILL_CHSKILL_OPEN, new OpcodeMap.NetPackProbufCallback(this.RecvSkillOpen), typeof(PackSkill.M2C_CH_SKILL_CHSKILL_OPEN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_MASTERSKILL_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvMasterSkill), typeof(PackMasterSkill.M2C_MASTERSKILL_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_MASTERSKILL_LVUP, new OpcodeMap.NetPackProbufCallback(this.RecvMasterLevelUp), typeof(PackMasterSkill.M2C_MASTERSKILL_LVUP));
        PluginMM.role.model.RoleExpUpEvent += new Action<int>(this.updateRedflag);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetMasterSkillLevel()
    {
        return this.master_level;
    }

    /// <summary>
    /// Groups master_skill_list into pages by the skill_type of each item's MasterSkillList entry,
    /// so every detail needs a matching entry there. Example: details of types 1, 2, 1 give two
    /// pages, the type 1 page with two items and shown open (is_on). When no details have arrived,
    /// it returns whatever master_pagelist holds, possibly null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<masterskill_page> GetMasterSkillList()
    {
        if (this.master_skill_list == null)
        {
            return this.master_pagelist;
        }
        if (this.master_pagelist == null)
        {
            this.master_pagelist = new List<masterskill_page>();
            for (int num2 = 0; num2 < this.master_skill_list.Count; num2++)
            {
                masterskill_pageitem iteminfo = new masterskill_pageitem();
                iteminfo.skillinfo = this.master_skill_list[num2];
                iteminfo.skillbase = DB.MasterSkillList.Find(x => x.skill_id == iteminfo.skillinfo.masterskill_id);
                masterskill_page page = this.master_pagelist.Find(x => x.typeid == iteminfo.skillbase.skill_type);
                if (page == null)
                {
                    page = new masterskill_page();
                    page.typeid = iteminfo.skillbase.skill_type;
                    page.page_name = Lang.GetString("mastershill_nametip_" + page.typeid);
                    page.skilllist = new List<masterskill_pageitem>();
                    page.is_on = false;
                    if (page.typeid == 1)
                    {
                        page.is_on = true;
                    }
                    this.master_pagelist.Add(page);
                }
                page.skilllist.Add(iteminfo);
            }
        }
        return this.master_pagelist;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        this.ClearData();
    }

    /// <summary>
    /// Resets learned skills, slot lists, the temporary set and both caches. master_skill_list is
    /// kept, so the next GetMasterSkillList call rebuilds the pages from it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearData()
    {
        this._tmp_skill_data = null;
        this._cache_skill_data = null;
        this.slot_empty.Clear();
        this.slot_base = null;
        this.slot_super = null;
        this.slot_init = null;
        this.skills.Clear();
        this.role_baseSkill.Clear();
        this.role_superSkill.Clear();
        this.master_pagelist = null;
    }

    /// <summary>
    /// Maps sort id 0, 1 or 2 to its slot list. Any other id, or a list not built yet, yields
    /// slot_empty instead of null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<SkillBase> GetSlotList(int sort_id)
    {
        List<SkillBase> cancel;
        switch (sort_id)
        {
            case 0:
                cancel = this.slot_init;
                break;

            case 1:
                cancel = this.slot_base;
                break;

            case 2:
                cancel = this.slot_super;
                break;

            default:
                cancel = null;
                break;
        }
        List<SkillBase> list = cancel;
        if (list == null)
        {
            list = this.slot_empty;
        }
        return list;
    }

    /// <summary>
    /// Returns the first entry in that sort's list whose slot_pos matches, or null when none does.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SkillBase GetSlotList(int sort_id, int slot_pos)
    {
        List<SkillBase> slotList = this.GetSlotList(sort_id);
        for (int i = 0; i < slotList.Count; i++)
        {
            SkillBase base2 = slotList[i];
            if (base2.slot_pos == slot_pos)
            {
                return base2;
            }
        }
        return null;
    }

    /// <summary>
    /// True only when the skill's id is among the learned skills.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsReallySkill(SkillBase sbase)
    {
        bool flag;
        if (this.skills.ContainsKey(sbase.id))
        {
            flag = true;
        }
        else
        {
            flag = false;
        }
        return flag;
    }

    /// <summary>
    /// Returns 0 for a skill that has not been learned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetSkillLevel(int skill_id)
    {
        PackSkill.ChSkill skill;
        int num;
        if (!this.skills.TryGetValue(skill_id, out skill))
        {
            num = 0;
        }
        else
        {
            num = skill.level;
        }
        return num;
    }

    /// <summary>
    /// Scans the learned skills in dictionary order and returns the first table entry with this
    /// slot_pos, or null. Each learned id must exist in DB.SkillBaseMap, because the indexer is
    /// used directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SkillBase GetSkillBySlotPos(int pos)
    {
        using (Dictionary<int, PackSkill.ChSkill>.Enumerator enumerator = this.skills.GetEnumerator())
        {
            while (true)
            {
                if (enumerator.MoveNext())
                {
                    KeyValuePair<int, PackSkill.ChSkill> current = enumerator.Current;
                    PackSkill.ChSkill v = current.Value;
                    SkillBase base2 = DB.SkillBaseMap[v.skill_id];
                    if (base2.slot_pos != pos)
                    {
                        continue;
                    }
                    return base2;
                }
                break;
            }
        }
        return null;
    }

    /// <summary>
    /// Builds the cache only when one is missing and there is something to fill it. A temporary set
    /// wins over the learned skills. Returns null when neither exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjSkillData GetSkillData()
    {
        if ((this._cache_skill_data == null) && ((this.skills.Count > 0) || (this._tmp_skill_data != null)))
        {
            this._cache_skill_data = new ObjSkillData();
            if (this._tmp_skill_data != null)
            {
                foreach (KeyValuePair<int, int> current2 in this._tmp_skill_data.skills)
                {
                    this._cache_skill_data.AddSkill(current2.Key, current2.Value);
                }
            }
            else
            {
                foreach (KeyValuePair<int, PackSkill.ChSkill> current in this.skills)
                {
                    this._cache_skill_data.AddSkill(current.Value.skill_id, current.Value.level);
                }
            }
        }
        return this._cache_skill_data;
    }

    /// <summary>
    /// Overwrites any dictionary entry with the same id, but appends to the role lists on every
    /// call. That is why RecvCharacterSkills clears those lists first. An existing cache is
    /// extended here rather than dropped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddSkill(PackSkill.ChSkill cs)
    {
        this.skills[cs.skill_id] = cs;
        SkillBase base2 = DB.SkillBaseMap[cs.skill_id];
        if (base2.sort_id == 1)
        {
            this.role_baseSkill.Add(base2);
        }
        else if (base2.sort_id == 2)
        {
            this.role_superSkill.Add(base2);
        }
        if (this._cache_skill_data != null)
        {
            this._cache_skill_data.AddSkill(cs.skill_id, cs.level);
        }
    }

    /// <summary>
    /// Returns the id of the first learned skill whose table entry has effect_sort_id 6, or 0 if
    /// there is none.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetTaotuoSkillId()
    {
        using (Dictionary<int, PackSkill.ChSkill>.Enumerator enumerator = this.skills.GetEnumerator())
        {
            while (true)
            {
                if (enumerator.MoveNext())
                {
                    KeyValuePair<int, PackSkill.ChSkill> current = enumerator.Current;
                    if (DB.SkillBaseMap[current.Key].effect_sort_id != 6)
                    {
                        continue;
                    }
                    return current.Key;
                }
                break;
            }
        }
        return 0;
    }

    /// <summary>
    /// The exp argument is ignored, and the role's current experience is read instead. The flag
    /// goes up when function 0xb9 is open and any master skill's cost is below that experience.
    /// Example: skill_lvup_base 100, skill_lvup_exp 50 and level 2 need experience above 200. The
    /// result is always pushed to the "btn_skill_master" flag, including false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void updateRedflag(int exp)
    {
        this.master_redflag = false;
        if (PluginMM.func_open.IsFuncOpen(0xb9) && (this.master_skill_list != null))
        {
            int num = PluginMM.role.model.role.exp;
            for (int num2 = 0; num2 < this.master_skill_list.Count; num2++)
            {
                PackMasterSkill.master_skill_detail skillinfo = this.master_skill_list[num2];
                entity.MasterSkill skillbase = DB.MasterSkillList.Find(x => x.skill_id == skillinfo.masterskill_id);
                if (num > (skillbase.skill_lvup_base + (skillinfo.level * skillbase.skill_lvup_exp)))
                {
                    this.master_redflag = true;
                    break;
                }
            }
        }
        MainRolePanel.AddLeftFlags("btn_skill_master", this.master_redflag);
    }

    /// <summary>
    /// A skill id not seen before is added through AddSkill, which appends it to the role list
    /// unsorted. For a known skill, the level is changed in place and the cache is dropped so
    /// GetSkillData rebuilds it with the new level.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvSkillUpgrade(object obj)
    {
        PackSkill.M2C_CH_SKILL_UPGRADE m_ch_skill_upgrade = (PackSkill.M2C_CH_SKILL_UPGRADE) obj;
        if (!this.skills.ContainsKey(m_ch_skill_upgrade.skill_id))
        {
            PackSkill.ChSkill cs = new PackSkill.ChSkill();
            cs.skill_id = m_ch_skill_upgrade.skill_id;
            cs.level = m_ch_skill_upgrade.level;
            this.AddSkill(cs);
        }
        else
        {
            this.skills[m_ch_skill_upgrade.skill_id].level = m_ch_skill_upgrade.level;
            this._cache_skill_data = null;
        }
        if (this.OnSkillUpgrade != null)
        {
            this.OnSkillUpgrade();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RectGetSkillSlot(object obj)
    {
        this.DoRecvGetSkillSlot(obj);
    }

    /// <summary>
    /// Saves the server list before building the slots, so ResetTmpSkill can come back to it later.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DoRecvGetSkillSlot(object obj)
    {
        PackSkill.M2C_CH_SKILL_SLOT_GET m_ch_skill_slot_get = (PackSkill.M2C_CH_SKILL_SLOT_GET) obj;
        this._skill_slot_ids = m_ch_skill_slot_get.arr_skill_id;
        this.DoRecvGetSkillSlot(m_ch_skill_slot_get.arr_skill_id);
    }

    /// <summary>
    /// Creates three new lists rather than clearing the old ones, so a list a caller obtained
    /// earlier keeps its old contents. Ids missing from the skill table are logged and skipped.
    /// Each id is appended to the list for its sort_id in input order. SlotListChangeEvent fires
    /// even for a null input, which leaves all three lists empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DoRecvGetSkillSlot(List<int> arr_skill_id)
    {
        this.slot_init = new List<SkillBase>();
        this.slot_base = new List<SkillBase>();
        this.slot_super = new List<SkillBase>();
        if (arr_skill_id != null)
        {
            using (List<int>.Enumerator enumerator = arr_skill_id.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int current = enumerator.Current;
                    if (!DB.SkillBaseMap.HasKey(current))
                    {
                        Log.LogInfo("UpdateSkillSlot %d is not Find", new object[] { current });
                        continue;
                    }
                    SkillBase item = DB.SkillBaseMap[current];
                    List<SkillBase> slotList = this.GetSlotList(item.sort_id);
                    if (slotList != null)
                    {
                        slotList.Add(item);
                    }
                }
            }
        }
        if (this.SlotListChangeEvent != null)
        {
            this.SlotListChangeEvent();
        }
    }

    /// <summary>
    /// Sorts ascending by order_by; for example, order_by 3 comes before 7 because 3 - 7 is
    /// negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private int sortSkill(SkillBase a, SkillBase b)
    {
        return (a.order_by - b.order_by);
    }

    /// <summary>
    /// Only the role lists are cleared, so skills and the cache keep any entries the packet does
    /// not mention. Sorting runs after all additions, so AddSkill's appends end up in order_by
    /// order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvCharacterSkills(object obj)
    {
        this.role_baseSkill.Clear();
        this.role_superSkill.Clear();
        PackSkill.M2C_CH_SKILL_SKILLS_INFO_GET m_ch_skill_skills_info_get = (PackSkill.M2C_CH_SKILL_SKILLS_INFO_GET) obj;
        if (m_ch_skill_skills_info_get.arr_ch_skill != null)
        {
            using (List<PackSkill.ChSkill>.Enumerator enumerator = m_ch_skill_skills_info_get.arr_ch_skill.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PackSkill.ChSkill current = enumerator.Current;
                    this.AddSkill(current);
                }
            }
        }
        this.role_baseSkill.Sort(new Comparison<SkillBase>(this.sortSkill));
        this.role_superSkill.Sort(new Comparison<SkillBase>(this.sortSkill));
    }

    /// <summary>
    /// skillpos is cast to byte, so values above 255 wrap around (256 becomes 0). The server's
    /// answer arrives in RecvUpdateSkillSlot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendchangeSkill(int skillid, int skillpos)
    {
        PackSkill.C2M_CH_SKILL_SLOT_UPDATE c2m_ch_skill_slot_update = new PackSkill.C2M_CH_SKILL_SLOT_UPDATE();
        c2m_ch_skill_slot_update.order_by = (byte) skillpos;
        c2m_ch_skill_slot_update.skill_id = skillid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_SKILL_SLOT_UPDATE, c2m_ch_skill_slot_update);
    }

    /// <summary>
    /// Shows an equip tip, then replaces every slot in the new skill's sort list whose slot_pos
    /// equals the packet's order_by. It also swaps the old id for the new one in _skill_slot_ids,
    /// so a later ResetTmpSkill rebuilds the updated slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvUpdateSkillSlot(object obj)
    {
        PackSkill.M2C_CH_SKILL_SLOT_UPDATE m_ch_skill_slot_update = (PackSkill.M2C_CH_SKILL_SLOT_UPDATE) obj;
        SkillBase skill = DB.SkillBaseMap[m_ch_skill_slot_update.skill_id];
        BaseMM.notice.ShowTip(Lang.GetString("notice_skill_suc_equit", new object[] { skill.title }), false, false);
        List<SkillBase> slotList = this.GetSlotList(skill.sort_id);
        for (int i = 0; i < slotList.Count; i++)
        {
            if (slotList[i].slot_pos == m_ch_skill_slot_update.order_by)
            {
                ListUtils.ReplaceFirst<int>(this._skill_slot_ids, slotList[i].id, skill.id);
                slotList[i] = skill;
            }
        }
        if (this.SlotListChangeEvent != null)
        {
            this.SlotListChangeEvent();
        }
    }

    /// <summary>
    /// Example: detail levels 3, 0 and 5 give master_level 8. master_skill_list must already be
    /// set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void update_master_level()
    {
        this.master_level = 0;
        int index = 0;
        while (index < this.master_skill_list.Count)
        {
            this.master_level += this.master_skill_list[index].level;
            index++;
        }
    }

    /// <summary>
    /// The request carries no fields; the reply is handled by RecvMasterSkill.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendMasterSkill()
    {
        PackMasterSkill.C2M_MASTERSKILL_INFO packdata = new PackMasterSkill.C2M_MASTERSKILL_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MASTERSKILL_INFO, packdata);
    }

    /// <summary>
    /// Drops the page cache so GetMasterSkillList regroups the new details. The red flag and total
    /// level are refreshed before OnMasterUpdate, so listeners read current values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvMasterSkill(object obj)
    {
        PackMasterSkill.M2C_MASTERSKILL_INFO m_masterskill_info = (PackMasterSkill.M2C_MASTERSKILL_INFO) obj;
        this.master_skill_list = m_masterskill_info.details;
        this.master_pagelist = null;
        this.updateRedflag(0);
        this.update_master_level();
        if (this.OnMasterUpdate != null)
        {
            this.OnMasterUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendMasterLevelUp(int skillid)
    {
        PackMasterSkill.C2M_MASTERSKILL_LVUP c2m_masterskill_lvup = new PackMasterSkill.C2M_MASTERSKILL_LVUP();
        c2m_masterskill_lvup.masterskill_id = skillid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MASTERSKILL_LVUP, c2m_masterskill_lvup);
    }

    /// <summary>
    /// Updates the level of the detail with the packet's id, then refreshes the flag and total as
    /// RecvMasterSkill does. A matching detail must exist in master_skill_list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvMasterLevelUp(object obj)
    {
        PackMasterSkill.M2C_MASTERSKILL_LVUP data = (PackMasterSkill.M2C_MASTERSKILL_LVUP) obj;
        PackMasterSkill.master_skill_detail detail = this.master_skill_list.Find(x => x.masterskill_id == data.master_skill.masterskill_id);
        detail.level = data.master_skill.level;
        this.updateRedflag(0);
        this.update_master_level();
        if (this.OnMasterUpdate != null)
        {
            this.OnMasterUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvSkillOpen(object obj)
    {
    }

    /// <summary>
    /// Leaving a scene discards any temporary skill set and restores the server slot lists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnLeaveScene()
    {
        this.ResetTmpSkill();
    }

    /// <summary>
    /// Drops the temporary set and cache only when a temporary set exists. The slots are rebuilt
    /// from the saved server ids every time, which fires SlotListChangeEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetTmpSkill()
    {
        if (this._tmp_skill_data != null)
        {
            this._tmp_skill_data = null;
            this._cache_skill_data = null;
        }
        this.DoRecvGetSkillSlot(this._skill_slot_ids);
    }

    /// <summary>
    /// The cache is dropped before OnTmpSkillChange fires, so listeners calling GetSkillData see
    /// the temporary set. The slot lists are rebuilt afterwards from the set's skill ids, so they
    /// change only when SlotListChangeEvent follows. skill must not be null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTmpSkill(ObjSkillData skill)
    {
        this._tmp_skill_data = skill;
        this._cache_skill_data = null;
        if (this.OnTmpSkillChange != null)
        {
            this.OnTmpSkillChange();
        }
        List<int> arr_skill_id = new List<int>();
        using (Dictionary<int, int>.Enumerator enumerator = skill.skills.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, int> current = enumerator.Current;
                arr_skill_id.Add(current.Key);
            }
        }
        this.DoRecvGetSkillSlot(arr_skill_id);
    }

    /// <summary>
    /// The argument is cast to SkillBase, so any other type throws InvalidCastException. The result
    /// compares prof with 0x63.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsDragonTrainSkill(object sbase)
    {
        return (((SkillBase) sbase).prof == 0x63);
    }
}
