/*
 * Shows an upgrade panel whose buttons depend on type. Clicking "close" opens a yes/no prompt that
 * shows the price, and the panel hides itself at once. If the user confirms, the request goes out
 * for level type + 1.
 */
using UnityEngine;

public class JiaZuUpgradePanel : mygui2.MyPanel2 {
	public int type;
    protected override void OnInit (){

    }

    protected override void OnShow()
    {
		// Only type 1 gets the green button and a cost line. Every other type shows the gray
		// button and sets no price text.
		if(type == 1)
		{
			FindChild("BtnGreen", false, true).SetActive(true);
			FindChild("BtnGray", false, true).SetActive(false);
			
			mygui_ext.SetText(FindChild("consume", false, true), Lang.GetString("JIA_ZU_CUT_MONEY",5));
			int consume = PluginMM.equipControl.model.GetEquipPrice("ZengZiBao",99999);
			mygui_ext.SetText(FindChild("num", false, true),consume.ToString());
		}
		else
		{
			FindChild("BtnGreen", false, true).SetActive(false);
			FindChild("BtnGray", false, true).SetActive(true);
		}
    }
    protected override void OnClick(string id)
    {
        if (id == "close")
        {
			int consume = PluginMM.equipControl.model.GetEquipPrice("ZengZiBao",99999);
			CommonMessagePanel.ShowYesNo("", Lang.GetString("JIA_ZU_UPGRADE_CUT_MONEY",consume),OnConfirmUpgrade);
            // The panel hides before the user answers. OnConfirmUpgrade still reads this
            // instance's type.
            Hide();
        }
    }
	
	private void OnConfirmUpgrade()
	{
		// Requests the next level. For example, type 1 sends 2.
		PluginMM.jiazu.model.SendC2M_FAMILY_UPGRADE(type + 1);
	}
	
    public static JiaZuUpgradePanel ShowPanel(int type)
    {
		JiaZuUpgradePanel panel = new JiaZuUpgradePanel();
		panel.type = type;
        panel.Show();
        return panel;
    }
}
