/*
 * A panel that, each time it is shown, enables the get_goddess button from a function-open check;
 * any click may open another screen, then hides this panel.
 */
using UnityEngine;

using mygui2;
using UnityEngine.UI;

class PetShouhunGetTJPanel : MyPanel2 {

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

	protected override void OnClick(string id)
	{
		switch (id)
		{
			case "get_goddess":
			PluginMM.petXianjiCtrl.ShowPetXianjiPanel();
			break;

			case "close":
			break;

			case "exh_tollgate":
			PluginMM.tollgate_ui_main.CheckAndShowTollgate();
			break;
		}

		// Runs for every id, including "close" and unmatched ones, so the panel always closes
		// after a click.
		this.Hide();
	}

	void UpdateUI()
	{
		Button btn_get_goddess = FindChild<Button>("get_goddess");
		btn_get_goddess.interactable = PluginMM.func_open.IsFuncOpenAndTip(40);
	}
}
