/*
 * Lists the pets that can become the fight pet or fill heti slot 1 or 2, depending on sel_type,
 * and sends the player's choice to the pet model. OnShow calls UpdateUI, which reads the equip
 * main panel's selected cpid, sets the title and the recommended-sort banner, fetches candidates
 * from _pet_ctrl and binds each row through SetPetItemData. Each row stores its ChPet on the hit
 * box and on the button, so OnClick recovers the pet from the clicked sender. sel_type must be set
 * before the panel is shown, because every step branches on it.
 */
using entity;
using mygui2;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

	
partial class PetFightHtSelPanel : MyPanel2
{
	
	/// <summary>
	/// Chooses the candidate list, the titles, the recommended sort id and which request
	/// DoFightHeti sends.
	/// </summary>
	public PetFightHtSelPanel.SelType sel_type;

	
	/// <summary>
	/// Holds the id of the pet most recently applied through DoFightHeti.
	/// </summary>
	public int sel_cpid;

	
	private PetModel _pet_model = PluginMM.pet.model;

	
	private PetControl _pet_ctrl;

	
	/// <summary>
	/// Cpid selected in the equip main panel, refreshed on each UpdateUI; that pet's row hides its
	/// button and shows its status label on the right side.
	/// </summary>
	private int _zhrong_sel_cpid;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		this.UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		base.OnHide();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		// Any id starting with "hit_box" opens the info panel for the row's pet.
		if (id.IndexOf("hit_box") == 0)
		{
			ChPet chPet = mygui_ext.GetData(this._cur_sender) as ChPet;
			SingePetInfoPanel.ShowPetInfo(chPet, 0uL);
			return;
		}
		if (id == "btn_m_close")
		{
			ChPet ch_pet = mygui_ext.GetData(this._cur_sender) as ChPet;
			int cpid = 0;
			// When the pet is in a troop, isPetInTroop writes the troop id into cpid; otherwise
			// the pet is applied at once.
			if (!PluginMM.qishi.model.isPetInTroop(ch_pet.id, ref cpid))
			{
				this.DoFightHeti(ch_pet);
				base.Hide();
				return;
			}
			PetTroopBase troopInfo = PluginMM.qishi.model.GetTroopInfo(cpid);
			string text;
			if (this.sel_type == PetFightHtSelPanel.SelType.FIGHT)
			{
				text = Lang.GetString("#{3420}", new object[]
				{
					troopInfo.title
				});
			}
			else
			{
				text = Lang.GetString("#{3418}", new object[]
				{
					troopInfo.title
				});
			}
			// The pet is applied and the panel hidden only if the player confirms.
			CommonMessagePanel.ShowYesNo("", text, delegate()
			{
				this.DoFightHeti(ch_pet);
				this.Hide();
			}, null, "", 0);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		// A hidden panel skips the rebuild.
		if (!base.Visible)
		{
			return;
		}
		this._zhrong_sel_cpid = PluginMM.petEquipControl.GetMainPanel().GetSelectedCPid();
		// A sort id of 0 means no recommendation, so the banner text stays empty and the title
		// icon is hidden.
		int sortId = this.GetTJSortId();
		GameObject gameObject2 = base.FindChild("title_top/sel_bg", false, true);
		string text = string.Empty;
		if (sortId > 0)
		{
			text = Lang.GetString("#{3416}", new object[]
			{
				PetUtils.GetPetSortName(sortId)
			});
		}
		mygui_ext.SetTextAndActive(gameObject2, text);
		base.FindChild("title_top/bg/icon_title", false, true).SetActive(sortId > 0);
		base.FindChild("ui_list_box/list_view", false, true).GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 413f);
		mygui_ext.SetText(base.FindChild("title_top/bg/txt_title", false, true), this.GetTitle(false));
		UnityEngine.UI.List list = base.FindChild<UnityEngine.UI.List>("ui_list_box/list_view/List", false, true);
		List<ChPet> list2;
		// Both heti modes show the same candidate list; only FIGHT uses the fight list.
		if (this.sel_type == PetFightHtSelPanel.SelType.FIGHT)
		{
			list2 = this._pet_ctrl.GetEnChangeFightPets(FightPetType.FIGHT);
		}
		else
		{
			list2 = this._pet_ctrl.GetEnChangeHetiPets();
		}
		list.UpdateItems<ChPet>(list2, new Action<GameObject, ChPet>(this.SetPetItemData), 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetPetItemData(GameObject go_pet_item, ChPet ch_pet)
	{
		PetBase petBase = DB.PetBaseMap[ch_pet.pet_id];
		int num2 = ch_pet.id;
		PetUIExt.SetPetNick(mygui_ext.FindChild(go_pet_item, "hit_box/pet_nickname", false, true), ch_pet.pet_id, ch_pet.level, "", ch_pet.jieshu, ch_pet.shenge_id_hm);
		mygui_ext.SetText(mygui_ext.FindChild(go_pet_item, "desc", false, true), petBase.intro.Replace("\r", ""));
		GameObject go_sel = mygui_ext.FindChild(go_pet_item, "hit_box", false, true);
		PetUIExt.SetPetBoxUI(go_sel, ch_pet, false, true, 0uL);
		if (go_sel.GetComponent<Button>() == null)
		{
			go_sel.AddComponent<Button>();
		}
		mygui_ext.SetData(go_sel, ch_pet);
		GameObject go_pet_head = mygui_ext.FindChild(go_pet_item, "hit_box/pet_head", false, true);
		GameObject go_btn = mygui_ext.FindChild(go_pet_head, "btn_m_close", false, true);
		GameObject go_pet_name_left = mygui_ext.FindChild(go_pet_head, "id_name_left", false, true);
		GameObject go_pet_nick_right = mygui_ext.FindChild(go_pet_head, "id_name_right", false, true);
		mygui_ext.SetData(go_btn, ch_pet);
		// True when the pet is already the fight pet or in a heti slot.
		bool isFight = this._pet_model.IsFightOrHeti(ch_pet.id, 0uL);
		mygui_ext.SetText(go_btn, this.GetTitle(false));
		int num = 0;
		int hetiPos = PluginMM.pet.model.FindHetiPos(num2);
		string text = "";
		// Status label priority: fight pet first, then heti slot 1, then slot 2, then the troop
		// title; otherwise it stays empty.
		if (num2 == PluginMM.pet.model.FightCPid)
		{
			text = Lang.GetString("#{3412}");
		}
		else if (hetiPos == 1)
		{
			text = Lang.GetString("#{3421}");
		}
		else if (hetiPos == 2)
		{
			text = Lang.GetString("#{3422}");
		}
		else if (PluginMM.qishi.model.isPetInTroop(num2, ref num))
		{
			PetTroopBase petTroopBase = PluginMM.qishi.model.GetTroopInfo(num);
			text = petTroopBase.title;
		}
		if (num2 == this._zhrong_sel_cpid)
		{
			go_pet_name_left.SetActive(false);
			mygui_ext.SetTextAndActive(go_pet_nick_right, text);
		}
		else
		{
			go_pet_nick_right.SetActive(false);
			mygui_ext.SetTextAndActive(go_pet_name_left, text);
		}
		go_btn.SetActive(num2 != this._zhrong_sel_cpid);
		GameObject available = mygui_ext.FindChild(go_pet_item, "hit_box/btn_sel", false, true);
		// The marker shows with the selected sprite when the pet has shenges, or with the plain
		// sprite when the pet is idle and its sort matches the recommendation. For example, in
		// HETI_OUT mode an idle sort-6 pet with no shenges gets "bg_circular".
		bool flag = ch_pet.shenges != null && ch_pet.shenges.Count > 0;
		available.SetActive(flag || (!isFight && this.GetTJSortId() == petBase.sort_id));
		mygui_ext.SetSprite(available, flag ? "bg_circular_sel" : "bg_circular");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private string GetTitle(bool is_fight_heti = false)
	{
		// is_fight_heti picks the alternate strings; the calls in this file pass false.
		switch (this.sel_type)
		{
		case PetFightHtSelPanel.SelType.FIGHT:
			if (is_fight_heti)
			{
				return Lang.GetString("#{3413}");
			}
			return Lang.GetString("#{3415}");
		case PetFightHtSelPanel.SelType.HETI_IN:
			if (is_fight_heti)
			{
				return Lang.GetString("#{3414}");
			}
			return Lang.GetString("#{3411}");
		case PetFightHtSelPanel.SelType.HETI_OUT:
			if (is_fight_heti)
			{
				return Lang.GetString("#{3414}");
			}
			return Lang.GetString("#{3419}");
		}
		return "";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private string GetTitleIcon(bool is_fight_heti = false)
	{
		// Returns the button icon sprite name for the current mode, or "" for an unknown mode.
		switch (this.sel_type)
		{
		case PetFightHtSelPanel.SelType.FIGHT:
			return "btn_icon_fight_onoff";
		case PetFightHtSelPanel.SelType.HETI_IN:
			return "btn_icon_change_onoff1";
		case PetFightHtSelPanel.SelType.HETI_OUT:
			return "btn_icon_change_onoff2";
		}
		return "";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void DoFightHeti(ChPet ch_pet)
	{
		int num = ch_pet.id;
		if (this.sel_type == PetFightHtSelPanel.SelType.FIGHT)
		{
			this.sel_cpid = num;
			this._pet_model.SendSetFight(num);
		}
		else if (this.sel_type == PetFightHtSelPanel.SelType.HETI_IN)
		{
			this.sel_cpid = num;
			// Slot 1 for HETI_IN and slot 2 for HETI_OUT, the same numbering FindHetiPos returns
			// in SetPetItemData.
			this._pet_model.SendSetHeti(1, num);
		}
		else if (this.sel_type == PetFightHtSelPanel.SelType.HETI_OUT)
		{
			this.sel_cpid = num;
			this._pet_model.SendSetHeti(2, num);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private int GetTJSortId()
	{
		int result = 0;
		// HETI_IN maps role prof 1, 2, 3 to sort 3, 4, 5, and any other prof to 0. HETI_OUT always
		// returns 6, and FIGHT returns 0.
		if (this.sel_type == PetFightHtSelPanel.SelType.HETI_IN)
		{
			switch (PluginMM.role.model.role.prof)
			{
			case 1:
				result = 3;
				break;
			case 2:
				result = 4;
				break;
			case 3:
				result = 5;
				break;
			}
		}
		else if (this.sel_type == PetFightHtSelPanel.SelType.HETI_OUT)
		{
			result = 6;
		}
		return result;
	}

	public enum SelType
	{
		FIGHT,
		HETI_IN,
		HETI_OUT
	}
}
