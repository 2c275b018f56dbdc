/*
 * Shows another player's role in a tabbed panel and decides which tabs that player's data
 * supports. ShowRole calls SetRole, which stores the role id and passes it to the sub-page logic
 * objects, and only then shows the panel. When the tab group's component initialises, OnInitComp
 * selects the tab named in the static SelectPageId, rebuilds the menu with updatemenu and clears
 * the request. updatemenu reads the other-role model for the stored id and checks function-open
 * level limits to show or hide each tab entry. OnInit subscribes the character page to the model's
 * update event, and OnTerm removes it.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;
using System.Collections.Generic;

public class OtherRolePanel : MPanelSelTab, IMPanelGetGcid
{
    private CharacterInfoUILogic _char_info;

    private OtherPetsLogic _pet_info;

    private qishiUILogic m_qishi;

    private ZuoqiSimpleLogic m_horse;

    private GoddessTempleLogic m_temple;

    private OtherPetSGuardLogic _pet_sguard;

    private TwostarLogic m_twostar;

    private OtherRoleDragonLogic _dragon;

    private OtherRuneLogic _rune_logic;

    private OtherPetShengeLogic _pet_shenge_logic;

    private BianshenLogic m_bianshen;

    private AchieveWallLogic m_achieve;

    /// <summary>
    /// Role id read by every lookup in updatemenu and by OnShow; only SetRole assigns it.
    /// </summary>
    public ulong gcid;

    /// <summary>
    /// One-shot tab request that a caller sets before the panel initialises; OnInitComp uses it
    /// once and then empties it.
    /// </summary>
    public static string SelectPageId = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(403560);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ulong GetGcid()
    {
        return this.gcid;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowRole(ulong param_gcid, string tmp_nick = null, int? tmp_arena_rank = null)
    {
        // The id is set before Show so the same-area check in OnShow uses the new role.
        this.SetRole(param_gcid, tmp_nick, tmp_arena_rank);
        base.Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetRole(ulong param_gcid, string tmp_nick = null, int? tmp_arena_rank = null)
    {
        this.gcid = param_gcid;
        // Only the character page also receives the nick and arena rank, which may be null; the
        // other pages get just the id.
        this._char_info.SetRole(param_gcid, tmp_nick, tmp_arena_rank);
        this.m_qishi.RoleGcid = this.gcid;
        this.m_horse.Rolegcid = this.gcid;
        this.m_temple.RoleGcid = this.gcid;
        this._dragon.SetGcid(this.gcid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInitComp(string id)
    {
        // Only one component id drives tab selection; every other component returns here.
        if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(459648))
        {
            return;
        }
        // An emptied or null request falls back to the same default tab id that the field starts
        // with.
        if (string.IsNullOrEmpty(OtherRolePanel.SelectPageId))
        {
            OtherRolePanel.SelectPageId = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(403560);
        }
        (this._cur_sender as ToggleGroup).SelectItemById(OtherRolePanel.SelectPageId);
        this.updatemenu();
        // Clearing the request means a later init opens the default tab unless a caller sets a tab
        // again.
        OtherRolePanel.SelectPageId = "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updatemenu()
    {
        int horseLevelLimit = PluginMM.func_open.GetLevelLimit(5);
        Character character = PluginMM.other_role.model.GetCharacter(this.gcid, false);
        // With no character cached yet the method returns, and no tab entry changes its active
        // state.
        if (character == null)
        {
            return;
        }

        ChHorse horse = PluginMM.other_role.model.GetHorse(this.gcid);
        // The horse tab needs a horse with a nonzero id and a level at or above the limit; for
        // example, with a limit of 30, a level-29 role hides it even if it owns a horse.
        if (horse != null && horse.id != 0 && character.level >= horseLevelLimit)
        {
            base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514018), false, true).SetActive(true);
        }
        else
        {
            base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514018), false, true).SetActive(false);
        }

        List<qishiInfo> qishiList = PluginMM.other_role.model.GetQishi(this.gcid);
        if (qishiList != null && qishiList.Count != 0)
        {
            base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514066), false, true).SetActive(true);
        }
        else
        {
            base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514066), false, true).SetActive(false);
        }

        List<ChTempInfo> tempList = PluginMM.other_role.model.GetRoleTempList(this.gcid);
        // The temple tab shows if any entry has a nonzero placeid; a null list or all-zero entries
        // hide it.
        bool hasTemple = false;
        if (tempList != null)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i].placeid != 0)
                {
                    hasTemple = true;
                    break;
                }
            }
        }
        base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514114), false, true).SetActive(hasTemple);

        GameObject zhenfaObj = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514160), false, true);
        Dictionary<int, PackSpirit.Zhenfa> zhenfas = PluginMM.other_role.model.GetOtherZhenfas(this.gcid);
        // A null dictionary hides the formation tab, but an empty one still passes to the level
        // check.
        if (zhenfas == null)
        {
            zhenfaObj.SetActive(false);
        }
        else
        {
            int zhenfaLevelLimit = PluginMM.func_open.GetLevelLimit(132);
            zhenfaObj.SetActive(character.level >= zhenfaLevelLimit);
        }

        // This state comes from the twostar model rather than the other-role model.
        bool haveTwostar = PluginMM.twostar.model.haveDressTwostar(this.gcid);
        GameObject twostarObj = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514216), false, true);
        twostarObj.SetActive(haveTwostar);

        List<ChDragon> dragons = PluginMM.other_role.model.GetDragons(this.gcid);
        GameObject dragonObj = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514268), false, true);
        dragonObj.SetActive(dragons != null && dragons.Count > 0);

        Dictionary<int, Dictionary<int, RuneItem>> runes = PluginMM.other_role.model.GetRuneItemBars(this.gcid, false);
        GameObject runeObj = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514318), false, true);
        runeObj.SetActive(runes != null && runes.Count > 0);

        List<ChPet> shengePets = PluginMM.other_role.model.GetHasShengeChPets(this.gcid, true);
        GameObject shengeObj = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514364), false, true);
        shengeObj.SetActive(shengePets != null && shengePets.Count > 0);

        PackAchieveStamp.one_achieve_view achieve = PluginMM.other_role.model.GetAchieve(this.gcid);
        // Unlike the lookups above, this lookup and the bianshen one are null-checked before use.
        GameObject achieveObj = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512694), false, false);
        if (achieveObj != null)
        {
            achieveObj.SetActive(achieve != null);
        }

        int bianshenLevelLimit = PluginMM.func_open.GetLevelLimit(198);
        GameObject bianshenObj = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512800), false, false);
        // Below the level limit the tab is hidden without querying the model.
        if (character.level >= bianshenLevelLimit)
        {
            Bianshen_info bianshen = PluginMM.other_role.model.GetBianshen(this.gcid);
            if (bianshenObj != null)
            {
                bianshenObj.SetActive(bianshen != null);
            }
        }
        else if (bianshenObj != null)
        {
            bianshenObj.SetActive(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        PluginMM.qishi.model.GetPetTroopAssistConf();
        // the view request's answer comes after the panel shows: the character page redraws on it
        PluginMM.other_role.model.OtherRoleUpdateEvent += this._char_info.OnUpdateInfo;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        // The handler removed here is the same one OnInit added, so the model stops calling into
        // this panel after it terminates.
        PluginMM.other_role.model.OtherRoleUpdateEvent -= this._char_info.OnUpdateInfo;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // This child is shown only when the main role shares an area with the shown role.
        bool active = PluginMM.mainRole.IsSameArea(this.gcid);
        base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(514414), active);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OtherRoleUpdateEvent()
    {
        // A hidden panel skips the refresh entirely.
        if (!base.Visible)
        {
            return;
        }
        this._char_info.OnUpdateInfo();
        this.m_horse.updateview();
        this.m_qishi.updateView();
        this._pet_info.updateView();
        this._pet_sguard.updateView();
        this.m_twostar.updateveiw();
        this._dragon.UpdateUI();
        this._rune_logic.updateView();
        // The menu is rebuilt after the sub-pages, so tab visibility reflects the same updated
        // model data.
        this.updatemenu();
    }
}
