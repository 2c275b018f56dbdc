/*
 * Fills a mineral-quality picker with one row per child of "list", looking up each row's counts in
 * find_data. Rows with no data are grayed and get empty text. Clicking a row that has data hides
 * the panel and jumps to that row's page.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

class MineralWarSelectMineralPanel : MyPanel2
{
	public mineral_war.QuickFindData find_data;

	protected override void OnShow()
	{
		UpdateUI();
	}

	void UpdateUI()
	{
		if (!Visible) {
			return;
		}
		var list = FindChild("list", false, true).transform;
		for (int i = 0; i < list.childCount; i++) {
			var child = list.GetChild(i);

			// Child index 0 maps to quality 1, so rows must be ordered by quality.
			var quality = i + 1;
			var data = find_data.FindByQuality(quality);

			UpdateItem(quality, child.gameObject, data);
		}
	}

	void UpdateItem(int quality, GameObject go, PackMineralWar.quality_num data)
	{
		mygui_ext.SetData(go, data);
		mygui_ext.SetSprite(go, "ico", "store/ico_q" + quality);
		mygui_ext.SetGray(go, "ico", data == null);

		var lb = "";
		if (data != null) {
			var name = Lang.GetString("MineralWar-quality-" + quality);
			var num = data.free_num.ToString();
			// A free count of zero is shown in red.
			if (data.free_num == 0) {
				num = num.SetColor(TextStyleId.RED);
			}
			lb = string.Format(Lang.GetString("MineralWar-selminerals-text"), name, num, data.total_num);
		}
		mygui_ext.SetTextAndActive(go, "num", lb);
	}

	protected override void OnClick(string id)
	{
		// Rows without data store null, so clicking them does nothing.
		var data = mygui_ext.FindData<PackMineralWar.quality_num>(_cur_sender);
		if (data == null) {
			return;
		}

		PlayHide();
		// A missing page number falls back to page 0.
		PluginMM.minera_war.QuickFindGoto(data.page_num ?? 0);
	}
}
