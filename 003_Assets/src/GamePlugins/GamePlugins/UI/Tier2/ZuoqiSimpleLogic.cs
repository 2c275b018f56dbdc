/*
 * Shows another role's horse, chosen by Rolegcid, as a model in a "horsewardrobe" room, alongside
 * its equipped horse items and stats. OnInit creates the room and binds it to the touch area and
 * raw image; OnTerm destroys it. updateview runs on show and can be called again after Rolegcid or
 * the data changes. It sets the model from the horse base id, fills one slot per occupied equip
 * bar, and writes stat and nick text. Clicking a slot opens equipment tips for the bar stored on
 * it.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using mygui2;

using entity;

public partial class ZuoqiSimpleLogic: UILogic {
	private GuiAppearRoom m_horseroom;
	/// <summary>
	/// If no horse is found for this id, updateview returns and leaves the view as it was.
	/// </summary>
	public ulong Rolegcid;

	public ZuoqiSimpleLogic() {
	}

	protected override void OnInit() {
		m_horseroom = CustomRoom.CreateRoom<GuiAppearRoom> ("horsewardrobe");
		m_horseroom.ViewType = AppearViewType.All;
		m_horseroom.SetCameraAdjust (1, 0.55f, 0.38f);
		m_horseroom.RotateY = 90;
		m_horseroom.SetTouchArea (FindChild ("touch_area", false, true));
		m_horseroom.SetImage (FindChild<RawImage> ("raw_image", false, true));
	}

	protected override void OnTerm() {
		// Clearing the field after Destroy makes a repeated OnTerm skip the destroy.
		if (m_horseroom) {
			m_horseroom.Destroy ();
			m_horseroom = null;
		}
	}

	protected override void OnShow() {
		updateview ();
	}

	public void updateview() {
		if (!Visible) {
			return;
		}
		ChHorse data = PluginMM.other_role.model.GetHorse(Rolegcid);
		if (data == null) {
			return;
		}
		track.Add ("updateview " + Rolegcid.ToString ());
		var info = DB.HorseBaseMap [data.id];
		var appear_data = new HorseAppearData ();
		appear_data.SetBaseId (info.id);
		m_horseroom.SetAppearData (appear_data);
		
		var map = PluginMM.equipBarControl.model.GetHorseItemBars (Rolegcid);
		foreach (var kv in map) {
			// A ch_equip_id of zero or below marks an empty bar, which is skipped.
			if (kv.Value.ch_equip_id <= 0) {
				continue;
			}
			// The slot name comes from the bar position: HORSE_EQUIPBAR_POS_BEGIN maps to
			// "equip_item1", and BEGIN+2 maps to "equip_item3".
			var goitem = FindChild ("equip_item" + (kv.Key - entity.ChItemDefs.HORSE_EQUIPBAR_POS_BEGIN + 1), false, true);
			goitem.SetData (kv.Value);
			var equipbox = goitem.FindChild ("equip_box", false, true);
			equip_ext.SetEquipBoxGcid (goitem, Rolegcid);
			equip_ext.SetItemBarEquipBoxUI (goitem, kv.Value.equip_id, 0, -1);
		}
		// The format arguments go in the order addi_harm, reduce_harm, add_speed.
		FindChild ("zuoqi_value", false, true).SetTextByArgs(data.addi_harm, data.reduce_harm, data.add_speed);
		FindChild ("nick_label", false, true).SetText (info.nick);
		track.Add ("equip count " + map.Count);
	}

	protected override void OnClick(string id) {
		if (id.StartsWith ("equip_item")) {
			// Returns if the slot holds no ChItemBar, for example when updateview never filled it.
			var data = _cur_sender.GetData () as ChItemBar;
			if (data == null) {
				return;
			}
			EquipTipsPanel.ShowZhbei (data, true, ObjUtils.GetGcid (GetRootLogic ()), true);
		}
	}
}
