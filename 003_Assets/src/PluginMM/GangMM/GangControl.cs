/*
 * Acts as the gang feature's UI controller: it picks which gang panel to open, sets each panel's
 * inputs before showing it, and asks the model for fresh data. Panels are created on first need,
 * kept in fields, and passed to base.ShowPanel by ref. The role's gang_id chooses between the gang
 * list (no gang) and the main gang panel. GangPanel.SelectPageid (selected tab) and
 * GangStorageLogic.selectprof (storage profession) are static, so every panel that reads them sees
 * the same values. Accept, reject and kick notices waiting in the model are shown when the view is
 * entered, then cleared.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.EventSystems;

public class GangControl : Control
{
    public GangModel model;
    private GangListPanel m_ganglistview;
    private GangSearchPanel m_searchPanel;
    private GangBuildPanel m_buildPanel;
    private GangSetNamePanel m_setnamePanel;
    private GangPanel m_mainGangpanel;
    private GangApplyCheckPanel m_checkapply;
    private GangMenuPanel m_menupanel;
    private GangGetVipPanel m_vippanel;
    private GangInfoPanel m_ganginfopanel;
    private GangChatPanel m_chatpanel;
    private GangStorageLogPanel m_storageLogpanel;
    private GangViewInfoPanel m_viewganginfopanel;
    private GangDonatemoneyPanel m_donateMoneyPanel;
    private GangChangeIconPanel m_changeiconpanel;
    private GangChangeNamePanel m_changnamepanel;
    private GangLogPanel m_logpanel;
    private GangStoragePanel m_storagePanel;
    private GangSkillPanel m_skillpanel;
    private GangShopPanel m_shoppanel;

    /// <summary>
    /// The main panel is created at startup, so isInGangView and ExitGang can test its visibility
    /// before the view was ever entered.
    /// </summary>
    public override void OnAppInit() => this.m_mainGangpanel = new GangPanel();

    /// <summary>
    /// Resets the tab to "gangbtn", the same default that BuildSucess selects after a gang is
    /// created.
    /// </summary>
    public override void OnRestart() => GangPanel.SelectPageid = "gangbtn";

    /// <summary>
    /// Either panel counts: a role without a gang only ever sees the list view, a member sees the
    /// main panel.
    /// </summary>
    public bool isInGangView() => this.m_mainGangpanel != null && ((UIEventHandler) this.m_mainGangpanel).Visible || this.m_ganglistview != null && ((UIEventHandler) this.m_ganglistview).Visible;

    /// <summary>
    /// Opens the gang view on the tab named by pageid; param is read only for "storagepage", where
    /// a nonzero value replaces the role's profession as the storage filter.
    /// </summary>
    public void EnterGangView(string pageid = "", int param = 0)
    {
        // Each waiting notice becomes one tip; a role rejected by two gangs gets two tips, one per
        // name.
        if (this.model.acceptGangName != "")
            BaseMM.notice.ShowTip(Lang.GetString("SuccessAcceptGang", new object[1] { (object) this.model.acceptGangName }), false);
        if (this.model.rejectGangname.Count > 0)
        {
            for (int index = 0; index < this.model.rejectGangname.Count; ++index)
                BaseMM.notice.ShowTip(Lang.GetString("BeRejectFromGang", new object[1] { (object) this.model.rejectGangname[index] }), false);
        }
        if (this.model.kickFlag)
        {
            BaseMM.notice.ShowTip(Lang.GetString("BeKickedFromGang"), false);
            this.model.kickFlag = false;
            PluginMM.gang.model.updateMemberNotify();
        }
        // Everything is cleared after it is shown, so the same notice never appears on a later
        // entry.
        this.model.kickFlag = false;
        this.model.rejectGangname.Clear();
        this.model.acceptGangName = "";
        // A gang_id of zero or less means no gang: the list view opens in normal mode, the cached
        // list is emptied and page 1 is requested.
        if (PluginMM.role.model.role.gang_id <= 0)
        {
            if (this.m_ganglistview == null)
                this.m_ganglistview = new GangListPanel();
            this.m_ganglistview.SearchFlag = false;
            base.ShowPanel<GangListPanel>(ref this.m_ganglistview, true);
            this.model.Ganglist.Clear();
            this.model.SendGetTeamList(1, false, "");
            return;
        }
        // If the field is still null after this call, the null check below creates the panel.
        base.ShowPanel<GangPanel>(ref this.m_mainGangpanel, true);
        if (this.m_mainGangpanel == null)
            this.m_mainGangpanel = new GangPanel();
        // An empty pageid keeps whichever tab was selected last.
        if (pageid != "")
            GangPanel.SelectPageid = pageid;
        // Reset on every entry so that a profession picked for an earlier storage visit does not
        // carry over. Example: EnterGangView("storagepage", 0) filters by the role's own
        // profession, a nonzero param by that value.
        GangStorageLogic.selectprof = PluginMM.role.model.role.prof;
        if (pageid == "storagepage")
        {
            if (param != 0)
                GangStorageLogic.selectprof = param;
            base.ShowPanel<GangStoragePanel>(ref this.m_storagePanel, true);
        }
        else if (pageid == "shoppage")
            base.ShowPanel<GangShopPanel>(ref this.m_shoppanel, true);
        else if (pageid == "skill")
            base.ShowPanel<GangSkillPanel>(ref this.m_skillpanel, true);
        else
            base.ShowPanel<GangPanel>(ref this.m_mainGangpanel, true);
        // Gang info is requested on every entry for a member, whatever page was opened.
        this.model.SendGetGangInfo();
    }

    /// <summary>
    /// curindex is a position in ganglist; both are set before the panel is shown.
    /// </summary>
    public void ShowGangInfo(int curindex, List<Gang> ganglist)
    {
        if (this.m_ganginfopanel == null)
            this.m_ganginfopanel = new GangInfoPanel();
        this.m_ganginfopanel.curindex = curindex;
        this.m_ganginfopanel.Ganglist = ganglist;
        base.ShowPanel<GangInfoPanel>(ref this.m_ganginfopanel, true);
    }

    public void ShowLogpanel(int logtype, string title)
    {
        if (this.m_logpanel == null)
            this.m_logpanel = new GangLogPanel();
        this.m_logpanel.logtype = logtype;
        this.m_logpanel.logtitle = title;
        base.ShowPanel<GangLogPanel>(ref this.m_logpanel, true);
    }

    /// <summary>
    /// This overload opens no panel; it only sends a request for the other gang's info.
    /// </summary>
    public void ShowGangInfo(int gangid) => this.model.SendGetOtherGangInfo(gangid);

    /// <summary>
    /// Swaps the main panel for the list view only when the main panel is visible; the list is
    /// cleared and page 1 requested either way.
    /// </summary>
    public void ExitGang()
    {
        if (this.m_mainGangpanel != null && ((UIEventHandler) this.m_mainGangpanel).Visible)
        {
            base.ShowPanel<GangPanel>(ref this.m_mainGangpanel, false);
            if (this.m_ganglistview == null)
                this.m_ganglistview = new GangListPanel();
            this.m_ganglistview.SearchFlag = false;
            base.ShowPanel<GangListPanel>(ref this.m_ganglistview, true);
        }
        this.model.Ganglist.Clear();
        this.model.SendGetTeamList(1, false, "");
    }

    public void showChangenamePanel()
    {
        if (PluginMM.role.model.role.gang_id == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("GangErrorHasNoGang"), false);
        }
        else
        {
            GangMember gangMemberinfo = PluginMM.gang.model.RoleGangInfo;
            if (gangMemberinfo == null)
            {
                Log.LogError("GangErrorGetGangInfoFailt", new object[0]);
            }
            else if (gangMemberinfo.gang_job != 4)
            {
                BaseMM.notice.ShowTip(Lang.GetString("GangErrorRight"), false);
            }
            else
                base.ShowPanel<GangChangeNamePanel>(ref this.m_changnamepanel, true);
        }
    }

    /// <summary>
    /// Does nothing unless the list view is showing; otherwise it closes the list, build, name and
    /// info panels and opens the main panel on the default tab.
    /// </summary>
    public void BuildSucess()
    {
        if (this.m_ganglistview == null || !((UIEventHandler) this.m_ganglistview).Visible)
            return;
        base.ShowPanel<GangBuildPanel>(ref this.m_buildPanel, false);
        base.ShowPanel<GangListPanel>(ref this.m_ganglistview, false);
        base.ShowPanel<GangSetNamePanel>(ref this.m_setnamePanel, false);
        base.ShowPanel<GangInfoPanel>(ref this.m_ganginfopanel, false);
        if (this.m_mainGangpanel == null)
            this.m_mainGangpanel = new GangPanel();
        GangPanel.SelectPageid = "gangbtn";
        base.ShowPanel<GangPanel>(ref this.m_mainGangpanel, true);
    }

    public void ShowSearchResult()
    {
        if (this.m_ganglistview == null)
            this.m_ganglistview = new GangListPanel();
        // SearchFlag true makes the shared list panel show search results instead of the normal
        // list.
        this.m_ganglistview.SearchFlag = true;
        base.ShowPanel<GangListPanel>(ref this.m_ganglistview, true);
    }

    public void ShowGangListPanel()
    {
        if (this.m_ganglistview == null)
            this.m_ganglistview = new GangListPanel();
        this.m_ganglistview.SearchFlag = false;
        base.ShowPanel<GangListPanel>(ref this.m_ganglistview, true);
    }

    public void BuildGang() => base.ShowPanel<GangBuildPanel>(ref this.m_buildPanel, true);

    public void SetGangName(int gangtype)
    {
        if (this.m_setnamePanel == null)
            this.m_setnamePanel = new GangSetNamePanel();
        this.m_setnamePanel.GangType = gangtype;
        base.ShowPanel<GangSetNamePanel>(ref this.m_setnamePanel, true);
    }

    public void ShowSearchGang()
    {
        base.ShowPanel<GangSearchPanel>(ref this.m_searchPanel, true);
    }

    public void ShowCheckApply() => base.ShowPanel<GangApplyCheckPanel>(ref this.m_checkapply, true);

    public void ShowVipPanel() => base.ShowPanel<GangGetVipPanel>(ref this.m_vippanel, true);

    public void HideVipPanel() => base.ShowPanel<GangGetVipPanel>(ref this.m_vippanel, false);

    public void ShowPopMenu(GangMember myinfo, GangMember targetInfo)
    {
        if (this.m_menupanel == null)
            this.m_menupanel = new GangMenuPanel();
        this.m_menupanel.Mymemberinfo = myinfo;
        this.m_menupanel.TargetMemberinfo = targetInfo;
        base.ShowPanel<GangMenuPanel>(ref this.m_menupanel, true);
    }

    /// <summary>
    /// Confirmation is a text prompt: only input equal to the localized "GangSpaceChar" string
    /// sends the appointment with job 4 and closes the prompt; any other text shows an error tip
    /// and leaves the prompt open.
    /// </summary>
    public void ShowTransferPanel(GangMember memberinfo)
    {
        object[] objArray = new object[1] { memberinfo.nick };
        CommonInputPanel.ShowPanel("", Lang.GetString("GangIsSureTransferRight", objArray), (string text, MyPanel2 panel) =>
        {
            if (text == Lang.GetString("GangSpaceChar"))
            {
                PluginMM.gang.model.SendAppointMember(4, memberinfo.id);
                panel.Hide();
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("GangErrorIput"), false);
            }
        });
    }

    public void ShowChatPanel(bool showflag = true) => base.ShowPanel<GangChatPanel>(ref this.m_chatpanel, showflag);

    public void showLogPanel() => base.ShowPanel<GangStorageLogPanel>(ref this.m_storageLogpanel, true);

    /// <summary>
    /// Returns false when the role has no gang or gcid is the role itself; otherwise true only if
    /// the model holds member info for gcid.
    /// </summary>
    public bool isSameGang(ulong gcid)
    {
        Character role = PluginMM.role.model.role;
        if (role.gang_id == 0)
            return false;
        if (gcid == role.gcid)
            return false;
        return this.model.GetMemberInfo(gcid) != null;
    }

    /// <summary>
    /// Returns a rich-text tag that draws the localized "SameGang" label in red brackets.
    /// </summary>
    public string GetSameGangStr() => "<color='red'>[" + Lang.GetString("SameGang") + "]</color>";

    public void ShowGangInfo(PackGang.GangSimpleData info)
    {
        if (this.m_viewganginfopanel == null)
            this.m_viewganginfopanel = new GangViewInfoPanel();
        this.m_viewganginfopanel.info = info;
        base.ShowPanel<GangViewInfoPanel>(ref this.m_viewganginfopanel, true);
    }

    public void ShowDonateMoney() => base.ShowPanel<GangDonatemoneyPanel>(ref this.m_donateMoneyPanel, true);

    /// <summary>
    /// All three values are set before showing; callback is stored on the panel so the panel can
    /// return the picked icon id.
    /// </summary>
    public void Showchangeicon(int selectid, Action<int> callback, int viptype)
    {
        if (this.m_changeiconpanel == null)
            this.m_changeiconpanel = new GangChangeIconPanel();
        this.m_changeiconpanel.selectid = selectid;
        this.m_changeiconpanel.change_callback = callback;
        this.m_changeiconpanel.viptype = viptype;
        base.ShowPanel<GangChangeIconPanel>(ref this.m_changeiconpanel, true);
    }
}
