/*
 * Builds the action menu shown for one gang member. OnInit caches the child buttons, OnShow
 * chooses which of them to show from the viewer's job code and the target's, and OnClick sends the
 * matching gang request or opens another view, then hides the panel. Mymemberinfo and
 * TargetMemberinfo must be set before the panel is shown, since OnShow reads both.
 */
using UnityEngine;
using UnityEngine.UI;

using mygui2;

public partial class GangMenuPanel : MyPanel2
{		
	GameObject m_aboutGo;
	GameObject m_setleaderGo;
	GameObject m_setviceGo;
	GameObject m_setfollowerGo;
	GameObject m_kickGo;
	GameObject m_memberGo;
	GameObject m_addfriendGo;
	GameObject m_gangloverGo;

	/// <summary>
	/// Viewer's own membership; its gang_job decides which branch of OnShow runs.
	/// </summary>
	public entity.GangMember Mymemberinfo;
	public entity.GangMember TargetMemberinfo;
		

	protected override void OnInit()
	{
		m_aboutGo = FindChild(PANEL_CHILD_ABOUT);
		m_memberGo = FindChild(PANEL_CHILD_SETTING);
		m_setleaderGo = FindChild(PANEL_CHILD_SET_LEADER);
		m_setviceGo = FindChild(PANEL_CHILD_SET_VICE);
		m_setfollowerGo = FindChild(PANEL_CHILD_SET_FOLLOWER);
		m_gangloverGo = FindChild(PANEL_CHILD_GANG_LOVER);
		m_addfriendGo = FindChild(PANEL_CHILD_ADD_FRIEND);
		m_kickGo = FindChild(PANEL_CHILD_KICK);

	}
	/// <summary>
	/// Counts members with job code 3 (vice) and 2 (follower) and shows each count against a cap: 2
	/// and 5 when the gang type is 1, otherwise 1 and 3.
	/// </summary>
	void updateNum()
	{
		int vicecount = 0;
		int followercount = 0;
		int vicemaxnum = 0;
		int followermaxnum = 0;

		for (int i = 0; i < PluginMM.gang.model.GangMembers.Count; i++)
		{
			if (PluginMM.gang.model.GangMembers[i].gang_job == 2)
				followercount++;
			else if (PluginMM.gang.model.GangMembers[i].gang_job == 3)
			{
				vicecount++;
			}
		}

		entity.Gang ganginfo = PluginMM.gang.model.GangInfo;

		if (ganginfo.type == 1)
		{
			vicemaxnum = 2;
			followermaxnum = 5;
		}
		else
		{
			vicemaxnum = 1;
			followermaxnum = 3;
		}

		GameObject goViceNum = mygui_ext.FindChild(m_setviceGo, PANEL_CHILD_1_NUM);
		mygui_ext.SetTextByArgs(goViceNum, vicecount, vicemaxnum);
		GameObject goFollowerNum = mygui_ext.FindChild(m_setfollowerGo, PANEL_CHILD_1_NUM);
		mygui_ext.SetTextByArgs(goFollowerNum, followercount, followermaxnum);

		// For example, a type-1 gang with two job-3 members shows 2/2, so the vice button is
		// grayed and made non-interactable.
		if (vicecount >= vicemaxnum)
		{
			ugui_ext.SetGrayAll(m_setviceGo, true, true, false);
			m_setviceGo.GetComponent<Button>().interactable = false;
			mygui_ext.FindChild(m_setviceGo, PANEL_CHILD_1_NUM).GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.Gray);
		}

		if (followercount >= followermaxnum)
		{
			ugui_ext.SetGrayAll(m_setfollowerGo, true, true, false);
			m_setfollowerGo.GetComponent<Button>().interactable = false;
			mygui_ext.FindChild(m_setfollowerGo, PANEL_CHILD_1_NUM).GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.Gray);
		}
	}

	protected override void OnShow()
	{
		// Job code 4 gets the full menu, with capacity counts applied. The button for the job the
		// target already holds is hidden. The other buttons keep whatever active state they
		// already have.
		if (Mymemberinfo.gang_job == 4)
		{
			updateNum();

			if (TargetMemberinfo.gang_job == 3)
			{
				m_setviceGo.SetActive(false);
			}
			else if (TargetMemberinfo.gang_job == 2)
			{
				m_setfollowerGo.SetActive(false);
			}
			else if (TargetMemberinfo.gang_job == 1)
			{
				m_memberGo.SetActive(false);
			}

			// The id is cast to ulong so it can be compared with the role's lover_cid; the lover
			// button appears only for that member.
			if ((ulong)TargetMemberinfo.id == PluginMM.role.model.role.lover_cid)
			{
				m_gangloverGo.SetActive(true);
			}
			else
			{
				m_gangloverGo.SetActive(false);
			}
		}
		else if (Mymemberinfo.gang_job == 5)
		{
			m_kickGo.SetActive(true);
			m_gangloverGo.SetActive(false);
			m_aboutGo.SetActive(true);
			m_addfriendGo.SetActive(true);
			m_setfollowerGo.SetActive(false);
			m_setleaderGo.SetActive(false);
			m_setviceGo.SetActive(false);
			m_memberGo.SetActive(false);
		}
		else if (Mymemberinfo.gang_job == 3)
		{
			m_kickGo.SetActive(true);
			m_gangloverGo.SetActive(false);
			m_aboutGo.SetActive(true);
			m_addfriendGo.SetActive(true);
			m_setfollowerGo.SetActive(false);
			m_setleaderGo.SetActive(false);
			m_setviceGo.SetActive(false);
			m_memberGo.SetActive(false);
		}
		else
		{
			m_kickGo.SetActive(false);
			m_gangloverGo.SetActive(false);
			m_aboutGo.SetActive(true);
			m_addfriendGo.SetActive(true);
			m_setfollowerGo.SetActive(false);
			m_setleaderGo.SetActive(false);
			m_setviceGo.SetActive(false);
			m_memberGo.SetActive(false);
		}

	}

	/// <summary>
	/// Every handled id sends or opens exactly one action and then hides the panel; an unmatched id
	/// does nothing.
	/// </summary>
	protected override void OnClick(string id)
	{
		if (id == PANEL_CHILD_ABOUT)
		{
			// Role and friend views are keyed by gcid, while gang requests use the member id.
			PluginMM.other_role.ShowRole(TargetMemberinfo.gcid, null, null, "");
			Hide();
		}
		else if(id == PANEL_CHILD_SET_LEADER)
		{
			PluginMM.gang.ShowTransferPanel(TargetMemberinfo);
			Hide();
		}
		else if(id == PANEL_CHILD_SET_VICE)
		{
			// The job codes sent here match those counted in updateNum: 3 for vice, 2 for
			// follower.
			PluginMM.gang.model.SendAppointMember(3,TargetMemberinfo.id);
			Hide();
		}
		else if(id == PANEL_CHILD_SET_FOLLOWER)
		{
			PluginMM.gang.model.SendAppointMember(2,TargetMemberinfo.id);
			Hide();
		}
		else if(id == PANEL_CHILD_KICK)
		{
			PluginMM.gang.model.SendKickMember(TargetMemberinfo.id);
			Hide();
		}
		else if(id == PANEL_CHILD_SETTING)
		{
			// Sends job code 1. OnShow hides this same button for targets already at job 1.
			PluginMM.gang.model.SendAppointMember(1,TargetMemberinfo.id);
			Hide();
		}
		else if(id == PANEL_CHILD_ADD_FRIEND)
		{
			PluginMM.friend.AddLocalFriend(TargetMemberinfo.gcid);
			Hide();
		}
		else if(id == PANEL_CHILD_GANG_LOVER)
		{
			PluginMM.gang.model.SendAppointMember(5,TargetMemberinfo.id);
			Hide();
		}

	}
}
