/*
 * Lists the Facebook friends whose player ids are not yet in the donate info's sent ids. OnInit
 * looks up the list widget, and OnShow rebuilds its rows from the shared facebook model. The ok
 * button calls DonateNaili when rows exist or shows a tip, then hides the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FBFriendDonateListPanel : mygui2.MyPanel2
{
      
	private List _item_list;
	
	protected override void OnShow()
	{
		UpdateList();
	}
	
	protected override void OnInit()
	{
		base.OnInit();
		this._item_list = base.FindChild<List>("top/mask/index@fix/information_obj/roleList", false, true);
	}
	
	public static void ShowListPanel()
	{
		FBFriendDonateListPanel panel = new FBFriendDonateListPanel();
		panel.Show();
	}
	
	private void UpdateList()
	{
		// Returns early if the panel is hidden or the widget lookup failed, keeping any old rows.
		if (!base.Visible || this._item_list == null)
		{
			return;
		}
		List<PackFacebook.fb_friend> friendList = PluginMM.facebook.model.friendList;
		List<PackFacebook.fb_friend> showList = new List<PackFacebook.fb_friend>();
		PackFacebook.donate_info donateInfo = PluginMM.facebook.model.DonateInfo;
		if (donateInfo == null)
		{
			return;
		}
		foreach (PackFacebook.fb_friend friend in friendList)
		{
			// Friends in send_pids are skipped; e.g. sent ids {5} with friends 5 and 7 leave only
			// 7.
			bool sent = donateInfo.send_pids.Contains(friend.player_id);
			if (!sent)
			{
				showList.Add(friend);
			}
		}
		this._item_list.UpdateItems<PackFacebook.fb_friend>(showList, new Action<GameObject, PackFacebook.fb_friend>(this.OnInitLogItem), 0);
	}
	
	private void OnInitLogItem(GameObject item, PackFacebook.fb_friend info)
	{
		mygui_ext.SetRawImage(item, "head_icon", info.fb_info.picture);
		mygui_ext.SetText(item, "name", info.fb_ch.nick);
		mygui_ext.SetText(item, "level_txt", string.Format("{0}  {1}", info.fb_ch.level, CharacterUIExt.GetJobName(info.fb_ch.prof)));
	}
	
	protected override void OnClick(string id)
	{
		switch (id)
		{
		case "button/ok":
		{
			// ItemCount is the row count left by the last UpdateList call.
			bool flag = this._item_list.ItemCount > 0;
			if (flag)
			{
				PluginMM.facebook.model.DonateNaili();
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("351016"), false, false);
			}
			base.Hide();
			break;
		}
		}
	}
}
