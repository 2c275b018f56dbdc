/*
 * Shows a team panel with the activity image, title and teammate names, but only while the player
 * is in a team; otherwise the panel is hidden. OnInit subscribes UpdateUI to TeamInfoChangeEvent
 * and OnTerm removes it, so redraws follow team changes; OnShow also redraws. Clicks either leave
 * the team or open the team view.
 */
using System.Collections.Generic;
using entity;
using PackTeam;
using UnityEngine;

namespace mainui
{
	internal class TeamInfoLogic : mygui2.UILogic
	{
		protected override void OnInit()
		{
			this._root = mygui_ext.FindChild(base.gameObject, "Panel_TeamInfo", false, true);
			PluginMM.team.model.TeamInfoChangeEvent += this.UpdateUI;
		}

		protected override void OnTerm()
		{
			PluginMM.team.model.TeamInfoChangeEvent -= this.UpdateUI;
		}

		protected override void OnShow()
		{
			this.UpdateUI();
		}

		private void UpdateUI()
		{
			if (!base.Visible)
			{
				return;
			}
			TeamModel model = PluginMM.team.model;
			if (model.team_state != TeamState.InTeam)
			{
				this._root.SetActive(false);
				return;
			}
			this._root.SetActive(true);
			team_detail_info team_info = model.team_info;
			entity.ActiveBase team_abase = model.team_abase;
			mygui_ext.SetRawImage(this._root, "RawImg_TeamActive", "activity/" + team_abase.game_type_id);
			mygui_ext.SetText(this._root, "Text_Title", team_abase.game_title);
			List<string> list = new List<string>();
			ulong gcid = PluginMM.role.model.role.gcid;
			string text = Lang.GetString("plz_waiting");
			// Walks every slot up to member_num_max: an empty slot adds the waiting text, and the
			// player's own gcid is skipped. For example, with a maximum of 4 and members [self,
			// A], the list shows "A" and then the waiting text twice.
			for (int i = 0; i < team_abase.member_num_max; i++)
			{
				team_member team_member = ListUtils.SafeGet<team_member>(team_info.members, i);
				if (team_member == null)
				{
					list.Add(text);
				}
				else if (team_member.gcid != gcid)
				{
					list.Add(team_member.nick);
				}
			}
			string text2 = string.Join("\n", list.ToArray());
			mygui_ext.SetText(this._root, "Text_TeamMemberList", text2);
		}

		protected override void OnClick(string id)
		{
			bool flag = id == TeamControl.Event.TeamInfoBtnLeaveTeam;
			if (flag)
			{
				PluginMM.team.LeaveTeam(true);
			}
			else
			{
				bool flag2 = id == "Panel_TeamInfo";
				if (flag2)
				{
					PluginMM.team.ShowTeam();
				}
			}
		}

		private GameObject _root;
	}
}
