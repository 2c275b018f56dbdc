/*
 * Wedding controller: it registers with the team system under game id 110 and decides, from flags
 * on the shared WeddingModel, whether to offer the player their own wedding or an invited one. An
 * order counts only while its end_time is later than the server time. Panels are created lazily,
 * kept in fields and reused. Each is given its order or id before ShowPanel runs. Entering a
 * wedding always goes through model.SendEnterReq.
 */
using System;
using UnityEngine;
using entity;
public class WeddingControl : Control,ITeamGameInterface 
{
	public override void OnAppInit ()
	{
		// Registers this object as the ITeamGameInterface handler for game id 110.
		PluginMM.team.RegisterGame(110,this);
	}
	public void checkWeddingEnter()
	{
		bool timeup;
		int servertime = TimeUtils.GetServerTimeSec();
		// A pending start of the player's own wedding takes priority; the invite flag is only
		// looked at when no start is pending. Each flag is cleared once read, so its prompt
		// appears at most once per setting.
		if(!model.wedding_start_flag)
		{
			if(model.other_invite_flag)
			{
				model.other_invite_flag = false;
				// A missing order counts as expired. With end_time 1000 and server time 1000,
				// timeup is true and nothing is shown.
				if(model.invite_orderinfo == null){
					timeup = true;
				}else{
					timeup = model.invite_orderinfo.end_time <= servertime;
				}
				if(!timeup)
				{
					showJoinpanel(model.invite_orderinfo);
				}
			}
		}
		else
		{
			model.wedding_start_flag = false;
			if(model.my_orderinfo == null)
			{
				timeup = true;
			}else{
				timeup = model.my_orderinfo.end_time <= servertime;
			}
			if(!timeup)
			{
				// Both callbacks send the enter request, so closing the dialog also enters the
				// wedding.
				CommonMessagePanel.ShowOkNoClose(Lang.GetString("#api-wedding-checkEnter-title"),
                                      Lang.GetString("#api-wedding-checkEnter-context"),
                                       () => { model.SendEnterReq(model.my_orderinfo.weding_id);}, 
                                       () => { model.SendEnterReq(model.my_orderinfo.weding_id);}, "", 5);
			}
		}
	}
	public WeddingModel model;
	public WeddingOrderPanel m_orderpanel;
	public WeddingmainPanel m_mainapanel;
	public WeddinginvitePanel m_invitepanel;
	public WeddingJoinPanel m_joinpanel; 
	public WeddingJoinReqPanel m_joinreqpanel;
	public WeddingapplycheckPanel m_checkpanel;
	public void ShowRewardPreview(ActiveSubBase abase)
	{
		CommonHelpPanel.ShowHelp(Lang.GetString("#teamwedding-check-reward"),TextAnchor.UpperLeft);
	}
	
	public bool CheckEnterGame(int members_count, ActiveSubBase abase, Action fn_entry)
	{
		bool enter=false;
		bool canEnter=false;
		// Only a team of exactly two passes; three members returns false with no dialog.
		if(members_count == 2)
		{
			canEnter=true;
		}
		if(canEnter)
		{
			CommonMessagePanel.ShowYesNo("",Lang.GetString("#api-wedding-checkEnter-no2"), fn_entry, null, "", 0);
			// True is returned once the dialog is shown, before the player answers; fn_entry runs
			// only on Yes.
			enter=true;
		}
		else
		{
			enter=false;
		}
		return enter;
	}
	
	public string GetDynRewardDesc(ActiveSubBase abase)
	{
		return Lang.GetString("#wedding_reward_dyn",PluginMM.role.model.role.honour);
	}
	public void showOrderpanel(WeddingOrder info)
	{

		// Info is assigned before ShowPanel so the reused panel shows the current order.
		if(m_orderpanel == null)
		{	
			m_orderpanel = new WeddingOrderPanel();
		}
		
		m_orderpanel.weddinginfo = info;
		ShowPanel(ref m_orderpanel);
	}
	public void hideOrderPanel()
	{
		ShowPanel<WeddingOrderPanel>(ref m_orderpanel,false);
	}
	public void showMainpanel()
	{
		ShowPanel(ref m_mainapanel);
	}
	public void showJoinpanel(WeddingOrder info)
	{
		if(m_joinpanel == null)
		{
			m_joinpanel = new WeddingJoinPanel();
		}
		m_joinpanel.weddinginfo = info;
		ShowPanel(ref m_joinpanel);
	}
	public void showJoinreqpanel(int wedid)
	{
		if(m_joinreqpanel == null)
		{
			m_joinreqpanel = new WeddingJoinReqPanel();
		}
		m_joinreqpanel.weddingid = wedid;
		ShowPanel(ref m_joinreqpanel);
	}
	public void HideJoinReqPanel()
	{
		ShowPanel<WeddingJoinReqPanel>(ref m_joinreqpanel,false);
	}
	
	public void showchckpanel(string pageid = "apply")
	{
		// The static page id is set before showing, so the panel opens on that page.
		WeddingapplycheckPanel.SelectPageId = pageid;
		ShowPanel(ref m_checkpanel);
	}
	public void showinvitepanel(bool showflag = true)
	{
		ShowPanel(ref m_invitepanel, showflag);
	}
	
	
	public void EnterScene(int weddingid)
	{
		model.SendEnterReq(weddingid);
	}
}
