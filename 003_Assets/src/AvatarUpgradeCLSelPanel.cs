/*
 * Lists equipment that can serve as upgrade material and reports the player's pick. Showing the
 * panel refills the list; each row's select button carries its ChEquip, and clicking it raises
 * OnSelCailiao with that item, then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using System;

////////////////////////////////////////////////
/// 强化装备材料选择界面
////////////////////////////////////////////////
class AvatarUpgradeCLSelPanel : MyPanel2
{
	/// <summary>
	/// With no subscriber, clicking select does nothing and the panel stays open.
	/// </summary>
	public event Action<entity.ChEquip> OnSelCailiao;			/// 选择了材料之后回调

	#region 主逻辑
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
		if ( id == "sel" && OnSelCailiao != null ) {
			OnSelCailiao(mygui_ext.GetData(_cur_sender) as entity.ChEquip);
			PlayHide();
		}
    }
	#endregion


	#region UI显示
    private void UpdateUI()
    {
		// Returns early while hidden, so the list is only rebuilt while visible.
		if ( !Visible ) {
			return;
		}
		var ls = PluginMM.equip_strong_ctrl.GetAvatarStrongCailiaos();
		FindChild<List>("List").UpdateItems<entity.ChEquip>(ls, SetEquipBarData);
		mygui_ext.SetText(FindChild("power_value"), Lang.GetString("UI_AVATAR_UPGRADE_EQUIP_POWER"));

		mygui_ext.SetText(FindChild("nolist_note"), Lang.GetString("UI_AVATAR_UPGRADE_CL_SEL_2"));
		FindChild("nolist_note").SetActive(ls.Count == 0);
    }

    private void SetEquipBarData(UnityEngine.GameObject go_item, entity.ChEquip ch_equip)
    {
		var equip_base = DB.EquipBaseMap[ch_equip.equip_id];
		int cnt = 1;
		if ( equip_base.equip_sort_id == 2101 ) {	// 碎片才显示个数
			// Other sorts keep a count of 1.
			cnt = PluginMM.packageControl.model.GetEquipNumberByID(equip_base.id, false);
		}
		var root = mygui_ext.FindChild(go_item, "Bg02");
		equip_ext.SetEquipBoxUI(mygui_ext.FindChild(go_item, "equip_box"), equip_base.id, cnt, 0, 2, true, false, true);
		mygui_ext.SetText(mygui_ext.FindChild(root, "equip_name"), equip_base.title);
		mygui_ext.SetText(mygui_ext.FindChild(root, "equip_des"), equip_base.intro);
		// Stores the item on the select button so OnClick can read it back from the sender.
		mygui_ext.SetData(mygui_ext.FindChild(go_item, "sel"), ch_equip);
		
    }
	#endregion


}
