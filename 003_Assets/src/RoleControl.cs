/*
 * Opens and hides the role screens: the main role panel with a chosen page and subpage, the wing
 * page, the head detail panel and the head change panel. Panels are created on first need and
 * passed by reference to the inherited ShowPanel, with page choices written to static fields
 * beforehand.
 */
using System.Runtime.CompilerServices;
using entity;

public class RoleControl : Control
{
	public RoleModel model;
	private MainRolePanel _view;
	private RoleHeadChangePanel m_changePanel;
	private RoleHeadDetailPanel _tuichu_panel;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		this._view = new MainRolePanel();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowMainRolePanel(string pageid = "menuBtn_renwu", string subid = "")
	{
		bool flag = false;
		// The subpage is set only for the default page with a non-empty subid; otherwise
		// AvatarLogic.SelectPageId keeps its earlier value.
		if (pageid == "menuBtn_renwu" && subid != "")
		{
			flag = true;
		}
		if (this._view == null)
		{
			this._view = new MainRolePanel();
		}
		MainRolePanel.SelectPageId = pageid;
		if (flag)
		{
			AvatarLogic.SelectPageId = subid;
		}
		base.ShowPanel<MainRolePanel>(ref this._view, true);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowWingPanel(ChItemPackage mixitem)
	{
		if (this._view == null)
		{
			this._view = new MainRolePanel();
		}
		MainRolePanel.SelectPageId = "menuBtn_renwu";
		WingUILogic.MixItem = mixitem;
		AvatarLogic.SelectPageId = "menuBtn_wing";
		// An already open panel is not shown again; its page is reselected and the wing view
		// refreshed instead.
		if (!this._view.IsShow)
		{
			base.ShowPanel<MainRolePanel>(ref this._view, true);
		}
		else
		{
			this._view.SelectPage("menuBtn_renwu");
			this._view.m_avatar.WingLogic.updateview();
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HideRolePanel()
	{
		base.ShowPanel<MainRolePanel>(ref this._view, false);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowHeadDetaillPanel()
	{
		bool flag;
		// Missing lover info, or info for another lover cid, triggers a new request; the panel
		// opens either way.
		if (PluginMM.lovers.model.lovers_info != null)
		{
			flag = (PluginMM.lovers.model.lovers_info.lover_cid == (int)PluginMM.role.model.role.lover_cid);
		}
		else
		{
			flag = false;
		}
		bool flag2 = flag;
		if (!flag2)
		{
			PluginMM.lovers.model.SendGetLoversInfo();
		}
		base.ShowPanel<RoleHeadDetailPanel>(ref this._tuichu_panel, true);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowChangeHead(int headtype)
	{
		if (this.m_changePanel == null)
		{
			this.m_changePanel = new RoleHeadChangePanel();
		}
		// The reused panel instance gets the new head type before each show.
		this.m_changePanel.headtype = headtype;
		base.ShowPanel<RoleHeadChangePanel>(ref this.m_changePanel, true);
	}
}
