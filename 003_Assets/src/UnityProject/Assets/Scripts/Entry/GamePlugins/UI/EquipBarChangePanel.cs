/*
 * Rebuilds a list of ten equip bar slots from the equip bar model each time the panel is shown.
 * When newinfo is set, the slot whose order_by matches it first shows oldinfo, then a coroutine
 * fades it out, plays an effect, redraws it with newinfo and fades it back in. The registered
 * leave action restores full alpha and hides the panel.
 */
using System.Collections.Generic;
using entity;
using mygui2;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class EquipBarChangePanel : MyPanel2 {

	public ChItemBar oldinfo;
	public ChItemBar newinfo;
	List m_itemlist;
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit(){
		m_itemlist = FindChild ("@ItemList", false, true).GetComponent<List> ();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow(){
		updateview ();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void updateview(){
		m_itemlist.RemoveAllItems (false);
		GameObject targetgo = null;
		ChItemStrong targetstrong = null;

		// Only orders 1 to 10 are built, one list item per order.
		for(int i=1;i<=10;i++){
			var go_item = m_itemlist.AddItem ();
			var ch_item = PluginMM.equipBarControl.model.GetItemBar (i, 0);
			var strong=PluginMM.equipBarControl.model.GetItemStrong(i,0);
			// The matching slot starts with the old data so the change can be revealed. The
			// model's strong value for that order is kept for both draws.
			if (newinfo != null && newinfo.order_by == i) {
				targetgo = go_item;
				targetstrong =strong;
				SetEquipBarDataToUI(go_item , oldinfo , targetstrong);
			} else {
				SetEquipBarDataToUI (go_item, ch_item, strong);
			}
		}
		if (targetgo != null) {
			StartTask ("changeeffect", changeeffect (targetgo, targetstrong));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator changeeffect(GameObject targetGo, ChItemStrong strong){
		CanvasGroup targetgroup = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(targetGo) ;
		// Resets alpha so the slot is not left transparent, then closes the panel.
		Task.SetLeave (() => {
			
			targetgroup.alpha = 1f;
			this.Hide();
			
		});
		targetgroup.alpha = 1f;

		{
			yield return Task.Call (UTween.ChangeAlpha (targetgroup, 0f, 1f, true));
			// Alpha is forced to exactly zero before the redraw, so the new data only appears
			// through the following fade-in.
			targetgroup.alpha = 0f;
			PlayEffect (R.JingLing_zhuangbeibaoshilv_1002, targetGo, Vector2.zero, -1f, -5);
			SetEquipBarDataToUI(targetGo , newinfo, strong);
			yield return Task.Call (UTween.ChangeAlpha (targetgroup, 1f, 1f, true));
		}
		{
			int delay = 1500;
			// Holds the finished state for a while before the task ends.
			yield return delay;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetEquipBarDataToUI(GameObject go_item, ChItemBar ch_item , ChItemStrong item_strong) {
		if (go_item == null || ch_item == null) {
			return;
		}
		ulong account_id = PluginMM.role.model.role.gcid;
		mygui_ext.SetData(go_item, ch_item);
		string bar_name = EquipUtils.GetEquipBarOrderByName(ch_item.order_by);
		equip_ext.SetEquipBoxGcid(go_item, account_id);
		equip_ext.SetItemBarEquipBoxUI(go_item, ch_item.equip_id, item_strong.level, -1);
		if (ch_item.ch_equip_id > 0) {
			var c = PluginMM.equipControl.model.GetEquipInfo(ch_item.ch_equip_id, ch_item.equip_id,account_id);
			equip_ext.SetEquipItemExpire(go_item, c, account_id);
			if (ch_item.order_by == 12) {
				int lover_level = PluginMM.other_role.model.GetLoverRingLevel(account_id);
				mygui_ext.SetText(mygui_ext.FindChild(go_item, "@Label_XinWuLv",false,true), lover_level > 0 ? lover_level.ToString() : "");
			}
		}

		var label_nolink = mygui_ext.FindChild(go_item, "@Label_NoLink", false, true);
		// For example, order 12 with no ch_equip_id counts as linked, while order 5 with none
		// shows the no-link label.
		bool has_link = ch_item.ch_equip_id > 0
			|| (ch_item.order_by > 10 && ch_item.order_by != 13 && ch_item.order_by != 11);
		if (has_link) {
			label_nolink.SetActive(false);
		}else{
			label_nolink.SetActive(true);
			// The sprite id is a base value offset by the slot's order_by.
			mygui_ext.SetSprite(label_nolink, R.JingLing_zhuangbeibaoshilv_3002 + ch_item.order_by);
		}

		bool visible_box = false;
		if (ch_item.equip_id == 0) {
			mygui_ext.SetActive(go_item, "@Label_Empty", false, false);
			mygui_ext.SetActive(go_item, "@Label_NoLink", true, false);
		}

		// Orders up to 10, 11 and 13 stay visible. Other orders are hidden when equip_id is zero.
		if (ch_item.order_by <= 10 || ch_item.order_by == 13 || ch_item.order_by == 11) {
			return;
		}
		go_item.SetActive(visible_box || ch_item.equip_id > 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id){
		
	}

}
