/*
 * Panel that reads a name and a level from two input fields, passes them to
 * PluginMM.heroway.model.SendBuildTeam and then hides; the "yes" button just hides it.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class HerowayBuildPanel : MyPanel2
{
	protected override void OnInit()
	{

	}
	protected override void OnShow()
	{
		updateview();
	}

	void updateview()
	{

	}

	protected override void OnClick(string id)
	{
		if(id == "yes")
		{
			Hide();
		}
		else if(id == "ture")
		{
			string name = "";
			string level = "";
			name = FindChild("inputName",false,true).GetComponent<InputField>().text as string;
			level = FindChild("inputLevel",false,true).GetComponent<InputField>().text as string;

			// An empty name shows a tip and returns with the panel still open, while level is sent
			// without any check, even when empty.
			if(name == "")
			{
				BaseMM.notice.ShowTip(Lang.GetString("请输入公会名字"),false,false);
				return;
			}
			PluginMM.heroway.model.SendBuildTeam(name, level);
			Hide();
		}
	}

}
