/*
 * Shows the player's team members in a UI list and lets the player send friend requests from a
 * row. On show, UpdateMemList reads the team model and picks a display mode from whether the
 * subline is active. It then reorders or drops the local role and passes each member to
 * UpdateMember, which fills that member's row. UpdateMember and OnClick both depend on the role
 * and flag fields that UpdateMemList sets. OnClick reads back the member data that UpdateMember
 * attached to the row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using PackTeam;
using entity;
using UnityEngine.EventSystems;


namespace mainui
{
	/// <summary>
	/// 组队信息组件
	/// </summary>
	internal class TeamListLogic : mygui2.UILogic
	{
		/// list
		private UnityEngine.UI.List _list;
		/// 角色数据
		private entity.Character _role;
		/// 打开好友功能
		private bool _enable_friend;
		/// 是否显示等级
		private bool _show_level;
		/// 是否显示伤害
		private bool _show_harm;
		/// 是否显示自己
		private bool _show_self;

		/// 初始化
                [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnInit()
		{
			_list = this.gameObject.GetComponent<UnityEngine.UI.List>();
		}

		/// 组件显示
                [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnShow()
		{
			UpdateMemList();
		}

		/// 组件点击
                [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClick(string id)
		{
			// The friend flag is only set in UpdateMemList, so a click before the list has been
			// filled does nothing.
			if (!_enable_friend)
			{
				return;
			}
			// The data comes from UpdateMember's SetData call, and it is null when the clicked
			// object has no team_member attached.
			team_member data = mygui_ext.GetData(_cur_sender) as team_member;
			if (data == null)
			{
				return;
			}
			// Robots can't be added as friends, which matches the add icon being hidden for them
			// in UpdateMember.
			if (data.is_robot != 0u)
			{
				return;
			}
			appear_base appear = data.appear_base_data;
			PluginMM.friend.AddFriend(data.unique_key, data.gcid, data.nick, (int)appear.prof, (int)appear.gender);
		}

		/// 更新成员列表
                [MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateMemList()
		{
			if (!base.Visible)
			{
				return;
			}
			TeamModel model = PluginMM.team.model;
			// Outside a team the rows are cleared, and _role and the flags keep their values from
			// the last update.
			if (model.team_state != TeamState.InTeam)
			{
				_list.RemoveAllItems(false);
				return;
			}
			// One flag sets three display modes: with the subline active, self is listed first and
			// damage is shown instead of level; otherwise self is removed and level is shown
			// instead of damage.
			bool show_self = PluginMM.subline.IsActive;
			_role = PluginMM.role.model.role;
			_enable_friend = PluginMM.func_open.IsFuncOpen(83);
			_show_harm = show_self;
			_show_self = show_self;
			_show_level = !show_self;
			// Works on a copy so that removing and inserting members leaves the model's own list
			// untouched.
			List<team_member> members = new List<team_member>(model.team_info.members);
			// IsSelf compares against _role, so _role must be assigned before this search.
			team_member my_role = members.Find(IsSelf);
			if (_show_self)
			{
				members.Remove(my_role);
				members.Insert(0, my_role);
			}
			else
			{
				members.Remove(my_role);
			}
			_list.UpdateItems<team_member>(members, new Action<GameObject, team_member>(UpdateMember), 0);
			UpdateRealInfo();
		}

		/// 更新成员
                [MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateMember(GameObject go, team_member data)
		{
			mygui_ext.SetData(go, data);
			member_real_info info = PluginMM.team.model.GetRealInfo(data.gcid);
			// A member with no real info, or with a null harm value, shows 0 damage.
			long harm = 0L;
			if (info != null)
			{
				long? harm2 = info.harm;
				harm = harm2.HasValue ? harm2.GetValueOrDefault() : 0L;
			}
			bool is_me = false;
			string txt = "";
			if (_show_level)
			{
				// The level text goes in front of the nick in the same label.
				txt = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(400436), data.level);
			}
			txt += data.nick;

			UnityEngine.UI.Text text = mygui_ext.FindChild<UnityEngine.UI.Text>(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, true);
			text.text = txt;
			UnityEngine.UI.TextStyleId color_id = is_me ? UnityEngine.UI.TextStyleId.ItemUncommon : UnityEngine.UI.TextStyleId.VIP1;
			text.color = UnityEngine.UI.TextStyleUtils.GetColor(color_id);

			text = mygui_ext.FindChild<UnityEngine.UI.Text>(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, true);
			if (_show_harm)
			{
				text.text = FormatHarm(harm);
				text.gameObject.SetActive(true);
			}
			else
			{
				text.gameObject.SetActive(false);
			}

			bool active = false;
			// The add-friend icon only shows for members who are not robots, are not the local
			// role and are not already friends.
			if (_enable_friend && data.is_robot == 0u && data.gcid != _role.gcid)
			{
				active = !PluginMM.friend.isFriend(data.unique_key);
			}
			UnityEngine.UI.Image image = mygui_ext.FindChild<UnityEngine.UI.Image>(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(289726), false, true);
			image.gameObject.SetActive(active);
		}

		/// 刷新成员显示
                [MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateRealInfo()
		{
			// Repaints only while the component is visible.
			if (base.Visible)
			{
				_list.RepaintItems();
			}
		}

		/// 格式化伤害
                [MethodImpl(MethodImplOptions.NoInlining)]
		private static string FormatHarm(long harm)
		{
			string result;
			// For example, harm 2500 becomes 2.5f before it is formatted and the suffix is added,
			// while 999 is printed as it is.
			if (harm >= 1000L)
			{
				float val = harm / 1000f;
				result = val.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275598)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221284);
			}
			else
			{
				result = harm.ToString();
			}
			return result;
		}

		/// 是否是自己
                [MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsSelf(team_member x)
		{
			// Team members are matched to the local role by gcid.
			return x.gcid == this._role.gcid;
		}
	}
}
