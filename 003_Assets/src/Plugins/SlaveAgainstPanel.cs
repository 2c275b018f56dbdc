/*
 * Shows a remaining count taken from the slave model's resist counter, and handles two buttons.
 * One button opens a Yes/No prompt whose Yes calls the model's SendForFree(true). The other calls
 * SendForFree(false) directly.
 */
using entity;
using UnityEngine;
using mygui2;
public class SlaveAgainstPanel : MyPanel2
{
	protected override void OnInit()
	{
	}
	protected override void OnShow()
	{
		CharacterSlave slaveinfo = PluginMM.slave.model.Slaveinfo;
		SlaveCounters couters = PluginMM.slave.model.couters;
		// The count is 5 minus resist_time. For example, resist_time 2 gives 3. A resist_time of 5
		// or more gives zero or less, and the next lines then disable the button.
		int num = 5 - couters.resist_time;
		FindChild ("group/oder_1/open_2", false, true).SetTextByArgs (num);
		FindChild ("group/oder_1/open_2", false, true).GetComponent<UnityEngine.UI.Button> ().interactable = (num > 0);
	}
	protected override void OnClick(string id)
	{
		if (id == "group/oder_1/btn_2")
		{
			int num = PluginMM.packageControl.model.GetEquipNumberByID(21011001, false);
			EquipBase equipBase = DB.EquipBaseMap [21011001];
			// With none of that item in the package, the prompt text includes consumption tips
			// built from the price lookup; otherwise a plain prompt is shown. Yes does the same in
			// both cases.
			if (num <= 0)
			{
				int num2 = PluginMM.equipControl.model.GetEquipPrice("act_Capacity_2", 99999);
				string text2 = "";
				string text3 = ";3!;7008@;(;3!;@SS;-;DI;EW;kz;DtB`hSqkqVNw";
				object[] obj = new object[1]
				{
					TipsUtils.GetConsumeTips(num2, true)
				};
				string text4 = Lang.GetString(text3, obj);
				CommonMessagePanel.ShowYesNo(text2, text4, delegate
				{
					PluginMM.slave.model.SendForFree(true);
				}, null, "", 0);
			}
			else
			{
				string text = "";
				string @string = Lang.GetString(";3!;7008@;(;3!;@SS;-;DI;EW;kz;.");
				CommonMessagePanel.ShowYesNo(text, @string, delegate
				{
					PluginMM.slave.model.SendForFree(true);
				}, null, "", 0);
			}
		}
		else if (id == "group/oder_1/open_2")
		{
			// This button skips any prompt and passes false.
			PluginMM.slave.model.SendForFree(false);
		}
	}
}
