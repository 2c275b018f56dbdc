/*
 * Shows a popup with a title, intro text and a list of rewards. OnShow reads the public fields, so
 * they must be set before the panel is shown. Each list row pairs a description with a title icon
 * looked up from the title table. Only the close button hides the panel.
 */
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using entity;

public class ToplistRewardsInfoPanel : MyPanel2
{
	public String intro = "";
	public String title = "";
	public List<KeyValuePair<string, int>> rewards;

	protected override void OnShow()
	{
		mygui_ext.SetTextAndActive(FindChild("title_text", false, true), title);
		mygui_ext.SetTextAndActive(FindChild("intro_info_text", false, true), intro);
		UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("info_list", false, true);
		list.UpdateItems<KeyValuePair<string, int>>(rewards, SetRewardItem, 0);
	}

	private void SetRewardItem(GameObject go_item, KeyValuePair<string, int> item_data)
	{
		go_item.FindChild("info_desc", false, true).SetText(item_data.Key);

		// The pair's Value is a key into DB.TitleBaseMap. The sprite name is "titleicon" plus that
		// entry's id, so id 12 gives "titleicon12".
		TitleBase title = DB.TitleBaseMap[item_data.Value];
		go_item.FindChild("item_icon", false, true).SetSprite("titleicon" + title.id);
	}

    protected override void OnClick(String id)
	{
        if (id != "close_btn")
        {
            return;
        }
        base.PlayHide();
	}
}
