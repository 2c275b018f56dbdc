/*
 * Shows a naming panel and sends the entered name to the server. ShowPanel creates the panel, sets
 * its four fields and then calls Show, so the fields are in place when OnShow runs. OnShow uses
 * createtype to choose the visible groups, and type further splits case 1. For case 2, the choice
 * depends on whether the package holds item 21011364. Clicking "close" reads InputField and either
 * sends a create request or a nickname change, then hides the panel.
 */
using UnityEngine;

public class JiaZuSetNamePanel : mygui2.MyPanel2 {
    public string title;
	public string consumedesc;
	public int type;
	public int createtype;
	
	protected override void OnInit (){
    }
	
	protected override void OnShow (){
		mygui_ext.SetText(FindChild("title", false, true), title);
		
		mygui_ext.SetText(FindChild("Title", false, true),consumedesc);
		
		// Case 1 always hides CreateGroup. When type is 1, only the lack message shows. For any
		// other type, BuyGroup shows with the looked-up price.
		if (createtype == 1)
		{
			FindChild("CreateGroup", false, true).SetActive(false);
			
			if (type == 1)
			{
				FindChild("LackGroup", false, true).SetActive(true);
				
				// The 100 is passed to Lang.GetString as a format argument for the message.
				mygui_ext.SetText(FindChild("LackGroup/Label", false, true), Lang.GetString("ITEM_IS_ARRESS_LACK", 100));
				
				FindChild("BuyGroup", false, true).SetActive(false);
			}
			else
			{
				FindChild("LackGroup", false, true).SetActive(false);
				
				FindChild("BuyGroup", false, true).SetActive(true);
				
				int consume = PluginMM.equipControl.model.GetEquipPrice("ZengZiBao", 99999);
				mygui_ext.SetText(FindChild("num", false, true),consume.ToString());
			}
		}
		else if (createtype == 2)
		{
			FindChild("LackGroup", false, true).SetActive(false);
			
			int num = PluginMM.packageControl.model.GetEquipNumberByID(21011364,false);
			if(num <= 0)
			{
				FindChild("BuyGroup", false, true).SetActive(true);
				
				mygui_ext.SetText(FindChild("num", false, true), PluginMM.equipControl.model.GetEquipPrice(21011364).ToString());
				
				FindChild("CreateGroup", false, true).SetActive(false);
			}
			else
			{
				FindChild("CreateGroup", false, true).SetActive(true);
				
				FindChild("BuyGroup", false, true).SetActive(false);
			}
		}
    }
    protected override void OnClick(string id)
    {
        if (id == "close")
        {
			string name;
			// Only createtype 1 sends a create request, with type passed through. Any other value,
			// including 2, sends a nickname change. The name is sent unchecked, even when empty.
			if(createtype == 1)
			{
				name = mygui_ext.GetText(FindChild("InputField",false,true));
				PluginMM.jiazu.model.SendC2M_FAMILY_CREATE(type,name);
			}
			else
			{
				name = mygui_ext.GetText(FindChild("InputField",false,true));
				PluginMM.jiazu.model.SendC2M_FAMILY_CHANGE_NICK(name);
			}
            Hide();
        }
    }
    public static JiaZuSetNamePanel ShowPanel(string title,string consumedesc,int type,int createtype)
    {
		JiaZuSetNamePanel panel = new JiaZuSetNamePanel();
		panel.title = title;
		panel.consumedesc = consumedesc;
		panel.type = type;
		panel.createtype = createtype;
        panel.Show();
        return panel;
    }
}
