/*
 * Shows three buttons, each bound to a fixed equipment id, and uses the chosen item on click.
 * While the panel is shown, package updates refresh each button's title, intro and count or price
 * label, and OnHide must remove the handler that OnShow adds. The first id also counts free uses
 * from the wedding scene's self info. Use requests go to the wedding scene model, with a gold
 * check only when nothing is owned.
 */
using System.Text;
using UnityEngine;
using mygui2;
using entity;

public class YanhuaPanel : MyPanel2
{
	GameObject _left;
	GameObject _middle;
	GameObject _right;

	protected override void OnInit()
	{
		_left = FindChild("Button_Left", false, true);
		_middle = FindChild("Button_Middle", false, true);
		_right = FindChild("Button_Right", false, true);
	}

	protected override void OnTerm() { }

	protected override void OnShow()
	{
		// Subscribe, then refresh once so the labels are correct before any update arrives.
		PluginMM.packageControl.model.OnPackageUpdate += UpdateUI;
		UpdateUI();
	}

	protected override void OnHide()
	{
		PluginMM.packageControl.model.OnPackageUpdate -= UpdateUI;
	}

	private void UpdateUI()
	{
		UpdateItem(_left, 21010334);
		UpdateItem(_middle, 21010335);
		UpdateItem(_right, 21010336);
	}

	private void UpdateItem(GameObject obj, int equip_id)
	{
		EquipBase equip = DB.EquipBaseMap[equip_id];
		mygui_ext.SetText(obj, "Button_Title_ObjectLabel", equip.title);
		mygui_ext.SetText(obj, "Button_Content_ObjectLabel", equip.intro);

		int haveCount = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);

		var info = PluginMM.wedding_scene.model.SelfInfo;
		// A null SelfInfo leaves the package count unchanged; for example, 0 owned plus 2 free
		// uses gives 2, so the owned label is shown.
		if (equip_id == 21010334 && info != null)
		{
			haveCount += info.firework_times;
		}

		int price = PluginMM.shop.GetSpecEquipPrice(equip_id, 1);
		bool bHasEquip = haveCount > 0;

		if (bHasEquip)
		{
			mygui_ext.SetText(obj, "num_label", Lang.GetString("L_WEDDING_YANHUA_HAVE_NUM", haveCount));
		}
		else
		{
			mygui_ext.SetText(obj, "num_label", string.Format("当前银币:{0}", price));
		}
	}

	protected override void OnClick(string id)
	{
		switch (id)
		{
			case "Button_Left":
				UseEquip(21010334);
				break;
			case "Button_Middle":
				UseEquip(21010335);
				break;
			case "Button_Right":
				UseEquip(21010336);
				break;

		}
	}

	private void UseEquip(int equip_id)
	{
		int haveCount = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);

		var info = PluginMM.wedding_scene.model.SelfInfo;
		int freeTimes = 0;
		if (equip_id == 21010334 && info != null)
		{
			freeTimes = info.firework_times;
			haveCount += freeTimes;
		}

		// Free uses bypass the price and gold checks.
		if (freeTimes > 0)
		{
			PluginMM.wedding_scene.model.Yanhua((uint)equip_id, 1u, null);
			return;
		}

		int price = PluginMM.shop.GetSpecEquipPrice(equip_id, 1);
		bool bHasEquip = haveCount > 0;
		// Owning at least one item sends the request without checking gold.
		if (!bHasEquip)
		{
			if (PluginMM.role.model.role.gold < price)
			{
				BaseMM.notice.ShowTip(Lang.GetString("L_WEDDING_NOT_ENOUGH_GOLD"), false, false);
				return;
			}
		}
		PluginMM.wedding_scene.model.Yanhua((uint)equip_id, 1u, null);
	}
}
