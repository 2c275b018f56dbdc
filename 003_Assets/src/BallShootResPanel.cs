/*
 * Shows the outcome of one shot. When ishit is set, it shows the won item and its count, with a
 * stronger tip and an extra effect for counts above 10. On a miss it hides the item box and shows
 * the miss texts. OnShow reads the fields, so set them before the panel is shown.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using mygui2;

public class BallShootResPanel : MyPanel2
{
	public int equipid;
	
	public int num;
	
	public bool ishit;
	
	protected override void OnInit() { }
	
	protected override void OnShow() {
		updateview();
	}

	private void updateview() {
		var shoot_model = PluginMM.shoot.model;
		var equipbox = FindChild("equipbox", false, true);
		var tip = FindChild("tip", false, true);
		var nomore = FindChild("nomore", false, true);
		var des = FindChild("des", false, true);
		var target = FindChild("target", false, true);
		nomore.SetActive(true);
		tip.SetActive(true);
		// Removes any effect left from an earlier showing before a new one may be played.
		ClearEffect(target);
		if(ishit)
		{
			mygui_ext.SetText(nomore, "");
			// Only counts of 11 or more get the highlight; a count of exactly 10 takes the plain
			// tip.
			if(num > 10)
			{
				mygui_ext.SetText(tip, Lang.GetString("RES18"));
				PlayEffect("ui_huodeyoudai", target, Vector2.zero);
			}
			else
			{
				mygui_ext.SetText(tip, Lang.GetString("RES19"));
			}
			mygui_ext.SetText(des, Lang.GetString("RES23"));
			equipbox.SetActive(true);
			equip_ext.SetEquipItemUI(equipbox, equipid, num, true);
		}
		else
		{
			mygui_ext.SetText(tip, "");
			mygui_ext.SetText(nomore, Lang.GetString("RES22"));
			mygui_ext.SetText(des, Lang.GetString("RES20"));
			equipbox.SetActive(false);
		}
	}
	

	protected override void OnClick(string id) {
		if(id == "close_panel")
		{
			Hide();
			return;
		}
	}


}
