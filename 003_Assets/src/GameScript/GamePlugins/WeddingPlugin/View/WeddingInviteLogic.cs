/*
 * Builds a wedding invitation list of either friends or gang members, lets the player pick rows
 * and passes the picked ids to the wedding model's SendInvite. OnInit hooks updateview to the
 * friend and invite-list update events and requests friend data, and OnTerm unhooks them.
 * updateview rebuilds the rows, leaving out the female_cid and male_cid of my_orderinfo, and each
 * row callback names its row with a prefix and attaches its data. OnPreChange later reads that
 * prefix and data to block rows already invited, below a level limit, or past the remaining card
 * count, and OnClick gathers the selected ids.
 */
using System;
using System.Collections.Generic;

public class WeddingInviteLogic : mygui2.UILogic
{
	/// <summary>
	/// Selects the list: equal to WeddinginvitePanel.friendtype shows friends, any other value
	/// shows gang members in updateview, while OnClick converts ids only for gangtype or
	/// friendtype.
	/// </summary>
	public int type;

	/// <summary>
	/// Start time in server seconds, copied from my_orderinfo in OnShow and counted down by
	/// updateGetTime.
	/// </summary>
	public int m_starttime;

	public UnityEngine.GameObject m_EmptyGo;

	public UnityEngine.GameObject m_btnMoreGo;

	private UnityEngine.UI.List m_rolelist;

	/// <summary>
	/// Handlers are attached before any show, and SendGetAll requests friend data whose arrival
	/// raises OnFriendUpdate and refreshes the list.
	/// </summary>
	protected override void OnInit()
	{
		m_EmptyGo = FindChild("nohaoyi", false, true);
		m_rolelist = FindChild("player_scroll_rect", false, true).GetComponent<UnityEngine.UI.List>();
		m_btnMoreGo = FindChild("button_more", false, true);
		PluginMM.friend.model.OnFriendUpdate += updateview;
		PluginMM.friend.model.SendGetAll(1, false);
		PluginMM.wedding.model.OnInviteListUpdate += updateview;
	}

	protected override void OnTerm()
	{
		// Removing both handlers stops the models from calling updateview on this logic after it
		// ends.
		PluginMM.wedding.model.OnInviteListUpdate -= updateview;
		PluginMM.friend.model.OnFriendUpdate -= updateview;
	}

	/// <summary>
	/// Dynamic-text callback registered in OnShow. Example: start time 1000 seconds after now gives
	/// num2 = 1000, formatted by Format_Time_By_Seconds into p-15041; at or after the start it
	/// returns an empty string.
	/// </summary>
	private string updateGetTime(UnityEngine.UI.Text text, object data)
	{
		// Milliseconds are turned into whole seconds to match the units of m_starttime.
		int num = (int)(TimeUtils.GetServerTimeMs() / 1000);
		long num2 = m_starttime - num;
		if (num2 > 0)
		{
			object[] args = new object[1] { TimeUtils.Format_Time_By_Seconds((int)num2) };
			return Lang.GetString("p-15041", args);
		}
		return "";
	}

	protected override void OnShow()
	{
		// Read on every show, so the countdown follows the current order.
		m_starttime = PluginMM.wedding.model.my_orderinfo.start_time;
		mygui_ext.SetDynText(FindChild("trans_text", false, true).GetComponent<UnityEngine.UI.Text>(), updateGetTime, null, 0.5f);
		updateview();
	}

	private void updateFrienditem(UnityEngine.GameObject item, entity.FriendsData info)
	{
		UnityEngine.GameObject gameObject = mygui_ext.FindChild(item, "info/headbg", false, true);
		// The good_friend_ prefix and the data set next are what OnPreChange uses to tell row
		// kinds apart and recover the friend.
		item.name = "good_friend_" + info.friend_cid;
		mygui_ext.SetData(item, info);
		string headPath = PluginMM.role.model.GetHeadPath(info.head_id, info.prof, info.gender);
		mygui_ext.SetRawImage(mygui_ext.FindChild(gameObject, "icon_head", false, true), headPath);
		UnityEngine.GameObject baseobj4 = mygui_ext.FindChild(gameObject, "vip/icon_vip", false, true);
		mygui_ext.SetSprite(baseobj4, "vip" + info.vip_level);
		UnityEngine.GameObject gameObject2 = mygui_ext.FindChild(item, "info/name", false, true);
		UnityEngine.GameObject text = mygui_ext.FindChild(gameObject2, "text", false, true);
		// Offline rows use text style 601, online rows 501.
		bool isDisable = !info.is_online;
		if (isDisable)
		{
			mygui_ext.SetText(text, Lang.GetString("p-nologin"));
			text.GetComponent<UnityEngine.UI.Text>().color = UnityEngine.UI.TextStyleUtils.GetColor((UnityEngine.UI.TextStyleId)601);
		}
		else
		{
			mygui_ext.SetText(text, Lang.GetString("p-login"));
			text.GetComponent<UnityEngine.UI.Text>().color = UnityEngine.UI.TextStyleUtils.GetColor((UnityEngine.UI.TextStyleId)501);
		}
		UnityEngine.GameObject name = mygui_ext.FindChild(gameObject2, "color_name", false, true);
		mygui_ext.SetText(name, info.friend_nick);
		UnityEngine.GameObject baseobj = mygui_ext.FindChild(gameObject2, "heart", false, true);
		baseobj.SetActive(true);
		// The heart shows the friend's intimacy; gang rows hide it.
		object[] args2 = new object[1] { info.intimacy };
		mygui_ext.SetText(baseobj, Lang.GetString("p-num-{0}", args2));
		UnityEngine.GameObject value = mygui_ext.FindChild(item, "button_invite/text", false, true);
		// Rows already invited show s-yaoqinged on the invite button, others an empty label.
		bool isOn = PluginMM.wedding.model.isInvited((uint)info.friend_cid);
		mygui_ext.SetText(value, isOn ? Lang.GetString("s-yaoqinged") : "");
	}

	/// <summary>
	/// Gang version of the row filler; is_online is an int here and only the value 1 counts as
	/// online.
	/// </summary>
	private void updateGangitem(UnityEngine.GameObject item, entity.GangMember info)
	{
		item.name = "gang_member_" + info.id;
		mygui_ext.SetData(item, info);
		UnityEngine.GameObject a = mygui_ext.FindChild(item, "info/headbg", false, true);
		RoleModel role = PluginMM.role.model;
		string headPath = role.GetHeadPath(info.head_id, info.prof, info.gender);
		mygui_ext.SetRawImage(mygui_ext.FindChild(a, "icon_head", false, true), headPath);
		UnityEngine.GameObject vipIcon = mygui_ext.FindChild(a, "vip/icon_vip", false, true);
		mygui_ext.SetSprite(vipIcon, "vip" + info.vip);
		UnityEngine.GameObject gameObject = mygui_ext.FindChild(item, "info/name", false, true);
		UnityEngine.GameObject text = mygui_ext.FindChild(gameObject, "text", false, true);
		bool isDisable = !(info.is_online == 1);
		if (isDisable)
		{
			mygui_ext.SetText(text, Lang.GetString("p-nologin"));
			text.GetComponent<UnityEngine.UI.Text>().color = UnityEngine.UI.TextStyleUtils.GetColor((UnityEngine.UI.TextStyleId)601);
		}
		else
		{
			mygui_ext.SetText(text, Lang.GetString("p-login"));
			text.GetComponent<UnityEngine.UI.Text>().color = UnityEngine.UI.TextStyleUtils.GetColor((UnityEngine.UI.TextStyleId)501);
		}
		UnityEngine.GameObject name = mygui_ext.FindChild(gameObject, "color_name", false, true);
		mygui_ext.SetText(name, info.nick);
		UnityEngine.GameObject gameObject2 = mygui_ext.FindChild(gameObject, "heart", false, true);
		gameObject2.SetActive(false);
		UnityEngine.GameObject value = mygui_ext.FindChild(item, "button_invite/text", false, true);
		bool isOn = PluginMM.wedding.model.isInvited((uint)info.id);
		if (!isOn)
		{
			mygui_ext.SetText(value, "");
		}
		else
		{
			mygui_ext.SetText(value, Lang.GetString("s-yaoqinged"));
		}
	}

	private void updateview()
	{
		// Events may arrive while hidden; they are ignored and OnShow calls updateview again.
		if (!base.Visible)
		{
			return;
		}
		WeddingModel wedding = PluginMM.wedding.model;
		UnityEngine.GameObject gameObject = FindChild("text_count", false, true);
		string format = "p-num-{0}/{1}";
		// Used cards over total. Example: total 10, remain 3 gives arguments 7 and 10.
		object[] args = new object[2] { wedding.total_cardnum - wedding.remain_invite_cardnum, wedding.total_cardnum };
		mygui_ext.SetText(gameObject, Lang.GetString(format, args));
		// Rows are cleared first so each refresh fully replaces the list.
		m_rolelist.RemoveAllItems(false);
		if (type == WeddinginvitePanel.friendtype)
		{
			List<entity.FriendsData> friendList = PluginMM.friend.model.getFriendList(1);
			List<entity.FriendsData> values = new List<entity.FriendsData>();
			for (int i = 0; i < friendList.Count; i++)
			{
				int member_id = friendList[i].friend_cid;
				// The two cids of the current order are left out.
				if (member_id != wedding.my_orderinfo.female_cid && member_id != wedding.my_orderinfo.male_cid)
				{
					values.Add(friendList[i]);
				}
			}
			m_rolelist.UpdateItems<entity.FriendsData>(values, updateFrienditem, 0);
			if (values.Count > 0)
			{
				m_rolelist.MoveToItem(values[0], false, false);
			}
			// The more button stays visible while fewer friends are loaded than GetTotalNum
			// reports.
			if (friendList.Count >= PluginMM.friend.model.GetTotalNum(1))
			{
				m_btnMoreGo.SetActive(false);
			}
			else
			{
				m_btnMoreGo.SetActive(true);
			}
			if (values.Count != 0)
			{
				m_EmptyGo.SetActive(false);
				return;
			}
			mygui_ext.SetText(mygui_ext.FindChild(m_EmptyGo, "outobg/text", false, true), Lang.GetString("p-15024"));
			m_EmptyGo.SetActive(true);
			return;
		}
		m_btnMoreGo.SetActive(false);
		GangModel gang = PluginMM.gang.model;
		List<entity.GangMember> list = new List<entity.GangMember>();
		// The check uses the unfiltered member count, so a gang of one shows the empty message.
		if (gang.GangMembers.Count <= 1)
		{
			mygui_ext.SetText(mygui_ext.FindChild(m_EmptyGo, "outobg/text", false, true), Lang.GetString("p-15024"));
			m_EmptyGo.SetActive(true);
			return;
		}
		m_EmptyGo.SetActive(false);
		for (int i = 0; i < gang.GangMembers.Count; i++)
		{
			int member_id = gang.GangMembers[i].id;
			if (member_id != wedding.my_orderinfo.female_cid && member_id != wedding.my_orderinfo.male_cid)
			{
				list.Add(gang.GangMembers[i]);
			}
		}
		m_rolelist.UpdateItems<entity.GangMember>(list, updateGangitem, 0);
	}

	protected override void OnPreChange(string id)
	{
		if (!id.StartsWith("btn_"))
		{
			return;
		}
		int limit = PluginMM.func_open.GetLevelLimit(122);
		WeddingModel wedding = PluginMM.wedding.model;
		UnityEngine.GameObject obj = ((UnityEngine.Component)_cur_event_data.item).gameObject;
		bool flag2 = false;
		int level = 0;
		// The row kind comes from the name prefix set in the row fillers; a name with neither
		// prefix leaves flag2 false and level 0.
		if (obj.name.StartsWith("gang_member_"))
		{
			entity.GangMember ganginfo = mygui_ext.GetData(obj) as entity.GangMember;
			flag2 = PluginMM.wedding.model.isInvited((uint)ganginfo.id);
			level = ganginfo.level;
		}
		else if (obj.name.StartsWith("good_friend_"))
		{
			entity.FriendsData info = mygui_ext.GetData(obj) as entity.FriendsData;
			flag2 = PluginMM.wedding.model.isInvited((uint)info.friend_cid);
			level = info.level;
		}
		if (flag2)
		{
			BaseMM.notice.ShowTip(Lang.GetString("s-yaoqinged"), false, false);
			_cur_event_data.canceled = true;
			return;
		}
		// A toggle that is already on is being turned off, which is allowed without the level and
		// card checks.
		if (obj.GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			return;
		}
		// Level limit comes from the function-open entry 122.
		if (level < limit)
		{
			object[] args = new object[1] { limit };
			BaseMM.notice.ShowTip(Lang.GetString("p-15042", args), false, false);
			_cur_event_data.canceled = true;
			return;
		}
		int count = wedding.remain_invite_cardnum;
		int count2 = m_rolelist.GetSelectedDataList().Count;
		Log.LogInfo("picked:{0} total:{1}", new object[2] { count2, count });
		// Example: remain 3 and 2 already picked allows the pick; with 3 picked, 3 < 3 fails, so
		// the tip p-15034 shows and the change is canceled.
		if (count2 < count)
		{
			return;
		}
		BaseMM.notice.ShowTip(Lang.GetString("p-15034"), false, false);
		_cur_event_data.canceled = true;
	}

	protected override void OnClick(string id)
	{
		if (id == "button_invite")
		{
			List<object> rolelistData2 = m_rolelist.GetSelectedDataList();
			List<uint> wedding = new List<uint>();
			// Each selected object is cast according to type, so with any other type nothing is
			// added and the empty tip p-14949 shows.
			foreach (object key in rolelistData2)
			{
				if (type == WeddinginvitePanel.gangtype)
				{
					entity.GangMember gangMember = key as entity.GangMember;
					wedding.Add((uint)gangMember.id);
				}
				else if (type == WeddinginvitePanel.friendtype)
				{
					entity.FriendsData friendsData = key as entity.FriendsData;
					wedding.Add((uint)friendsData.friend_cid);
				}
			}
			if (wedding.Count != 0)
			{
				PluginMM.wedding.model.SendInvite(wedding);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("p-14949"), false, false);
			}
		}
		else if (id == "text_tips")
		{
			CommonHelpPanel.ShowHelp(Lang.GetString("p-15051"), UnityEngine.TextAnchor.UpperLeft);
		}
		else if (id == "text_more")
		{
			// Requests further friends; the resulting OnFriendUpdate rebuilds the list through
			// updateview.
			PluginMM.friend.model.SendGetAll(1, true);
		}
	}
}
