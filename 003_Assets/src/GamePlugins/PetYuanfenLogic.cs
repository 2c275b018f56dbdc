/*
 * Shows one box per pet in ch_pet_list, each listing that pet's yuanfen entries, and under each
 * entry the linked pets and baowu equips as icons. UpdateUI fills the outer list through
 * SetYuanfenBoxData, which fills pet_list through SetYuanfenItemData, which fills bw_list through
 * SetYuanfenPetBWItem. Data passes down through GameObject data: pet_list and each entry's title
 * hold the ChPet, and bw_list holds 1 or 0 for whether the entry is active, which the icon
 * callback reads to grey icons. Clicking a pet or baowu icon opens where to get it.
 */
using mygui2;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PetYuanfenLogic : UILogic
{
	private PetEquipControl _pet_equip_ctrl;
	
	private PetControl _pet_ctrl;
	
	public List<entity.ChPet> ch_pet_list;
	
	protected override void OnShow()
	{
		this.UpdateUI();
	}
	
	protected override void OnHide()
	{
	}
	
	protected override void OnClick(string id)
	{
		if (id == "yuanfen_pet_item")
		{
			// The clicked icon's data is the PetBase or EquipBase stored by SetYuanfenPetBWItem.
			entity.PetBase petBase = _cur_sender.GetData() as entity.PetBase;
			PluginMM.packageControl.ShowPetGet(petBase.id);
		}
		else if (id == "yuanfen_baowu_item")
		{
			entity.EquipBase equipBase = _cur_sender.GetData() as entity.EquipBase;
			PluginMM.packageControl.ShowItemGet(equipBase.id);
		}
	}
	
	public GameObject GetFirstCaptionGO()
	{
		List list = base.gameObject.GetComponent<List>();
		return list.GetItem(0).FindChild("caption", false, true);
	}
	
	public new void UpdateUI(bool is_reset_sel = false)
	{
		List list = base.gameObject.GetComponent<List>();
		// Nothing is drawn while hidden; OnShow calls this again so the list is filled once
		// visible.
		if (!base.Visible)
		{
			return;
		}
		list.UpdateItems<entity.ChPet>(this.ch_pet_list, new Action<GameObject, entity.ChPet>(this.SetYuanfenBoxData), 0);
	}
	
	private void SetYuanfenBoxData(GameObject go_yuanfen_box, entity.ChPet ch_pet)
	{
		entity.PetBase petBase = DB.PetBaseMap[ch_pet.pet_id];
		string str = PetUtils.GetPetNick(petBase.nick, ch_pet);
		// Under a RoleAttribPanel root the caption is a fixed localized title instead of the pet's
		// nickname.
		go_yuanfen_box.FindChild("caption", false, true).SetText(base.GetRootLogic() is RoleAttribPanel ? Lang.GetString("pet_yuanfen_title_name") : str);
		GameObject gameObject2 = go_yuanfen_box.FindChild("pet_list", false, true);
		// Stored so each yuanfen entry can read its pet back from its parent.
		gameObject2.SetData(ch_pet);
		List<entity.PetYuanfenBase> yuanfenList = PetUtils.GetYuanfenList(petBase, true, ch_pet.jieshu, false);
		// With no yuanfen, pet_list is hidden and right_part shown instead.
		bool flag = yuanfenList.Count > 0;
		gameObject2.SetActive(flag);
		go_yuanfen_box.FindChild("right_part", false, true).SetActive(!flag);
		if (!flag)
		{
			return;
		}
		List component = gameObject2.GetComponent<List>();
		component.UpdateItems<entity.PetYuanfenBase>(yuanfenList, new Action<GameObject, entity.PetYuanfenBase>(this.SetYuanfenItemData), 0);
	}
	
	private void SetYuanfenItemData(GameObject go_yuanfen_item, entity.PetYuanfenBase yuanfen_base)
	{
		go_yuanfen_item.SetData(yuanfen_base);
		// Icon order: the entry's own pet first, then fate pets, then baowu equips; the first icon
		// is never greyed.
		List<object> list = new List<object>();
		list.Add(DB.PetBaseMap[yuanfen_base.pet_id]);
		if (yuanfen_base.fate_pet_ids == null)
		{
			Log.LogError("[ERROR] PetYuanfenTipsPanel.SetYuanfenItemData(), pet_ids is null", new object[0]);
		}
		else
		{
			foreach (int petBaseId in yuanfen_base.fate_pet_ids)
			{
				list.Add(DB.PetBaseMap[petBaseId]);
			}
		}
		if (yuanfen_base.baowu_equip_ids == null)
		{
			Log.LogError("[ERROR] PetYuanfenTipsPanel.SetYuanfenItemData(), baowu_equip_ids is null", new object[0]);
		}
		else
		{
			foreach (int key in yuanfen_base.baowu_equip_ids)
			{
				list.Add(DB.EquipBaseMap[key]);
			}
		}
		// Reads the ChPet stored on pet_list, which relies on list items being direct children of
		// that list.
		entity.ChPet ch_pet = (go_yuanfen_item.transform.parent.gameObject.GetData() as entity.ChPet);
		// Active state depends on the gcid of the root logic, so another player's pets can be
		// checked.
		bool is_active = this._pet_ctrl.IsActiveYuanfen(ch_pet, yuanfen_base, ObjUtils.GetGcid(base.GetRootLogic()));
		go_yuanfen_item.SetData(is_active ? 1 : 0);

		GameObject item_caption = go_yuanfen_item.FindChild("title", false, true);
		GameObject item_tips = go_yuanfen_item.FindChild("tips", false, true);
		GameObject gameObject = go_yuanfen_item.FindChild("bw_list", false, true);
		if (item_caption == null)
		{
			Log.LogError("[ERROR] PetYuanfenTipsPanel.SetYuanfenItemData(), title is null", new object[0]);
		}
		if (item_tips == null)
		{
			Log.LogError("[ERROR] PetYuanfenTipsPanel.SetYuanfenItemData(), tips is null", new object[0]);
		}
		if (gameObject == null)
		{
			Log.LogError("[ERROR] PetYuanfenTipsPanel.SetYuanfenItemData(), bw_list is null", new object[0]);
		}
		// Stored so icon callbacks can reach the pet through parent.parent and then title.
		item_caption.SetData(ch_pet);

		TextStyleId text_id = is_active ? TextStyleId.YUANFEN_TITLE : TextStyleId.YUANFEN_TITLE_NOT_ACTIVE;
		item_caption.SetTextAndStyle(yuanfen_base.title, text_id);

		// Each formatted effect becomes one line of the tips text.
		string effect_str = string.Join("<br/>", EquipUtils.FormatEffectStr<entity.Effects>(yuanfen_base.effects, "add_val", false, false, true).ToArray());
		item_tips.SetTextAndStyle(effect_str, text_id);

		List component = gameObject.GetComponent<List>();
		if (component == null)
		{
			Log.LogError("[ERROR] PetYuanfenTipsPanel.SetYuanfenItemData(), bw_list has no List", new object[0]);
		}
		// The icon callback reads this 1 or 0 with Convert.ToInt32 to decide greying.
		gameObject.SetData(is_active ? 1 : 0);
		component.UpdateItems<object>(list, new Action<GameObject, object>(this.SetYuanfenPetBWItem), 0);
		// Every icon turns bg_image on, so after the fill this turns it off for the last icon
		// only.
		mygui_ext.SetActive(component.GetItem(component.ItemCount - 1), "bg_image", false, false);
	}
	
	private void SetYuanfenPetBWItem(GameObject go_bw_pet, object param)
	{
		List list = go_bw_pet.transform.parent.GetComponent<List>();
		GameObject gameObject = go_bw_pet.FindChild("yuanfen_pet_item", false, true);
		GameObject gameObject2 = go_bw_pet.FindChild("yuanfen_baowu_item", false, true);
		gameObject.SetActive(param is entity.PetBase);
		gameObject2.SetActive(param is entity.EquipBase);
		entity.ChPet data = go_bw_pet.transform.parent.parent.gameObject.FindChild("title", false, true).GetData() as entity.ChPet;
		// The first icon is the entry's own pet, and it stays ungreyed.
		bool flag3 = list.GetItem(0) == go_bw_pet;
		if (param is entity.PetBase)
		{
			if (gameObject.GetComponent<Button>() == null)
			{
				gameObject.AddComponent<Button>();
			}
			gameObject.SetData(param);
			entity.PetBase pet_base = param as entity.PetBase;
			entity.ChPet newChPet = PluginMM.pet.model.NewChPet(pet_base.id);
			// A fresh ChPet built from the base id gives a default pet box.
			gameObject.SetPetBoxUI(newChPet, false, false, 0uL);
			int @int = Convert.ToInt32(go_bw_pet.transform.parent.gameObject.GetData());
			ugui_ext.SetGray(gameObject.FindChild("xz_bg", false, true).GetComponent<Image>(), @int == 0 && !flag3);
			ugui_ext.SetGray(gameObject.FindChild("fabao_img", false, true).GetComponent<RawImage>(), @int == 0 && !flag3);
		}
		else if (param is entity.EquipBase)
		{
			gameObject2.SetData(param);
			entity.EquipBase equip_base = param as entity.EquipBase;
			gameObject2.SetEquipBaowuBoxUI(equip_base.id, 0, false, false, 0);
			// Looks up whether this equip is present for the pet's bar under the root's gcid; if
			// it is, the icon is not greyed even when the entry is inactive.
			entity.PetBaowuItem petBaowuItem = PluginMM.petEquipControl.model.GetBaowuItemByEquipIdBarId(equip_base, data.client_in_bar_id, ObjUtils.GetGcid(base.GetRootLogic()));
			int @int = Convert.ToInt32(go_bw_pet.transform.parent.gameObject.GetData());
			// Greyed only when the entry is inactive, this is not the first icon and no baowu item
			// was found.
			ugui_ext.SetGray(gameObject2.GetComponent<Image>(), @int == 0 && !flag3 && petBaowuItem == null);
			ugui_ext.SetGray(gameObject2.FindChild("rank_top_img", false, true).GetComponent<RawImage>(), @int == 0 && !flag3 && petBaowuItem == null);
		}
		go_bw_pet.FindChild("bg_image", false, true).SetActive(true);
	}
}
