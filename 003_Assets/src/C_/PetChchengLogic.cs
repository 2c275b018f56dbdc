/*
 * Runs a two-pet selection screen and submits the chosen pair to PetStrongControl.Chcheng. It has
 * two views: box_jc lists eligible pets and the candidates for the selected one, and box_chcheng
 * shows both pets with a predicted level and the shouhun cost. UpdateUI chooses the view by
 * checking that both selection fields are set and that both ids are still in PetsDict. OnShow
 * subscribes to model events and OnHide unsubscribes and clears the selection. When the
 * OnPetChcheng event arrives, an effect plays, then the selection is cleared and the screen
 * returns to picking.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using entity;
using mygui2;

/// <summary>
/// Holds the current pair in two fields; every refresh method reads them, and several also
/// overwrite them.
/// </summary>
public class PetChchengLogic : UILogic
{
	private PetControl _pet_ctrl;										// 参见 PetControl
	private PetStrongControl _pet_strong_ctrl;							// 参见 PetStrongControl

	/// <summary>
	/// Set from a clicked item in the candidate list, from OnSelSubTab, or cleared by DoReSel and
	/// ClearSelPets.
	/// </summary>
	private ChPet _jicheng_cpet = null;
	/// <summary>
	/// Set from the list_cpet selection, from OnSelSubTab, or re-derived from the first selected
	/// toggle on each selection-view refresh.
	/// </summary>
	private ChPet _chcheng_cpet = null;

	// public: --------------------

	public void OnRestart()
	{
		// Resets the selection without redrawing; the next UpdateUI then falls back to the
		// selection view.
		_jicheng_cpet = null;
		_chcheng_cpet = null;
	}

	// === === === === === === === 	UILogic							// === === === === === === === 

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		_pet_strong_ctrl.model.OnPetChcheng += OnPetChcheng;
		_pet_ctrl.model.OnPetUpdate += OnPetUpdate;
		_pet_ctrl.model.OnAddNewPet += OnAddNewPet;
		_pet_ctrl.model.OnAddNewPets += OnAddNewPets;
		PluginMM.role.model.RoleChangeEvent += OnRoleChangeEvent;
		// A preselected pair on the parent panel, such as "12|34", skips picking and opens the
		// confirm view directly.
		if ((GetParentLogic() as PetChchengPanel).sel_cpids != "")
		{
			OnSelSubTab((GetParentLogic() as PetChchengPanel).sel_cpids);
		}
		else
		{
			UpdateUI();
		}
	}

	protected override void OnHide()
	{
		_pet_strong_ctrl.model.OnPetChcheng -= OnPetChcheng;
		_pet_ctrl.model.OnPetUpdate -= OnPetUpdate;
		_pet_ctrl.model.OnAddNewPet -= OnAddNewPet;
		_pet_ctrl.model.OnAddNewPets -= OnAddNewPets;
		PluginMM.role.model.RoleChangeEvent -= OnRoleChangeEvent;
		ClearSelPets();
	}

	protected override void OnClick(string id)
	{
		GameObject go_sender = _cur_sender.gameObject;

		// A substring match, so any control id containing item_jicheng counts as a candidate item;
		// its pet is read back from the data SetJCPetItem attached.
		if (id.IndexOf("item_jicheng") != -1)
		{
			_jicheng_cpet = mygui_ext.GetData(go_sender) as ChPet;
			UpdateUI();
		}
		else if (id == "btn_cancel")
		{
			DoReSel();
		}
		else if (id == "btn_chcheng")
		{
			// Only sends the request; the screen changes later, when the model raises
			// OnPetChcheng.
			_pet_strong_ctrl.Chcheng(_chcheng_cpet, _jicheng_cpet);
		}
	}

	protected override void OnChange(string id)
	{
		if (id != "list_cpet")
			return;
		// Picking a different pet only rebuilds the candidate list; the confirm view appears only
		// after a candidate click.
		_chcheng_cpet = mygui_ext.GetData(_cur_event_data.item) as ChPet;
		GameObject go_box_jc = FindChild("box_jc");
		UpdateJichengUI(go_box_jc);
	}

	// === === === === === === === 

	public void OnPetUpdate(ChPet ch_pet)
	{
		if (!Visible)
			return;

		// With both pets chosen, updates for unrelated pets are ignored. If either is null, the
		// refresh below returns early anyway.
		if (_jicheng_cpet != null && _chcheng_cpet != null
			&& ch_pet.id != _jicheng_cpet.id && ch_pet.id != _chcheng_cpet.id)
			return;

		GameObject go_box_chcheng = FindChild("box_chcheng");
		UpdateShouhunBoxUI(go_box_chcheng);
	}

	public void OnAddNewPet(int ch_pet_id)
	{
		UpdateUI();
	}

	public void OnAddNewPets(List<int> ch_pet_id)
	{
		UpdateUI();
	}

	// === === === === === === === 

	public void OnPetChcheng()
	{
		StartTask("task_PlayEffect", PlayEffectChchengOK());
	}

	IEnumerator PlayEffectChchengOK()
	{
		GameObject go_box_chcheng = FindChild("box_chcheng");
		PlayEffect("effect_chcheng_ok", go_box_chcheng, Vector2.zero, 1.8f, -5);
		// Clearing and rebuilding happen only after the coroutine resumes from this yield, so the
		// confirm view stays visible under the effect.
		yield return 2000f;

		ClearSelPets();
		UpdateUI();
	}

	// === === === === === === === 

	public void OnRoleChangeEvent()
	{
		// The confirm view depends on the role's level and shouhun, so it is redrawn on role
		// changes, but only when that view is actually showing valid pets.
		if (_jicheng_cpet == null || _chcheng_cpet == null)
		{
			return;
		}
		if (!Visible)
			return;
		if (_pet_ctrl.model.PetsDict.ContainsKey(_jicheng_cpet.id) == false || _pet_ctrl.model.PetsDict.ContainsKey(_chcheng_cpet.id) == false)
			return;
		
		UpdateChchengUI();
	}

	// === === === === === === === === === === === === === === === === === === === === 

	void UpdateUI()
	{
		if (!Visible)
			return;

		// Either pet may have been removed from PetsDict since it was chosen; in that case the
		// screen drops back to the selection view instead of indexing a missing pet.
		if (_jicheng_cpet == null || _chcheng_cpet == null
			|| _pet_ctrl.model.PetsDict.ContainsKey(_jicheng_cpet.id) == false
			|| _pet_ctrl.model.PetsDict.ContainsKey(_chcheng_cpet.id) == false)
		{
			UpdateSelUI();
			return;
		}
		UpdateChchengUI();
	}

	void UpdateSelUI()
	{
		GameObject go_box_jc = FindChild("box_jc");
		go_box_jc.SetActive(true);
		FindChild("box_chcheng").SetActive(false);

		List<ChPet> pet_list = _pet_strong_ctrl.GetEnChchengChPets();
		int count = pet_list.Count;
		GameObject go_box_cpet = mygui_ext.FindChild(go_box_jc, "box_cpet");
		{
			GameObject go_tip = mygui_ext.FindChild(go_box_cpet, "pl_tip");
			GameObject go_chileren = mygui_ext.FindChild(go_box_cpet, "list_cpet");
			// An empty eligible list shows the tip instead of the list.
			go_chileren.SetActive(count > 0);
			go_tip.SetActive(count == 0);
		}
		if (count > 0)
		{
			List go_list_cpet = mygui_ext.FindChild<List>(go_box_cpet, "list_cpet");
			go_list_cpet.UpdateItems(pet_list, SetCCPetItem);
		}
		ToggleGroup tg1 = mygui_ext.FindChild<ToggleGroup>(go_box_cpet, "list_cpet");
		Toggle tg2 = tg1.GetFirstSelected();
		// This overwrites any earlier choice; with no toggle selected, it becomes null and the
		// candidate area shows only the tip.
		_chcheng_cpet = tg2 != null ? mygui_ext.GetData(tg2) as ChPet : null;
		UpdateJichengUI(go_box_jc);
	}

	void UpdateJichengUI(GameObject go_chcheng_sel)
	{
		GameObject go_box_jc = mygui_ext.FindChild(go_chcheng_sel, "box_from");
		List<ChPet> pet_list;
		int count;
		if (_chcheng_cpet != null)
		{
			pet_list = _pet_strong_ctrl.GetEnJichengChPets(_chcheng_cpet);
			count = pet_list.Count;
		}
		else
		{
			// No selected pet means no candidates, so the count of zero drives the tip branch
			// below.
			pet_list = new List<ChPet>();
			count = 0;
		}

		mygui_ext.FindChild(go_box_jc, "lb_from").SetActive(count > 0);
		mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_box_jc, "tip"), count == 0 ? Lang.GetString("l_406096") : "");
		if (count <= 0)
		{
			return;
		}
		List go_list_jc = mygui_ext.FindChild<List>(go_box_jc, "lb_from");

		go_list_jc.UpdateItems(pet_list, SetJCPetItem);
	}

	void SetCCPetItem(GameObject go_item, ChPet ch_pet)
	{
		// Attaching the pet lets OnChange read the choice back from the event item.
		mygui_ext.SetData(go_item, ch_pet);
		PetBase pet = DB.PetBaseMap[ch_pet.pet_id];
		GameObject go_nick = mygui_ext.FindChild(go_item, "box_txt/lb_nick");
		string nick_m = PetUtils.GetPetNick(pet.nick, ch_pet);

		mygui_ext.SetText(go_nick, HtmlUtils.SetColor(nick_m, PetUtils.GetTStyleIdByQuality(pet.quality))
			+ "   " + PetUtils.GetPetSortName(pet.sort_id) + "   " + Lang.GetString("l_418934", pet.aptitude));

		PetUIExt.SetPetBoxUI(mygui_ext.FindChild(go_item, "box_src"), ch_pet, false, true);
	}

	void SetJCPetItem(GameObject go_item, ChPet ch_pet)
	{
		// Attaching the pet lets OnClick recover the candidate from the clicked object.
		mygui_ext.SetData(go_item, ch_pet);
		PetBase pet = DB.PetBaseMap[ch_pet.pet_id];
		GameObject go_nick = mygui_ext.FindChild(go_item, "box_txt/lb_nick");
		string nick_m = PetUtils.GetPetNick(pet.nick, ch_pet);

		mygui_ext.SetText(go_nick, HtmlUtils.SetColor(nick_m, PetUtils.GetTStyleIdByQuality(pet.quality))
			+ "   " + PetUtils.GetPetSortName(pet.sort_id) + "   " + Lang.GetString("l_418934", pet.aptitude));

		PetUIExt.SetPetBoxUI(mygui_ext.FindChild(go_item, "box_src"), ch_pet, false, true);
	}

	void UpdateChchengUI()
	{
		_pet_ctrl.model.GetPet(_chcheng_cpet.id, 0, true, false);
		_pet_ctrl.model.GetPet(_jicheng_cpet.id, 0, true, false);

		GameObject go_box_chcheng = FindChild("box_chcheng");
		go_box_chcheng.SetActive(true);
		FindChild("box_jc").SetActive(false);

		PetBase pet = DB.PetBaseMap[_jicheng_cpet.pet_id];
		PetBase pet_src = DB.PetBaseMap[_chcheng_cpet.pet_id];

		// === === === === === === === 
		GameObject go_imgs = mygui_ext.FindChild(go_box_chcheng, "box_img");
		{
			PetUIExt.SetPetBoxUI(mygui_ext.FindChild(go_imgs, "box_src"), _chcheng_cpet, true, true);
		}
		GameObject go_box_stat2 = mygui_ext.FindChild(go_imgs, "box_stat");

		mygui_ext.SetText(mygui_ext.FindChild(go_box_stat2, "lb_job"), Lang.GetString("l_171572") + PetUtils.GetPetSortName(pet_src.sort_id));
		mygui_ext.SetText(mygui_ext.FindChild(go_box_stat2, "lb_star"), Lang.GetString("l_392585", _chcheng_cpet.star, 0));
		mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_box_stat2, "lb_apti"), Lang.GetString("l_418934", pet_src.aptitude));
		mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_box_stat2, "lb_lv"), Lang.GetString("l_166057", _chcheng_cpet.level, 15));

		// The preview feeds the selected pet's total experience into the candidate's level curve.
		long exp_total = PetOtherUtils.GetExpTotal(_chcheng_cpet);
		int exp_max = DBUtils.GetPetUpgradeExp(pet.quality, 1);
		// The level cap is the lower of role level and candidate max level; for example, role 40
		// and max_level 60 gives 40.
		int lv_max = Math.Min(PluginMM.role.model.role.level, _jicheng_cpet.max_level);

		// Starts from level 0 with the curve for pet.quality; the result is shown beside the
		// candidate's current level on lb_lv.
		int new_lv = PetOtherUtils.CalcUpgrade(ref exp_total, exp_max, 0, lv_max, pet.quality);

		// === === === === === === === 
		GameObject go_box_jc = mygui_ext.FindChild(go_box_chcheng, "box_jicheng");
		{
			PetUIExt.SetPetBoxUI(mygui_ext.FindChild(go_box_jc, "box_src"), _jicheng_cpet, true, true);
		}
		GameObject go_box_stat1 = mygui_ext.FindChild(go_box_jc, "box_stat");

		mygui_ext.SetText(mygui_ext.FindChild(go_box_stat1, "lb_job"), Lang.GetString("l_171572") + PetUtils.GetPetSortName(pet.sort_id));
		mygui_ext.SetText(mygui_ext.FindChild(go_box_stat1, "lb_star"),
			Lang.GetString("l_392585",
			0,
			pet_src.add_star <= 0 ? 0 : _chcheng_cpet.star * pet.add_star / pet_src.add_star
			));
		mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_box_stat1, "lb_apti"), Lang.GetString("l_418934", pet.aptitude));
		mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_box_stat1, "lb_lv"), Lang.GetString("l_166057", _jicheng_cpet.level, new_lv));

		UpdateShouhunBoxUI(go_box_chcheng);
	}

	void UpdateShouhunBoxUI(GameObject go_chcheng)
	{
		bool empty = _chcheng_cpet == null || _jicheng_cpet == null;
		if (empty)
		{
			return;
		}
		GameObject go_shouhun = mygui_ext.FindChild(go_chcheng, "lb_shouhun");

		// The required cost is shown next to the role's current shouhun so the player can compare
		// them.
		int need_shouhun = _pet_strong_ctrl.GetChchengNeedShouhun(_chcheng_cpet, _jicheng_cpet);
		mygui_ext.SetText(mygui_ext.FindChild(go_shouhun, "lb_3"), need_shouhun.ToString());

		mygui_ext.SetText(mygui_ext.FindChild(go_shouhun, "lb_4"), PluginMM.role.model.role.shouhun.ToString());
	}

	void DoReSel()
	{
		// Only the candidate is dropped; UpdateUI then shows the selection view, which re-derives
		// the other pet from the list toggle.
		_jicheng_cpet = null;
		UpdateUI();
	}

	// === === === === === === === === === === === === === === === === === === === === 

	public void OnSelSubTab(string sel_sub_id)
	{
		if (Visible == false)
			return;
		if (string.IsNullOrEmpty(sel_sub_id))
			return;

		// Expects "first|second": the first id fills _jicheng_cpet and the second fills
		// _chcheng_cpet. A missing part or non-numeric text throws.
		string[] c_ids = sel_sub_id.Split('|');
		int sel_pos = System.Convert.ToInt32(c_ids[0]);
		int tgt_pos = System.Convert.ToInt32(c_ids[1]);
		Dictionary<int, ChPet> pet_list = PluginMM.pet.model.PetsDict;

		// If either id is not owned, an error is logged and the previous selection is kept.
		if (pet_list.ContainsKey(sel_pos) == false
			|| pet_list.ContainsKey(tgt_pos) == false
			)
		{
			Log.LogError("请再试试。");
			return;
		}

		_jicheng_cpet = pet_list[sel_pos];
		_chcheng_cpet = pet_list[tgt_pos];

		UpdateUI();
	}

	/// <summary>
	/// Only resets state; callers redraw afterwards themselves, as PlayEffectChchengOK does.
	/// </summary>
	public void ClearSelPets()
	{
		_jicheng_cpet = null;
		_chcheng_cpet = null;
	}

}
