using entity;
using mygui2;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class MainRolePanel : MyPanel2
{
    private CharacterInfoUILogic _characterInfoUI;

    private SkillinfoUILogic m_skillInfoUI;

    private MoneyBarLogic _moneybar;

    private RoleAppearPanel _wardrobe_logic;

    private MojiePanel m_mojie;

    /// <summary>
    /// Read once when the page toggle group initializes to choose the starting page. Being public
    /// and static, it can be set from outside before that happens.
    /// </summary>
    public static string SelectPageId = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(403560);

    private AchieveLogic m_achieve;

    private BianshenLogic m_bianshen;

    private ToggleGroup m_pageToggle;

    public AvatarLogic m_avatar;
    private TujianLogic m_tujian;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnavatarUpdate()
    {
        if (base.Visible)
        {
            base.SetActive("RoleAvatorToggle", AvatarLogic.isAvatorShow());
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnEquipBarItemUpdate(ChItemBar item)
    {
        // Skipped while hidden; OnShow calls OnavatarUpdate again, so changes made while hidden
        // still show up.
        if (base.Visible)
        {
            OnavatarUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInitComp(string id)
    {
        // OnInitComp runs for each component id, and only the page toggle group is handled here;
        // any other id returns at once.
        if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(459648))
        {
            return;
        }
        (this._cur_sender as ToggleGroup).SelectItemById(MainRolePanel.SelectPageId);
        this.SetFuncOpen(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512408), 1);
        this.SetFuncOpen(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512456), 3);
        this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512504), false);
        this.SetFuncOpen(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512550), 72);
        this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512598), false);
        this.SetFuncOpen(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512646), 114);
        this.SetFuncOpen(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512694), 191);
        bool flag = PluginMM.mojie.model.GetRingEquipId() != 0;
        if (!flag)
        {
            this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512646), false);
        }
        this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512746), false);
        base.SetActive("RoleAvatorToggle", AvatarLogic.isAvatorShow());
        this.SetFuncOpen(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512800), 198);
        this.SetFuncOpen(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512854), 322);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SelectPage(string pageid)
    {
        this.m_pageToggle.SelectItemById(pageid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        // The flags are OR-ed, so the money bar shows gold, bound gold and silver together.
        this._moneybar.MoneyMask = (MoneyMask.Gold | MoneyMask.BindGold | MoneyMask.Silver);
        // SelectPage uses this cached reference, so it must not be called before OnInit has run.
        this.m_pageToggle = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(470426), false, true).GetComponent<ToggleGroup>();
        base.FindChild<ToggleGroup>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(459648), false, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        this.OnavatarUpdate();
        PluginMM.mainRole.model.AskYiChuInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        if (this._characterInfoUI != null)
        {
            this._characterInfoUI.ClearInfo();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ModifyFlags(List<FlagInfo> list)
    {
        string menuItemGUID = mainui.RightMenu.GetMenuItemGUID(mainui.RightMenuType.RenWu);
        // A null or empty list removes the red dot; one or more entries adds it at offset (-17,
        // -17).
        if (list != null && list.Count > 0)
        {
            UILogic.AddFlag(menuItemGUID, FlagType.RedDot, null, false, -17f, -17f);
            return;
        }
        UILogic.RemoveFlag(menuItemGUID);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddLeftFlags(string btn_id, bool add)
    {
        // The button id is appended to a fixed prefix, so each left button gets its own flag key.
        // Adding and removing with the same btn_id target the same dot.
        string flagGuidStr = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512904) + btn_id;
        if (add)
        {
            UILogic.AddFlag(flagGuidStr, FlagType.RedDot, null, false, -14f, -19f);
            return;
        }
        UILogic.RemoveFlag(flagGuidStr);
    }
}
