/*
 * Runs the gang main panel. When the left toggle group initialises, it decides which tabs to show
 * and selects the page named by SelectPageid. Each show asks the battle, war and boss models for
 * fresh data, then refreshes red-dot flags and the tuteng tab. Hiding clears the storage model.
 * Red dots are added and removed through UILogic using string flag ids.
 */
using System.Collections.Generic;
using System;
using entity;
using mygui2;
using UnityEngine.UI;
using UnityEngine;
using System.Linq;

public class GangPanel : MyPanel2
{
    public const string ZHUDIAN = "zhudian";
    public const string MEMBER = "members";
    public const string SHOP = "shop";
    public const string STORAGE = "storage";
    public const string SKILL = "skill";
    public const string BATTLE = "battle";
    public const string WAR = "war";
    public const string TUTENG = "tuteng";
    public const string BOSS = "boss";

    GangZhudianLogic m_zhudian;
    GangMemberLogic m_members;
    MoneyBarLogic m_moneybar;
    GangShopLogic m_shop;
    GangStorageLogic m_storage;
    GangSkillLogic m_skill;
    GangWarMainLogic m_gang_war;
    GangTutengLogic m_tuteng;
    GangBossLogic m_boss;

    public GangBattleNewMainLogic m_battle;

    /// <summary>
    /// Static, so the chosen page persists across instances and shows. OnInitComp reads it, so it
    /// has to be set before that call to take effect.
    /// </summary>
    public static string SelectPageid = "zhudian";

    protected override void OnInit()
    {
        // The bitwise OR combines the three masks, so the money bar shows coin, gold and diamond
        // together.
        m_moneybar.MoneyMask = MoneyMask.COIN | MoneyMask.GOLD | MoneyMask.DIAMOND;
    }

    protected override void OnInitComp(string id)
    {
        // Only the left toggle group needs tab setup; every other component id returns at once.
        if (id != "left_group")
        {
            return;
        }
        SetActive("members", false);
        SetActive("storage", false);
        SetActive("battle", false);
        bool isfunc = IsFuncOpen(75);
        // The war tab is shown only when function 75 is open and the server time in seconds has
        // reached the battle config's fun_open_time; if either check fails, it is hidden.
        SetActive("war", isfunc && PluginMM.gangbattlenew.model.battle_config.fun_open_time <= TimeUtils.GetServerTimeSec());
        SetFuncOpen("legion_grade_add", 231);
        SetFuncOpen("pri_btn_add", 310);
        // The as-cast yields null if the sender is not a ToggleGroup, and the next line would then
        // throw.
        var toggle_group = _cur_sender as UnityEngine.UI.ToggleGroup;
        toggle_group.SelectItemById(SelectPageid);
    }

    protected override void OnShow()
    {
        // These requests are sent first, but updateview does not wait for their replies; it only
        // reads state the gang model already holds.
        PluginMM.gangbattlenew.model.SendGetInfo();
        PluginMM.gang_war.model.GetWarInfo();
        PluginMM.gangboss.model.SendC2B_GANG_BOSS_MAIN();
        updateview();
    }

    protected override void OnHide()
    {
        PluginMM.gangstorage.model.ClearStorage();
    }

    void updateview()
    {
        if (this.Visible == false)
        {
            return;
        }

        Gang gang = PluginMM.gang.model.GangInfo;
        // A gang id of 0 counts as no gang, so no flag or tab is touched.
        bool nogang = gang.id == 0;

        if (nogang)
        {
            return;
        }

        // Only a gang_job other than 1 manages the tuteng_open dot; for job 1 the flag is left as
        // it was.
        if (PluginMM.gang.model.RoleGangInfo.gang_job != 1)
        {
            // An empty ApplyList removes the dot, and any entry adds it at offset -20,-20.
            bool normal = PluginMM.gang.model.ApplyList.Count <= 0;
            if (normal)
            {
                UILogic.RemoveFlag("tuteng_open");
            }
            else
            {
                UILogic.AddFlag("tuteng_open", FlagType.RedDot, null, false, -20, -20);
            }
        }

        //检测有没有开启
        SetActive("tuteng", PluginMM.func_open.IsFuncOpen(231));
    }

    protected override void OnClick(string id)
    {

    }

    protected override void ModifyFlags(List<FlagInfo> list)
    {
        string flag_id = "pri_flag";
        // A null or empty list removes pri_flag; one or more entries add it.
        if (!(list == null || list.Count <= 0))
        {
            UILogic.AddFlag(flag_id, FlagType.RedDot, null, false, -17, -17);
        }
        else
        {
            UILogic.RemoveFlag(flag_id);
        }
    }

    public static void AddLeftFlags(string btn_id, bool add)
    {
        // For example, btn_id "shop" gives "left_flag_shop"; passing false removes that flag and
        // returns.
        var flag_id = "left_flag_" + btn_id;
        if (add == false)
        {
            UILogic.RemoveFlag(flag_id);
            return;
        }

        UILogic.AddFlag(flag_id, FlagType.RedDot, null, false, -14, -19);
    }

}
