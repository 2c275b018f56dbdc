/*
 * Drives a tabbed skill panel. Init finds the section containers and subscribes to skill-model
 * events. Each show, tab change or model event then redraws only the section named by
 * m_skillSelect, which OnInitComp and OnChange set and updateview reads. Each section builds its
 * rows from model data and attaches the data object to the UI element with SetData. OnClick and
 * OnChange read that object back with GetData to send requests, expand master pages or open the
 * goddess slot panel. Subscriptions added in OnInit are removed in OnTerm, so the two lists must
 * stay paired.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using PackGoddess;
using entity;

/// <summary>
/// The handlers treat _cur_sender as the element whose id was passed in, and they read attached
/// data from it.
/// </summary>
public class SkillinfoUILogic : mygui2.UILogic
{
    /// <summary>
    /// Holds the name of the selected tab item. updateview compares it with "BaseSkill",
    /// "SuperSkill", "Shenbing", "MasterSkill" and "GoddessSkill"; any other value leaves every
    /// section hidden.
    /// </summary>
    private string m_skillSelect;

    private UnityEngine.UI.List m_baseSkillList;
    private UnityEngine.UI.List m_highSkillList;
    /// <summary>
    /// Assigned only when the Shengbing container was found, so it stays null otherwise.
    /// </summary>
    private UnityEngine.UI.List m_shengbingList;
    private GameObject m_skillhighGo;
    private GameObject m_skillbaseGo;
    /// <summary>
    /// Looked up with the last FindChild argument false and null-checked everywhere, like
    /// m_masterGo and m_goddessGo, so it can be null.
    /// </summary>
    private GameObject m_skillshengbingGo;
    private GameObject m_masterGo;
    private GameObject m_goddessGo;
    /// <summary>
    /// 1-based position of the selected goddess slot, matching child "Skill{pos}". A value of 0
    /// means no slot is selected, which is also the starting value.
    /// </summary>
    private int m_selectGodposindex;
    /// <summary>
    /// Number of non-empty goddess slots counted by the last updateGoddessSkill.
    /// updateGoddessSkillInfo uses it to choose the level text.
    /// </summary>
    private int m_openskillnum;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void udpateMasterSkill()
    {
        // Wraps updateMasterKill in a parameterless method so it matches OnMasterUpdate. OnInit
        // and OnTerm add and remove the same method, so removal works.
        updateMasterKill(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        // The section containers below are all looked up under this LeftList object.
        GameObject t = base.FindChild("LeftList", false, true);
        t.SetActive(true);

        m_skillhighGo = mygui_ext.FindChild(t, "Shenghuo", false, true);
        m_skillbaseGo = mygui_ext.FindChild(t, "SkillBase", false, true);
        m_skillshengbingGo = mygui_ext.FindChild(t, "Shengbing", false, false);
        m_masterGo = base.FindChild("Master", false, false);
        m_goddessGo = base.FindChild("Goddess", false, false);
        m_highSkillList = mygui_ext.FindChild(m_skillhighGo, "List", false, true).GetComponent<UnityEngine.UI.List>();
        m_baseSkillList = mygui_ext.FindChild(m_skillbaseGo, "List", false, true).GetComponent<UnityEngine.UI.List>();
        if (m_skillshengbingGo != null)
        {
            m_shengbingList = mygui_ext.FindChild(m_skillshengbingGo, "List", false, true).GetComponent<UnityEngine.UI.List>();
        }
        // Each subscription here has a matching removal in OnTerm. Events that arrive while the
        // panel is hidden do nothing because updateview returns when not Visible.
        PluginMM.skill.model.OnMasterUpdate += udpateMasterSkill;
        PluginMM.skill.model.SlotListChangeEvent += updateview;
        PluginMM.skill.model.OnSkillUpgrade += updateview;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        PluginMM.skill.model.OnMasterUpdate -= udpateMasterSkill;
        PluginMM.skill.model.SlotListChangeEvent -= updateview;
        PluginMM.skill.model.OnSkillUpgrade -= updateview;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInitComp(string id)
    {
        // Only the "skilltab" component needs setup; every other id is ignored.
        if (id != "skilltab")
        {
            return;
        }

        // The super-skill tab is the default when the role owns any super skill; otherwise the
        // base-skill tab is. m_skillSelect is set to match, so the first OnShow draws the same
        // section.
        if (PluginMM.skill.model.role_superSkill.Count > 0)
        {
            (_cur_sender as ToggleGroup).SelectItemById("SuperSkill");
            m_skillSelect = "SuperSkill";
        }
        else
        {
            (_cur_sender as ToggleGroup).SelectItemById("BaseSkill");
            m_skillSelect = "BaseSkill";
        }

        // SetFuncOpen gates each tab on a function-open id. ShengBing uses its own module check
        // instead.
        SetFuncOpen("SuperSkillTab", 4);
        SetFuncOpen("GoddessTab", 3);
        SetActive("ShengBing", PluginMM.shenbing.IsOpen());
        SetFuncOpen("MasterTab", 185);

        // Constellation is shown only when function 318 is open and at least one chosen goddess
        // skill id is positive. For example, [0,7,0] shows it, while [0,0,0] or an empty list
        // hides it. A null skill list logs an error and keeps it hidden.
        bool open = PluginMM.func_open.IsFuncOpen(318);
        bool bx = false;
        if (open)
        {
            goddess_skill skilllist = PluginMM.goddess.model.skilllist;
            if (skilllist == null)
            {
                Log.LogError("goddess skilllist is null");
            }
            else
            {
                for (int i = 0; i < skilllist.choosed_skills.Count; i++)
                {
                    if (skilllist.choosed_skills[i] > 0)
                    {
                        bx = true;
                    }
                }
            }
        }
        SetActive("Constellation", open && bx);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        updateview();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateview()
    {
        if (!Visible)
        {
            return;
        }

        // The red dot on the master tab mirrors master_redflag. The -14/-19 values offset the dot
        // and are applied only when a MasterTab child exists.
        GameObject masterTab = base.FindChild("MasterTab", false, false);
        if (masterTab != null)
        {
            Log.LogInfo("master redflag {0}", PluginMM.skill.model.master_redflag);
            if (!PluginMM.skill.model.master_redflag)
            {
                RemoveFlag("CopyWaitTag");
            }
            else
            {
                AddFlag("CopyWaitTag", mygui2.FlagType.RedDot, null, false, -14.0f, -19.0f);
            }
        }

        // Every section is hidden first, so switching tabs never leaves two sections visible. Only
        // the branch below that matches m_skillSelect turns its own section back on.
        m_skillbaseGo.SetActive(false);
        m_skillhighGo.SetActive(false);
        if (m_skillshengbingGo != null)
        {
            m_skillshengbingGo.SetActive(false);
        }
        if (m_masterGo != null)
        {
            m_masterGo.SetActive(false);
        }
        if (m_goddessGo != null)
        {
            m_goddessGo.SetActive(false);
        }

        if (m_skillSelect == "BaseSkill")
        {
            m_skillbaseGo.SetActive(true);
            updateBaseSkill();
        }
        else if (m_skillSelect == "SuperSkill")
        {
            m_skillhighGo.SetActive(true);
            updateSuperSkill();
        }
        else if (m_skillSelect == "Shenbing")
        {
            if (m_skillshengbingGo != null)
            {
                m_skillshengbingGo.SetActive(true);
            }
            udpateShengbing();
        }
        else if (m_skillSelect == "MasterSkill")
        {
            if (m_masterGo != null)
            {
                m_masterGo.SetActive(true);
            }
            updateMasterKill(false);
        }
        else if (m_skillSelect == "GoddessSkill")
        {
            if (m_goddessGo != null)
            {
                m_goddessGo.SetActive(true);
            }
            updateGoddessSkill();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateGoddessSkill()
    {
        if (!Visible)
        {
            return;
        }
        // Also guarded here because updateview is not the only route to this method for callers.
        if (m_skillSelect != "GoddessSkill")
        {
            return;
        }

        GameObject content = mygui_ext.FindChild(m_goddessGo, "Content", false, true);
        goddess_skill skilllist = PluginMM.goddess.model.skilllist;
        // The count is reset before the slot loop, so it reflects only the current choosed_skills.
        m_openskillnum = 0;
        GoddessSkillInfo selectInfo = null;
        // Slot i maps to child "Skill{i+1}". A skill id of 0 marks an empty slot: its toggle is
        // made non-interactable, the level text is cleared and the "godNot" image is shown.
        for (int i = 0; i < skilllist.choosed_skills.Count; i++)
        {
            GameObject go = mygui_ext.FindChild(content, "Skill" + (i + 1), false, true);
            int skillid = skilllist.choosed_skills[i];
            GameObject level = mygui_ext.FindChild(go, "level", false, true);
            GameObject godHas = mygui_ext.FindChild(go, "godHave", false, true);
            GameObject godNotHas = mygui_ext.FindChild(go, "godNot", false, true);
            Toggle toggle = go.GetComponent<Toggle>();
            GoddessSkillInfo iinfo = null;

            if (skillid != 0)
            {
                m_openskillnum++;
                iinfo = new GoddessSkillInfo();
                iinfo.skillid = skillid;
                // skill_levels is indexed by skill id, not by slot position.
                int lv = (int)skilllist.skill_levels[skillid];
                iinfo.level = lv;
                iinfo.baseinfo = DB.SkillBaseMap[iinfo.skillid];
                iinfo.pos = i + 1;

                mygui_ext.SetData(go, iinfo);
                toggle.interactable = true;
                mygui_ext.SetText(level, "Lv." + lv);
                godNotHas.SetActive(false);
                godHas.SetActive(true);
                mygui_ext.SetData(go, iinfo);
                mygui_ext.SetSprite(godHas, "UI/Skill/" + iinfo.baseinfo.picture);
            }
            else
            {
                godHas.SetActive(false);
                godNotHas.SetActive(true);
                mygui_ext.SetText(level, "");
                toggle.interactable = false;
            }

            // Re-applies the selection so exactly one matching toggle is on. For example,
            // m_selectGodposindex 2 turns Skill2 on and the rest off. If the selected slot is
            // empty, selectInfo stays null and the info panel is hidden.
            if (i + 1 != m_selectGodposindex)
            {
                toggle.isOn = false;
            }
            else
            {
                selectInfo = iinfo;
                toggle.isOn = true;
            }
        }
        updateGoddessSkillInfo(selectInfo);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateGoddessSkillInfo(GoddessSkillInfo info)
    {
        GameObject m = mygui_ext.FindChild(m_goddessGo, "SkillInfo", false, true);
        // A null info hides the detail panel and stops before any lookups that need the info.
        m.SetActive(info != null);
        if (info == null)
        {
            return;
        }

        // The level text depends on how many slots are filled. One slot gives two parts built with
        // 60 and 30, two slots use 30 and 20, and any other count uses a single part with 20.
        if (m_openskillnum == 1)
        {
            mygui_ext.SetText(mygui_ext.FindChild(m, "Level", false, true), Lang.GetString("linggangjineng_{0}", 60) + Lang.GetString("linggangjineng_{0}x", 30));
        }
        else if (m_openskillnum == 2)
        {
            mygui_ext.SetText(mygui_ext.FindChild(m, "Level", false, true), Lang.GetString("linggangjineng_{0}", 30) + Lang.GetString("linggangjineng_{0}x", 20));
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(m, "Level", false, true), Lang.GetString("linggangjineng_{0}", 20));
        }

        mygui_ext.SetText(mygui_ext.FindChild(m, "Title", false, true), info.baseinfo.title);
        // The description comes from the detail table, indexed first by skill id and then by
        // level.
        mygui_ext.SetText(mygui_ext.FindChild(m, "Desc", false, true), SkillUtils.GetSkillDesc(DB.SkillDetailDict[info.skillid][info.level]));
        // The info is attached to the panel so OnClick "godinfoPanel" can read its pos.
        mygui_ext.SetData(mygui_ext.FindChild(m, "godinfoPanel", false, true), info);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void update_masterskill_item(GameObject item, PackMasterSkill.master_skill_detail skillinfo, MasterSkill skillbase)
    {
        mygui_ext.SetSprite(mygui_ext.FindChild(item, "Icon", false, true), "UI/Skill/" + skillbase.skill_pic);
        GameObject statusgo = mygui_ext.FindChild(item, "Status", false, true);
        mygui_ext.SetText(mygui_ext.FindChild(statusgo, "Title", false, true), skillbase.skill_name + "·6Ô¼¶" + skillinfo.level);
        // b is the effect at the current level and a is the effect at the next level; both feed
        // the detail string.
        string b = SkillUtils.GetGodEffectString(skillbase, skillinfo.level);
        string a = SkillUtils.GetGodEffectString(skillbase, skillinfo.level + 1);
        mygui_ext.SetText(mygui_ext.FindChild(statusgo, "Detail", false, true), Lang.GetString("masterskill_detail_info", b, a));
        GameObject upgradeGo = mygui_ext.FindChild(item, "update_masterskill", false, true);
        // The skill base is attached to the upgrade button so OnClick "update_masterskill" can
        // send its skill_id.
        mygui_ext.SetData(upgradeGo, skillbase);
        // The upgrade cost grows linearly: base plus per-level cost times the current level. For
        // example, a base of 100, a per-level cost of 50 and level 3 give 250.
        int exp = skillbase.skill_lvup_base + skillbase.skill_lvup_exp * skillinfo.level;
        mygui_ext.SetText(mygui_ext.FindChild(upgradeGo, "UpNeed", false, true), "Exp:" + exp);
        // The MaxLevel marker and the upgrade button are complementary: at level >= skill_level
        // the marker shows and the button hides, and below it the reverse holds.
        mygui_ext.FindChild(item, "MaxLevel", false, true).SetActive(skillinfo.level >= skillbase.skill_level);

        upgradeGo.SetActive(skillinfo.level < skillbase.skill_level);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateMasterKill(bool updateflag)
    {
        if (m_masterGo == null)
        {
            return;
        }
        UnityEngine.UI.List maaterlist = mygui_ext.FindChild(m_masterGo, "MasterList", false, true).GetComponent<UnityEngine.UI.List>();
        // The list is cleared before the null check, so a missing master_skill_list leaves it
        // empty and the title unchanged.
        maaterlist.RemoveAllItems(false);
        SkillModel masterModel = PluginMM.skill.model;
        if (masterModel.master_skill_list == null)
        {
            return;
        }
        List<masterskill_page> list = masterModel.GetMasterSkillList();
        int totalskill_level = 0;
        // Each page becomes one group, but only expanded pages (is_on) get skill rows. Levels from
        // all pages are summed anyway. For example, an open page at levels 2 and 3 plus a closed
        // page at level 4 gives a total of 9.
        for (int i = 0; i < list.Count; i++)
        {
            masterskill_page page = list[i];
            GameObject groupobj = maaterlist.AddItem();
            mygui_ext.SetText(mygui_ext.FindChild(groupobj, "GroupName", false, true), page.page_name);
            mygui_ext.SetData(groupobj, page);
            UnityEngine.UI.List skilllist = mygui_ext.FindChild(groupobj, "List", false, true).GetComponent<UnityEngine.UI.List>();
            skilllist.RemoveAllItems(false);
            GameObject checkGo = mygui_ext.FindChild(groupobj, "checkedmaster", false, true);
            checkGo.GetComponent<UnityEngine.UI.Toggle>().isOn = page.is_on;
            if (page.is_on)
            {
                for (int m = 0; m < page.skilllist.Count; m++)
                {
                    PackMasterSkill.master_skill_detail skillinfo = page.skilllist[m].skillinfo;
                    GameObject skillObj = skilllist.AddItem();
                    update_masterskill_item(skillObj, skillinfo, page.skilllist[m].skillbase);
                    totalskill_level += skillinfo.level;
                }
            }
            else
            {
                for (int m = 0; m < page.skilllist.Count; m++)
                {
                    PackMasterSkill.master_skill_detail skillinfo = page.skilllist[m].skillinfo;
                    totalskill_level += skillinfo.level;
                }
            }
            // The page is attached to the checkbox so OnChange "checkedmaster" can flip its is_on.
            mygui_ext.SetData(checkGo, page);
        }
        // The title shows the summed master skill level together with the role's exp.
        mygui_ext.SetText(mygui_ext.FindChild(m_masterGo, "Title", false, true), Lang.GetString("master_skill_tips", totalskill_level, PluginMM.role.model.role.exp));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool isSuperSkillInSlot(int skillid)
    {
        // A linear search of the equipped super slots by id; it returns false when there are no
        // slots.
        int count = PluginMM.skill.model.slot_super.Count;
        for (int i = 0; i < count; i++)
        {
            if (PluginMM.skill.model.slot_super[i].id == skillid)
            {
                return true;
            }
        }
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateBaseSkillItemFun(GameObject item, SkillBase skillinfo)
    {
        // The skill is attached to the row so OnClick "Shangzhen..." buttons can read its id.
        mygui_ext.SetData(item, skillinfo);
        Image icon = mygui_ext.FindChild<Image>(item, "icon", false, true);
        mygui_ext.SetSprite(icon, "UI/Skill/" + skillinfo.picture);
        Text name = mygui_ext.FindChild<Text>(item, "skillName", false, true);
        mygui_ext.SetText(name, skillinfo.title);
        Text desc = mygui_ext.FindChild<Text>(item, "effect", false, true);
        // The model's current level is the second key into SkillDetailDict, so each row describes
        // the skill at the level it has now.
        int level = PluginMM.skill.model.GetSkillLevel(skillinfo.id);
        mygui_ext.SetText(desc, SkillUtils.GetSkillDesc(DB.SkillDetailDict[skillinfo.id][level]));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateSuperSkillItemFun(GameObject item, SkillBase skillinfo)
    {
        // Reuses the base-row filling, then turns the toggle on only if the skill sits in a super
        // slot.
        updateBaseSkillItemFun(item, skillinfo);
        mygui_ext.SetData(item, skillinfo);
        item.GetComponent<UnityEngine.UI.Toggle>().isOn = isSuperSkillInSlot(skillinfo.id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateBaseSkill()
    {
        // Cleared first; UpdateItems then calls the row callback for each skill in role_baseSkill.
        m_baseSkillList.RemoveAllItems(false);
        m_baseSkillList.UpdateItems(PluginMM.skill.model.role_baseSkill, updateBaseSkillItemFun, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void udpateShengbing()
    {
        // Cleared first, so the list stays empty when the skill level is 0 or lower or no skill
        // base matches.
        m_shengbingList.RemoveAllItems(false);
        Character character = PluginMM.role.model.role;
        int skill_level = PluginMM.other_role.model.GetShenbingSkillLevel(0UL);
        if (skill_level <= 0)
        {
            return;
        }
        // The holy-weapon skill is looked up by level and the role's profession; a null result
        // leaves the list empty.
        ShenbingSkillBase skillinfo = FightUtils.GetShenbingSkillBase(skill_level, character.prof);
        if (skillinfo == null)
        {
            return;
        }
        GameObject item = m_shengbingList.AddItem();
        Image icon = mygui_ext.FindChild<Image>(item, "icon", false, true);
        mygui_ext.SetSprite(icon, "UI/Skill/" + skillinfo.picture);
        Text title = mygui_ext.FindChild<Text>(item, "skillName", false, true);
        mygui_ext.SetText(title, skillinfo.title + "£º" + skill_level);
        Text desc = mygui_ext.FindChild<Text>(item, "effect", false, true);
        mygui_ext.SetText(desc, skillinfo.intro);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateSuperSkill()
    {
        Log.LogInfo("superskill count__{0}", PluginMM.skill.model.role_superSkill.Count);
        // Rebuilt the same way as the base list, but with updateSuperSkillItemFun, which also
        // marks equipped skills.
        m_highSkillList.RemoveAllItems(false);
        m_highSkillList.UpdateItems(PluginMM.skill.model.role_superSkill, updateSuperSkillItemFun, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        SkillBase skillinfo;
        GoddessSkillInfo ginfo;
        MasterSkill mskill;
        // Prefix checks run before the exact-id checks, so any id starting with "Skill" goes to
        // the goddess branch.
        if (id.StartsWith("Shangzhen"))
        {
            skillinfo = mygui_ext.GetData(_cur_sender) as SkillBase;
            // Requests the skill change using the skill id attached to the sender by
            // updateBaseSkillItemFun.
            PluginMM.skill.model.SendchangeSkill(skillinfo.id, 5);
            return;
        }
        if (id.StartsWith("Skill"))
        {
            // Empty goddess slots carry no data and are ignored; a filled slot is only logged.
            ginfo = mygui_ext.GetData(_cur_sender) as GoddessSkillInfo;
            if (ginfo == null)
            {
                return;
            }
            Log.LogInfo("godSkill_click_upgrade__{0}--{1}", ginfo.baseinfo.id, ginfo.level);
            return;
        }
        if (id == "update_masterskill")
        {
            mskill = mygui_ext.GetData(_cur_sender) as MasterSkill;
            PluginMM.skill.model.SendMasterLevelUp(mskill.skill_id);
            return;
        }
        if (id == "godinfoPanel")
        {
            ginfo = mygui_ext.GetData(_cur_sender) as GoddessSkillInfo;
            // Opens the slot-selection panel for the 1-based slot position stored by
            // updateGoddessSkill.
            PluginMM.skill.ShowGodSkillSelectPanel(ginfo.pos);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {
        Log.LogInfo("goddess click   {0}", id);

        if (id == "skilltab")
        {
            // The selected toggle's object name becomes m_skillSelect, so toggle names must match
            // the strings updateview compares.
            m_skillSelect = _cur_sender.GetComponent<ToggleGroup>().GetFirstSelected().gameObject.name;
            updateview();
            return;
        }

        if (id == "checkedmaster")
        {
            // Rebuilds only this page's sibling "List" and does not recompute the title total.
            UnityEngine.UI.List masterlist = _cur_sender.transform.parent.Find("List").GetComponent<UnityEngine.UI.List>();
            masterlist.RemoveAllItems(false);
            bool istrue = _cur_sender.GetComponent<UnityEngine.UI.Toggle>().isOn;
            masterskill_page page = mygui_ext.GetData(_cur_sender) as masterskill_page;
            // is_on is stored on the page so the next full updateMasterKill keeps the expanded
            // state.
            page.is_on = istrue;
            if (!istrue)
            {
                return;
            }
            for (int level = 0; level < page.skilllist.Count; level++)
            {
                GameObject gob = masterlist.AddItem();
                update_masterskill_item(gob, page.skilllist[level].skillinfo, page.skilllist[level].skillbase);
            }
            return;
        }

        if (id == "godskilltab")
        {
            GoddessSkillInfo iinfo = mygui_ext.GetData(_cur_sender.GetComponent<ToggleGroup>().GetSelectedItem().gameObject) as GoddessSkillInfo;
            // An empty slot has no data, so the selection falls back to 0 and the info panel is
            // hidden.
            m_selectGodposindex = iinfo != null ? iinfo.pos : 0;
            updateGoddessSkillInfo(iinfo);
        }
    }
}
