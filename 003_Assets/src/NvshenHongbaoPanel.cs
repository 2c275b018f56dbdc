/*
 * Shows the outcome of joining a goddess party event, built entirely from the join packet that
 * ShowPanel stores in joininfo before calling Show. OnShow runs UpdateUI, which turns each
 * hongbao_data entry into a PartyHongbaoInfo and hands the list to the UI list. UpdateItemList
 * then renders each row, tinting the current player's own entry. UpdateUI also switches between
 * two backgrounds and the count label depending on equip_num and hongbao_left.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal class NvshenHongbaoPanel : MyPanel2
{
	private List m_rewardlist;

	public PackGoddessParty.PKB2C_GODDESS_PARTY_ACT_JOIN joininfo;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	private void UpdateUI()
	{
		List<PartyHongbaoInfo> list = new List<PartyHongbaoInfo>();
		int num = 0;
		int num2 = 0;
		for (int i = 0; i < joininfo.hongbao_data.Count; i++)
		{
			PartyHongbaoInfo partyHongbaoInfo = new PartyHongbaoInfo();
			partyHongbaoInfo.nickname = joininfo.hongbao_data[i].nick;
			partyHongbaoInfo.num = joininfo.hongbao_data[i].gold_num;
			if (partyHongbaoInfo.nickname == PluginMM.role.model.role.nick)
			{
				partyHongbaoInfo.isowner = true;
			}
			// Once none are left, the entry with the largest gold_num is picked. The strict
			// comparison keeps the earliest entry on ties, and if every amount is zero num2 stays
			// 0, so the first entry is marked.
			if (partyHongbaoInfo.num > num && joininfo.hongbao_left == 0)
			{
				num = partyHongbaoInfo.num;
				num2 = i;
			}
			list.Add(partyHongbaoInfo);
		}
		if (joininfo.hongbao_left == 0)
		{
			list[num2].ismax = true;
		}
		UnityEngine.UI.List rewardlist = FindChild<UnityEngine.UI.List>("body_hongbao/right_info_bg/top_bg/rewardlist");
		rewardlist.UpdateItems(list, UpdateItemList);
		GameObject gameObject2 = FindChild("body_hongbao/bg1");
		GameObject gameObject3 = FindChild("body_hongbao/bg_scroll");
		GameObject gameObject = FindChild("body_hongbao");
		// A nonzero equip_num shows the scroll background with the count and pops a tip naming the
		// item from DB.EquipBaseMap. Otherwise only bg1 and the count label appear.
		if (joininfo.equip_num.GetValueOrDefault() != 0)
		{
			gameObject2.SetActive(false);
			gameObject3.SetActive(true);
			if (joininfo.hongbao_left.GetValueOrDefault() != 0)
			{
				gameObject.SetActive(false);
				gameObject3.FindChild("equip_num").SetText("x" + joininfo.equip_num);
			}
			else
			{
				gameObject3.FindChild("equip_num").SetText("x" + joininfo.equip_num);
				gameObject.SetActive(true);
				// The second argument is the total, hongbao_cnt plus hongbao_left; for example, 3
				// taken and 2 left gives 5.
				gameObject.FindChild("hongbao_num").SetText(Lang.GetString("\u5F53\u524D\u5DF2\u62A2{0}/{1}\u4E2A\u7EA2\u5305", joininfo.hongbao_cnt, joininfo.hongbao_cnt.GetValueOrDefault() + joininfo.hongbao_left.GetValueOrDefault()));
			}
			BaseMM.notice.ShowTip(Lang.GetString("\u4F60\u83B7\u5F97{0}\uFF0C\u6570\u91CF\u4E3A{1}", DB.EquipBaseMap[joininfo.equip_id.GetValueOrDefault()].title, joininfo.equip_num.GetValueOrDefault()));
		}
		else
		{
			gameObject2.SetActive(true);
			gameObject3.SetActive(false);
			gameObject.SetActive(true);
			gameObject.FindChild("hongbao_num").SetText(Lang.GetString("\u5F53\u524D\u5DF2\u62A2{0}/{1}\u4E2A\u7EA2\u5305", joininfo.hongbao_cnt, joininfo.hongbao_cnt.GetValueOrDefault() + joininfo.hongbao_left.GetValueOrDefault()));
		}
	}

	protected override void OnHide()
	{
	}

	public override bool OnPressBack()
	{
		return true;
	}

	protected override void OnClick(string id)
	{
		if (!(id == "close_btn"))
		{
			return;
		}
		PlayHide();
	}

	private void UpdateItemList(GameObject item, PartyHongbaoInfo data)
	{
		Color color;
		bool flag = !data.isowner;
		if (flag)
		{
			color = Color.white;
		}
		else
		{
			color = new Color(0f, 192f / 255f, 1f);
		}
		// The light shows only when nothing is left and this row carries the ismax flag set in
		// UpdateUI.
		flag = joininfo.hongbao_left != 0 || !data.ismax;
		if (flag)
		{
			item.FindChild("light").SetActive(false);
		}
		else
		{
			item.FindChild("light").SetActive(true);
		}
		item.FindChild("highspeed_lbl_name").SetTextAndColor(data.nickname, color);
		item.FindChild("highspeed_lbl_cnt").SetTextAndColor("x" + data.num, color);
	}

	public static NvshenHongbaoPanel ShowPanel(object data)
	{
		NvshenHongbaoPanel nvshenHongbaoPanel = new NvshenHongbaoPanel();
		// joininfo must be set before Show, because OnShow reads it at once. A data object of any
		// other type makes this cast throw.
		nvshenHongbaoPanel.joininfo = (PackGoddessParty.PKB2C_GODDESS_PARTY_ACT_JOIN)data;
		nvshenHongbaoPanel.Show();
		return nvshenHongbaoPanel;
	}
}
