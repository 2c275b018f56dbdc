/*
 * Drives an avatar panel's four tab menus. On "MainRolePanel" init, cloth is always shown, the
 * other tabs are shown per feature-open checks, and the SelectPageId tab is selected; pending wing
 * items become a red-dot flag.
 */
using System.Collections.Generic;
using UnityEngine;
using mygui2;

public class AvatarLogic : UILogic
{
	public const string WING_MENU = "item_wing";
	public const string CLOTH_MENU = "item_cloth";
	public const string HUANWU_MENU = "item_huanwu";
	public const string ZONGJI_MENU = "item_zongji";

	public WingUILogic WingLogic;
	private AvatarUpgradeLogic _avatar_upgrade_logic = null;
	private HWZJUpgradeLogic _huanwu_upgrade_logic = null;
	private HWZJUpgradeLogic _zongji_upgrade_logic = null;
	
	/// <summary>
	/// Static, so one selected tab id is shared by all instances.
	/// </summary>
	public static string SelectPageId = "";

	protected override void OnInit()
	{
	}

	/// <summary>
	/// Returns true once any check passes; owning a wing alone is enough.
	/// </summary>
	public static bool isAvatorShow()
	{
		if(PluginMM.equip_strong_ctrl.IsOpenAvatarUpgrade())
			return true;
		if(PluginMM.wing.model.HasWing())
			return true;
		if(PluginMM.equip_strong_ctrl.IsOpenHuanwuUpgrade())
			return true;
		if(PluginMM.equip_strong_ctrl.IsOpenZongjiUpgrade())
			return true;
		return false;
	}

	protected override void OnInitComp(string id)
	{
		if(id != "MainRolePanel")
			return;

		PluginMM.wing.model.HasWing();
		SetActive(CLOTH_MENU, true);
		SetActive(WING_MENU, PluginMM.equip_strong_ctrl.IsOpenAvatarUpgrade());
		SetActive(HUANWU_MENU ,PluginMM.equip_strong_ctrl.IsOpenHuanwuUpgrade());
		SetActive(ZONGJI_MENU ,PluginMM.equip_strong_ctrl.IsOpenZongjiUpgrade());
		(_cur_sender as UnityEngine.UI.ToggleGroup).SelectItemById(SelectPageId);
		Log.LogInfo("SelectPageId: {0}", SelectPageId);
	}

	protected override void OnShow()
	{
		Log.LogInfo("SelectPageId {0}", SelectPageId);
		updateview();
	}

	private void updateview()
	{
	}

	protected override void OnClick(string id)
	{
	}

	protected override void ModifyFlags(List<FlagInfo> list)
	{
		// A non-empty list adds the wing tab's red dot; a null or empty list removes it.
		string btn_id = WING_MENU;
		if (list != null && list.Count > 0)
		{
			MainRolePanel.AddLeftFlags(btn_id, true);
		}
		else
		{
			MainRolePanel.AddLeftFlags(btn_id, false);
		}
	}
	
	public static void AddLeftFlags(string btn_id, bool add)
	{
		string id = "";
		// For example, "item_wing" gives "MainRolePanel/item_wing"; the dot sits at offset -14,
		// -19.
		id = "MainRolePanel/" + btn_id;

		if (!add)
		{
			RemoveFlag(id);
			return;
		}
		AddFlag(id, mygui2.FlagType.RedDot, null, false, -14f, -19f);
	}
}
