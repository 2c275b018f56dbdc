/*
 * Fills a preview screen for one score category chosen by cur_sort_id. It sets the header and
 * button text, lists every RotaryJiFen row from DB whose sort_id matches, and writes a bottom line
 * from the player's detail entry for that category. Only OnShow calls UpdateUI here, so
 * cur_sort_id should be set before the screen is shown.
 */
using mygui2;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

internal class RotaryScorePreviewLogic : UILogic
{
	private RotaryScoreControl _ctrl;

	/// <summary>
	/// Picks the DB rows, the detail entry and the text keys that UpdateUI uses.
	/// </summary>
	public int cur_sort_id;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	protected override void OnHide()
	{
	}

	protected override void OnTerm()
	{
	}

	protected override void OnClick(string id)
	{
	}

	public void UpdateUI()
	{
		if (!Visible)
		{
			return;
		}
		GameObject top_go = FindChild("dfq_all", false, true);
		mygui_ext.SetText(mygui_ext.FindChild(top_go, "top_txt", false, true), Lang.GetString("2840010"));
		mygui_ext.SetText(mygui_ext.FindChild(top_go, "top_txt", false, true), Lang.GetString("2840" + cur_sort_id));
		mygui_ext.SetText(mygui_ext.FindChild(top_go, "qd_txt", false, true), Lang.GetString("284005"));
		// FindAll returns an empty list when no rows match, and the list then shows no items.
		List<entity.RotaryJiFen> source = DB.RotaryJiFenList.FindAll((entity.RotaryJiFen x) => x.sort_id == cur_sort_id);
		FindChild<UnityEngine.UI.List>("FrameA_list", false, true).UpdateItems<entity.RotaryJiFen>(source, SetItemData, 0);
		PackRotaryJiFen.RotaryJiFenDetail detail = _ctrl.model.rotary_score_data.detail_dic[cur_sort_id];
		GameObject detail_go = FindChild("mask_A_bottom", false, true);
		// The key is "2840" followed by the sort id, so sort id 3 gives "28403". The two format
		// arguments are the level text and the detail's cond_value.
		mygui_ext.SetText(detail_go, Lang.GetString("2840" + cur_sort_id, new object[2]
		{
			"Lv." + detail.rotary_level + "、" + Lang.GetString("2840012" + cur_sort_id),
			detail.cond_value
		}));
	}

	private void SetItemData(GameObject go_item, entity.RotaryJiFen rotary_jifen_base)
	{
		// A cond_end of -1 marks an open-ended band. Start 500 with end -1 shows "+500"; start 100
		// with end 499 shows "100-499".
		mygui_ext.SetText(mygui_ext.FindChild(go_item, "FrameA_txt", false, true), (rotary_jifen_base.cond_end != -1) ? (rotary_jifen_base.cond_start + "-" + rotary_jifen_base.cond_end) : ("+" + rotary_jifen_base.cond_start));
		mygui_ext.SetText(mygui_ext.FindChild(go_item, "FrameD_txt", false, true), rotary_jifen_base.odds_start + "-" + rotary_jifen_base.odds_end);
		mygui_ext.SetText(mygui_ext.FindChild(go_item, "FrameE_txt", false, true), rotary_jifen_base.rotary_level.ToString());
		// The background shows only on even levels, so level 2 gets it and level 3 does not.
		mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_item, "FrameE_bg", false, true), rotary_jifen_base.rotary_level % 2 == 0);
	}
}
