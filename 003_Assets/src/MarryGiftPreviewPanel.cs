/*
 * Lists the wedding gifts from the lovers control's model each time the panel opens. UpdateUI
 * hands marry_gifts to the "cell_list" list, which calls UpdateEquipItem once per entry to fill a
 * cell with the item's id and stack count.
 */
using System.Collections.Generic;
using PackWedding;
using entity;
using mygui2;

internal class MarryGiftPreviewPanel
	: MyPanel2
{
	#region input

	private LoversControl _lovers_ctrl;

	#endregion // input

	#region events

	protected override void OnInit ()
	{
	}

	protected override void OnShow ()
	{
		UpdateUI ();
	}

	protected override void OnHide ()
	{
	}

	protected override void OnClick (string id)
	{
	}

	#endregion // events

	#region ui

	private void UpdateUI ()
	{
		// OnShow is the only shown caller, so the list reflects the gifts as they stand when the
		// panel opens.
		if (!Visible)
			return;

		UnityEngine.UI.List list = FindChild<UnityEngine.UI.List> ("cell_list");
		list.UpdateItems<EquipItem> (_lovers_ctrl.model.lovers_info.marry_gifts, this.UpdateEquipItem);
	}

	private void UpdateEquipItem (UnityEngine.GameObject go_item, EquipItem equip_item)
	{
		go_item.SetEquipItemUI (equip_item.equip_id, equip_item.stack_num, true);
	}

	#endregion // ui
}
