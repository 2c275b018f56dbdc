/*
 * Shows the gang's cups, each with a rank label, a rank effect and an icon, and shows the number
 * of wipes left, a list of title rewards and the title the gang holds now. OnInit links updateview
 * to the model's OnCupUpdate event, and OnTerm unlinks it. OnShow asks for fresh cup info and
 * redraws straight away from the cached data. When the event fires, the panel draws again. Clicks
 * open help, send a wipe request or show a tip for a title.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;
using PackGangTotem;
using GangTotemCup = PackGangTotem.GangTotemCup;
using GangTotemToplistTitle = PackGangTotem.GangTotemToplistTitle;

public class GangCupWipePanel:mygui2.MyPanel2
{
	GameObject m_itemlist1;
	GameObject m_itemlist2;
	GameObject m_awardboxGo;
	GangTutengModel m_model;
	GameObject m_itemtemplist;
	UnityEngine.UI.List m_rewardList;
	protected override void OnInit ()
	{
		m_awardboxGo = FindChild ("Right/awardbox");
		m_itemlist1 = m_awardboxGo.FindChild ("itemlist1");
		m_itemlist2 = m_awardboxGo.FindChild ("itemlist2");
		m_itemtemplist = m_awardboxGo.FindChild ("itemtemplist");
		m_itemtemplist.SetActive (false);
		m_rewardList = FindChild ("Right/rewardlist").GetComponent<UnityEngine.UI.List> ();
		m_model = PluginMM.gangtuteng.model;
		m_model.OnCupUpdate += updateview;
	}

	protected override void OnTerm ()
	{
		m_model.OnCupUpdate -= updateview;
	}

	protected override void OnShow ()
	{
		PluginMM.gangtuteng.model.SendGetCupInfo ();
		updateview ();
	}

	void updateview ()
	{
		int i;
		int count;
		GangTotemCup cupinfo;
		GameObject timer;
		int index;
		GameObject iconGo;
		int j;
		GameObject k;
		GameObject titleGo;
		GangTotemToplistTitle titleinfo;
		GameObject itemlist;
		GameObject titleboard;
		int ctitle;
		// Updates that arrive while the panel is hidden are dropped, since OnShow redraws anyway.
		if (!Visible)
			return;
		// updateview runs on every cup update, so old reward rows are removed before rebuilding.
		m_rewardList.RemoveAllItems (false);
		m_itemlist1.SetActive (false);
		m_itemlist2.SetActive (false);
		if (m_model.cup_info == null || m_model.cup_info.detail_cup == null)
			return;
		count = m_model.cup_info.detail_cup.Count;
		// An even count uses itemlist2 and an odd count uses itemlist1. For example, 3 cups pick
		// itemlist1 and show item1 to item3.
		if (count % 2 <= 0)
			itemlist = m_itemlist2;
		else
			itemlist = m_itemlist1;
		itemlist.SetActive (true);
		itemlist.SetChildsActive (false);
		for (i = 1; i <= count; i++) {
			cupinfo = m_model.cup_info.detail_cup [i - 1];
			timer = itemlist.FindChild ("item" + i);
			timer.SetActive (true);
			index = m_model.getrankIndex (cupinfo.gang_rank);
			iconGo = GangCupListPanel.copyitem (timer, m_itemtemplist, index);
			// Ranks 1 to 3 each get their own effect, and other ranks get none.
			ClearEffect (iconGo);
			if (index == 1) {
				base.PlayEffect ("EFFECT_PUTONEQUIP1", iconGo, Vector2.zero, 0, -5);
			} else if (index == 2) {
				base.PlayEffect ("EFFECT_CUP_RANK2", iconGo, Vector2.zero, 0, -5);
			} else if (index == 3) {
				base.PlayEffect ("EFFECT_CUP_RANK3", iconGo, Vector2.zero, 0, -5);
			}
			iconGo.GetComponent<UnityEngine.UI.Toggle> ().interactable = false;
			// The label shows the raw gang_rank, while the effect and icon use the index mapped
			// from it.
			iconGo.FindChild ("txt_rank").SetText ("No." + cupinfo.gang_rank);
			iconGo.FindChild ("icon").SetSprite (m_model.getcupicon (index, cupinfo.type_id));
		}

		FindChild ("Right/txt_limit").SetText (Lang.GetString ("3806", new object[] { m_model.cup_swip_lefnum }));
		titleboard = FindChild ("Right/iconMgr");
		if (m_model.cup_info.detail_title == null) {
			titleboard.SetActive (false);
			return;
		}
		titleboard.SetActive (true);
		for (j = 0; j < m_model.cup_info.detail_title.Count; j++) {
			titleinfo = m_model.cup_info.detail_title [j];
			titleGo = m_rewardList.AddItem ();
			GangTutenglistPanel.SetRankInfo (titleGo.FindChild ("rankno"), titleinfo.rank);
			titleGo.FindChild ("titlelab").SetText (titleinfo.nick);
			k = titleGo.FindChild ("iconboard/icon/titlename/icon");
			k.SetSprite ("TitleIcon" + titleinfo.title_id);
			// The TitleBase is stored on the icon so that OnClick can read it back.
			k.SetData (DB.TitleBaseMap [titleinfo.title_id]);
		}

		// A null title_id counts as 0. Only a positive id shows the board, whatever the earlier
		// SetActive(true) did.
		if (m_model.cup_info.title_id != null)
			ctitle = (int)m_model.cup_info.title_id;
		else
			ctitle = 0;
		titleboard.SetActive (false);
		if (ctitle <= 0)
			return;
		titleboard.SetActive (true);
		titleboard.FindChild ("titlelab").SetText (Lang.GetString ("4021"));
		k = titleboard.FindChild ("iconboard/icon/titlename/icon");
		k.SetSprite ("TitleIcon" + ctitle);
		k.SetData (DB.TitleBaseMap [ctitle]);
	}

	protected override void OnClick (string id)
	{
		entity.TitleBase title;
		if (id == "Right/help") {
			CommonHelpPanel.ShowHelp (Lang.GetString ("GangCupWipeHelp"), TextAnchor.UpperLeft);
			return;
		}
		if (id == "Right/btn_swip") {
			PluginMM.gangtuteng.model.SendWipeCup ();
			return;
		}
		// Icons in the reward rows and on the board share this id, and each shows the description
		// of its own TitleBase.
		if (id == "iconboard/icon/titlename/icon") {
			title = mygui_ext.GetData (_cur_sender) as entity.TitleBase;
			BaseMM.notice.ShowTip (title.ext_attrib_desc, false, false);
		}
	}
}
