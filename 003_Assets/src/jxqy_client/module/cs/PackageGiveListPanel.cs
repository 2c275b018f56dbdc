/*
 * Lists the player's mutual friends so one can be picked as the recipient of the item in ch_info
 * and base_info. Each show requests a fresh list and draws whatever the model already caches. The
 * model's OnBothFriendUpdate event redraws the list when new data arrives; it is subscribed in
 * OnInit and removed in OnTerm. Confirming passes the selected friend and the item to the package
 * control, which opens the count panel, and then this panel hides.
 */
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;
using System;
using System.Collections.Generic;

public class PackageGiveListPanel : MyPanel2
{

	public ChItemPackage ch_info;
	public EquipBase base_info;


	private List m_itemlist;

	protected override void OnInit()
	{
		this.m_itemlist = this.FindChild("friend.giveList.list").GetComponent<List>();
		PluginMM.friend.model.OnBothFriendUpdate += this.updateview;
	}

	protected override void OnTerm()
	{
		PluginMM.friend.model.OnBothFriendUpdate -= this.updateview;
	}

	protected override void OnShow()
	{
		PluginMM.friend.model.SendGetFriendBothList();

		this.updateview();

	}
	private void updateview()
	{
		bool flag;
		List<FriendsData> bothfriend_list;

		if (this.Visible)
		{
			// Clears old rows first, so an empty result leaves no stale entries behind.
			this.m_itemlist.RemoveAllItems(false);
			bothfriend_list = PluginMM.friend.model.bothfriend_list;
			if (bothfriend_list != null)
			{
				// A null list and an empty list both show the empty placeholder.
				flag = (bothfriend_list.Count == 0);
			}
			else
			{
				flag = true;
			}

			if(flag)
            {
				this.FindChild("panel2.empty", false).SetActive(true);
				return;
            }

			this.FindChild("panel2.empty", false).SetActive(false);
			// Sorts the model's shared list in place, highest intimacy first. For example,
			// comparing 80 with 30 returns 30 − 80 = −50, so 80 comes first.
			bothfriend_list.Sort(new Comparison<FriendsData>(this.sortitem));
			this.m_itemlist.UpdateItems<FriendsData>(bothfriend_list, new Action<GameObject, FriendsData>(this.updateitem), 0);
		}
	}
	private int sortitem(FriendsData itema, FriendsData itemb)
	{
		return itemb.intimacy - itema.intimacy;
	}

	private void updateitem(GameObject item, FriendsData info)
	{
		FriendUtils.updateHeadPic(item, info);
		FriendUtils.updateHeadInfo(item, info, false);
		mygui_ext.SetData(item, info);
		// Resets each row's toggle so no friend appears selected after a redraw.
		item.GetComponent<Toggle>().isOn = false;
	}

	protected override void OnClick(string id)
	{
		object firstSelectedData;
		FriendsData friendsData;

		if (id == "friend.giveList.button.chat")
		{
			firstSelectedData = this.m_itemlist.GetFirstSelectedData();
			// With nothing selected, a tip is shown and the panel stays open.
			if (firstSelectedData != null)
			{
				friendsData = (firstSelectedData as FriendsData);
				PluginMM.packageControl.showGiveCountpanel(friendsData, this.ch_info, this.base_info);
				this.Hide();
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("please_select_friend"), false, false);
			}
		}
	}
}
