/*
 * Serves as the pet feature's controller. It builds the pet panels, answers slot and bar questions
 * for the player's own pets and for other players' pets, and works out which yuanfen are active.
 * It also sums percentage effects and tianfu effects for combat, and drives the flow for buying
 * more pet space. Most answers come from combining PluginMM.pet.model (the player's pets, the
 * fight pet and the HeTiCPids list) with the qishi, other_role and petEquipControl models and the
 * DB config tables. OnAppInit must run before any of this, because it wires the event handlers
 * that keep sorting and yuanfen caches current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;
using System.Runtime.CompilerServices;

/// <summary>
/// Controller for pet panels and pet queries. The bar layout it uses throughout is: bar 0 for the
/// fight pet, bars 1 and 2 for the first and second heti pets, and 3 or above for qishi slots.
/// </summary>
class PetControl : MPanelSelTabCtrl
{
	/// <summary>
	/// Pet data this controller reads. Several methods also read PluginMM.pet.model directly, so
	/// both are expected to hold the same data.
	/// </summary>
	public PetModel model;
	/// <summary>
	/// Created once, by OnPostFirstEnterScene. It stays null until then.
	/// </summary>
	public PetMainPanel _main_panel;
	/// <summary>
	/// Created the first time ShowSetHetiFightPanel is called, then reused for every later call.
	/// </summary>
	private PetFightHetiPanel _pet_fight_heti_panel;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		// Each handler below keeps derived pet state in step with another subsystem: troop changes
		// re-sort the pet list, chat links open pet info, an equip bar init rebuilds yuanfen, and
		// a VIP change sets up auto-select.
		PluginMM.qishi.model.PetTroopUpdataEnvent += PetTroopUpdataEnvent;
		PluginMM.chat_sys.model.OnClickLinkEvent += OnClickChatLink;
		PluginMM.petEquipControl.model.OnPetEquipBarInit += OnPetEquipBarInit;
		PluginMM.role.model.VipLevelChangeEvent += VipLevelChangeEvent;	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public PetMainPanel GetMainPanel()
	{
		return _main_panel;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PetTroopUpdataEnvent()
	{
		PluginMM.pet.model.SortPetList();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void VipLevelChangeEvent()
	{
		// Runs InitUpgradeAutoSelSet only when auto-select has not been set up yet, so a choice
		// the player already made is not overwritten by a later VIP level change.
		bool tmp_is_setupauto = PluginMM.pet_strong_ctrl.model.IsSetedUpAutoSel;
	
		if(tmp_is_setupauto!=true)
		PluginMM.pet_strong_ctrl.model.InitUpgradeAutoSelSet();
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnPostFirstEnterScene()
	{
		bool tmpb;
	
		// The guard makes this run only once. A later scene entry keeps the existing panel and
		// does not ask petEquipControl to create its panel again.
		tmpb = (_main_panel != null);
		
		if(tmpb==true)
			return;
		
		_main_panel = new PetMainPanel();
		
		PluginMM.petEquipControl.CreateMainPanel();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowSetHetiFightPanel(ChPet ch_pet)
	{
		bool is_none_panel_obj = _pet_fight_heti_panel == null;
		
		if (is_none_panel_obj)
		{
			_pet_fight_heti_panel = new PetFightHetiPanel();
		}
		
		// SetCurrentPet runs before Show, so the panel displays the pet that was passed in rather
		// than the one from the previous call.
		_pet_fight_heti_panel.SetCurrentPet(ch_pet);
		_pet_fight_heti_panel.Show();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetPetSortName(int sort_id)
	{
		return PetUtils.GetPetSortName(sort_id);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetBarId(int cpid, ulong gcid = 0)
	{
		int bar_id;
		bool is_self_role;
		
		// A gcid that is not the player's own is handed entirely to other_role, which keeps bar
		// data for other players.
		is_self_role = ObjUtils.IsSelfRole(gcid);
		
		if (is_self_role)
		{	
			// The checks run in order: fight pet, first heti, second heti, then qishi. A cpid that
			// matches more than one gets the earliest bar. The Count checks keep the indexer in
			// range when fewer than two heti pets are set.
			if (this.model.FightCPid == cpid)
			{
				bar_id = 0;
			}
			else if (this.model.HeTiCPids != null && this.model.HeTiCPids.Count > 0 && this.model.HeTiCPids[0] == cpid)
			{
				bar_id = 1;
			}
			else if (this.model.HeTiCPids != null && this.model.HeTiCPids.Count > 1 && this.model.HeTiCPids[1] == cpid)
			{
				bar_id = 2;
			}
			else if (PluginMM.func_open.IsFuncOpen(153))
			{
				qishiInfo qishi = PluginMM.qishi.model.GetQishiByCPid(cpid);
				
				if (qishi == null)
				{
					bar_id = -1;
				}
				else
				{
					// Qishi bars start at 3 and qishiid starts at 1. For example, qishiid 2 gives
					// 3 + 2 - 1 = 4.
					bar_id = 3 + qishi.qishiid - 1;
				}
			}
			else
			{
				// Gives -1 when the pet is in no slot, or when function 153 is closed. Callers
				// treat a negative bar as "no bar".
				bar_id = -1;
			}
		}
		else
		{
			bar_id = PluginMM.other_role.model.GetOtherBarIdByCpid(gcid, cpid);
		}
		
		return bar_id;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetCPidByBarId(int bar_id, ulong gcid = 0)
	{
		return this.model.GetCPidByBarId(bar_id, gcid);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Effects GetPetPercEffectValues(ChPet ch_pet, PetBase next_pet_base = null, int jieshu = 0)
	{
		// Every source below is first turned into percentage values and then added into this one
		// accumulator. The total is converted once more on return.
		Effects equip_yuanfen_count_effects = new Effects();
		EquipModel tmpmodel = PluginMM.equipControl.model;

		List<PetYuanfenBase> yuanfen_bases;
		
		// With a next_pet_base given, the yuanfen list is the one that pet would activate at the
		// given jieshu, which lets the caller preview an upgrade. Otherwise the currently active
		// yuanfen are used.
		if (next_pet_base != null)
			yuanfen_bases = PetUtils.GetJihuoYuanfenBasesByNextPet(ch_pet, next_pet_base, jieshu);
		else
			yuanfen_bases = PetUtils.GetJihuoYuanfenBases(ch_pet, 0);
		
		Effects yuanfen_effects;
		
		foreach(PetYuanfenBase yuanfen_base in yuanfen_bases)
		{
			yuanfen_effects = EntityUtils.GetEffectsPercValues(yuanfen_base.effects);
			EntityUtils.EntityObjSum(ref equip_yuanfen_count_effects, yuanfen_effects);
		}
		
		// Troop effects count only for a pet that is fighting or in heti. Target effects, below,
		// count only for the fight pet itself.
		if(this.model.IsFightOrHeti(ch_pet.id))
		{
			Effects troops_effects = PluginMM.qishi.model.GetTroopsEffect();
			troops_effects = EntityUtils.GetEffectsPercValues(troops_effects);
			EntityUtils.EntityObjSum(ref equip_yuanfen_count_effects, troops_effects);
		}

		Effects tianfu_effs = PetUtils.GetTianfuEffects(ch_pet.pet_id, ch_pet.star);

		if(tianfu_effs!=null)
			EntityUtils.EntityObjSum(ref equip_yuanfen_count_effects, EntityUtils.GetEffectsPercValues(tianfu_effs));

		if (this.model.IsFightPet(ch_pet.id))
		{
			Effects target_effect = PluginMM.target.model.GetCurTargetEffect();
			
			if (target_effect != null)
			{
				target_effect = EntityUtils.GetEffectsPercValues(target_effect);
				EntityUtils.EntityObjSum(ref equip_yuanfen_count_effects, target_effect);
			}
		}

		// GetBarId uses the default gcid here. When the pet is in no bar, -1 is passed on, and
		// only a positive shenbing id adds xilian effects.
		int shenbing_item_id = PetEquipUtils.GetShenbingOwnIdByBarId(GetBarId(ch_pet.id));
		
		if (shenbing_item_id > 0)
		{
			List<PackShenbing.xilian_effects> xilian_effs = PluginMM.shenbing.model.GetXiLianEffectAll(shenbing_item_id);
			
			if (xilian_effs != null)
			{
				foreach (PackShenbing.xilian_effects xilian_eff in xilian_effs)
				{
					// Only xilian effects that are of a percentage type and have a positive value
					// are added. Flat or zero values are ignored.
					if (EquipUtils.IsPercEffectType(xilian_eff.effect_type) && xilian_eff.effect_value > 0f)
					{
						EntityUtils.EntityObjSum(ref equip_yuanfen_count_effects, xilian_eff.effect_type, xilian_eff.effect_value);
					}
				}
			}
		}

		// Rune percentage effects are added no matter which slot the pet is in.
		Effects peizhi_equip_effs = PluginMM.rune.GetEffectsPercValues();
		EntityUtils.EntityObjSum(ref equip_yuanfen_count_effects, peizhi_equip_effs);

		return EntityUtils.GetEffectsPercValues(equip_yuanfen_count_effects);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetAllPetJihuoYuanfenNum(ulong gcid)
	{
		// Counts active yuanfen across another player's fight pet and both heti pets. A yuanfen
		// active on two of these pets is counted twice.
		int jihuo_num = 0;
		
		ChPet fight_pet = PluginMM.other_role.model.GetFightPet(gcid);
		
		ChPet heti_cpatain_pet;

		ChPet heti_vice_captain_pet;
		
		if (fight_pet!=null)
			jihuo_num += PetUtils.GetJihuoYuanfenBases(fight_pet, gcid).Count;
		
		heti_cpatain_pet = PluginMM.other_role.model.GetHtPet(gcid, 1);
		
		if (heti_cpatain_pet!=null)
			jihuo_num += PetUtils.GetJihuoYuanfenBases(heti_cpatain_pet, gcid).Count;
		
		heti_vice_captain_pet = PluginMM.other_role.model.GetHtPet(gcid, 2);
		
		if (heti_vice_captain_pet!=null)
			jihuo_num += PetUtils.GetJihuoYuanfenBases(heti_vice_captain_pet, gcid).Count;
		
		return jihuo_num;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public List<PetYuanfenBase> GetJihuoYuanfensForQishi(int pet_id, ulong gcid)
	{
		// Collects the active yuanfen of the given player's fight pet and both heti pets whose
		// fate_pet_ids include pet_id. Each pet's list is scanned on its own, so the same base can
		// appear more than once.
		List<PetYuanfenBase> ret = new List<PetYuanfenBase>();
		
		ChPet fight_pet = PluginMM.other_role.model.GetFightPet(gcid);
		
		if (fight_pet!=null)
		{
			List<PetYuanfenBase> yuanfen_bases = PetUtils.GetJihuoYuanfenBases(fight_pet, gcid);
			
			foreach(PetYuanfenBase yuanfen_base in yuanfen_bases)
			{
				if(yuanfen_base.fate_pet_ids!=null && yuanfen_base.fate_pet_ids.Contains(pet_id))
					ret.Add(yuanfen_base);
			}
			
		}
		
		ChPet heti_cpatain_pet = PluginMM.other_role.model.GetHtPet(gcid, 1);

		if (heti_cpatain_pet!=null)
		{
			List<PetYuanfenBase
> yuanfen_bases = PetUtils.GetJihuoYuanfenBases(heti_cpatain_pet, gcid);

			foreach (PetYuanfenBase yuanfen_base in yuanfen_bases)
			{
				if (yuanfen_base.fate_pet_ids != null && yuanfen_base.fate_pet_ids.Contains(pet_id))
					ret.Add(yuanfen_base);
			}		
		}

		ChPet heti_vice_captain_pet = PluginMM.other_role.model.GetHtPet(gcid, 2);

		if (heti_vice_captain_pet != null)
		{
			List<PetYuanfenBase> yuanfen_bases = PetUtils.GetJihuoYuanfenBases(heti_vice_captain_pet, gcid);

			foreach (PetYuanfenBase yuanfen_base in yuanfen_bases)
			{
				if (yuanfen_base.fate_pet_ids!=null && yuanfen_base.fate_pet_ids.Contains(pet_id))
					ret.Add(yuanfen_base);
			}		
		}
		
		return ret;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override bool BeforeShowMainPanelCheck()
	{
		bool ret = false;
		// With no pets, a message is shown whose confirm button opens the activity main panel, and
		// false is returned. Any pet at all returns true.
		bool is_no_pet = model.PetsList.Count == 0;
		
		if(is_no_pet)
		{
			string desc = "";
			string confirm_str = Lang.GetString("890207036");
			string cancel_str = Lang.GetString("1085712118");
			
			CommonMessagePanel.ShowCustom1(desc, confirm_str, cancel_str, delegate() 
			{
				PluginMM.activityMainCtrl.ShowMainPanel("天赋寻源", "");
			});
		}
		else
			ret = true;
		
		return ret;
	}
		
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExtendPetSpace()
	{
		EquipBase item_config;
		string input_desc;
		string tip_title;
		string cancel_text;
		string hint_text;
		string dec_hint_text;
		int cur_own_num;
		int pet_count;
		int input_max_value;
		CommonBuyInfo buy_info;
		int item_id;
		int input_min_value;
		int own_count;
		
		cur_own_num = PluginMM.pet.model.en_own_pet_num;
		
		// At 300 owned slots no more space can be bought. The player only gets a message, which
		// offers the Xianji panel when function 40 is open.
		bool tmp_is_over_300 = cur_own_num >= 300;
		
		if (tmp_is_over_300)
		{
			if (PluginMM.func_open.IsFuncOpen(40))
			{
				CommonMessagePanel.ShowCustom1("", Lang.GetString("945771832"), Lang.GetString("962591384"), OnConfirmXianji);
			}
			else
			{
				CommonMessagePanel.ShowOk("", Lang.GetString("945771832"), null, null, "");
			}
			
			return;
		}
		
		// The extension item is config 21010601. Its function_value1 is the number of slots one
		// item adds, and it is used as the divisor below.
		item_config = DB.EquipBaseMap[21010601];
		
		own_count = PluginMM.packageControl.model.GetEquipNumberByID(21010601, false);
		
		item_id = 21010601;
		
		tip_title = Lang.GetString("945771906");
		cancel_text = Lang.GetString("962591384");
		input_desc = Lang.GetString("945771976", own_count, item_config.title);
		
		if (model.IsPetFull())
		{
			// When the pet list is full, two extra lines are put in front of the input
			// description.
			input_desc = Lang.GetString("945771851") + Lang.GetString("945771833") + input_desc;
		}
		
		dec_hint_text = Lang.GetString("945771963");
		hint_text = Lang.GetString("945771829");
		
		pet_count = PluginMM.pet.model.PetsList.Count;
		
		// The minimum is the fewest items needed to have one free slot above the current pet
		// count. The maximum is the number needed to reach 300. Example: 105 pets, 100 slots and 5
		// slots per item give min ceil(6/5) = 2 and max ceil(200/5) = 40.
		input_min_value = (int)Mathf.Ceil((float)(pet_count - cur_own_num + 1) / (float)item_config.function_value1);
		
		input_max_value = (int)Mathf.Ceil((float)(300 - cur_own_num) / item_config.function_value1);
		
		// The clamps keep min no larger than max and at least 1. A negative min, which happens
		// when pets are well under the slot count, becomes 1.
		if (input_min_value > input_max_value)
		{
			input_min_value = input_max_value;
		}
		
		if (input_min_value <= 0)
		{
			input_min_value = 1;
		}
		
		buy_info = new CommonBuyInfo();
		
		buy_info.itemid = item_id;
		buy_info.GetItemDesc = hint_text;
		buy_info.MoneyDesc = dec_hint_text;
		
		if (PluginMM.func_open.IsFuncOpen(40))
		{
			// With function 40 open, the second button opens the Xianji panel. Otherwise no second
			// button text or callback is passed.
			CommonNumberInputPanel.ShowBuy(input_desc, buy_info, input_min_value, input_max_value, tip_title, cancel_text, OnConfirmExtend, delegate(int value)
			{
				PluginMM.petXianjiCtrl.ShowPetXianjiPanel();
			});
		}
		else
		{
			CommonNumberInputPanel.ShowBuy(input_desc, buy_info, input_min_value, input_max_value, tip_title, "", OnConfirmExtend, null);
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnConfirmExtend(int input_value)
	{
		// Sends the number the player confirmed, which is within the min and max above, to the
		// model's add-space request.
		model.SendAddPetSpace(input_value);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnConfirmXianji()
	{
		PluginMM.petXianjiCtrl.ShowPetXianjiPanel();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowPetFullMsgBox()
	{
		int cur_own_num = PluginMM.pet.model.en_own_pet_num;
		bool tmp_is_over_300 = cur_own_num >= 300;
		
		// Below 300 slots this goes straight to the extend flow. At 300 it shows the full message,
		// and adds the Xianji button only when function 40 is open.
		if (!tmp_is_over_300)
		{
			ExtendPetSpace();
		}
		else
		if (PluginMM.func_open.IsFuncOpen(40))
		{
			string leftBtnText = Lang.GetString("962591384");
			CommonMessagePanel.ShowCustom1("", Lang.GetString("945771851"), leftBtnText, OnConfirmXianji);
		}
		else
		{
			CommonMessagePanel.ShowOk("", Lang.GetString("945771851"), null, null, "");
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetAllPetFight()
	{
		int all_fight = 0;
	
		// Adds up fight_capacity over the own fight pet and heti pets that the model returns. With
		// none, the result is 0.
		List<ChPet> cpets =  model.GetHetiAndFightCPet(0, false);
		
		foreach (ChPet cpet in cpets)
		{
			all_fight += cpet.fight_capacity;
		}
		
		return all_fight;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ChPet GetFirstEnHetiChPet()
	{
		List<ChPet> all_cpets;
		ChPet cpet_value = null;
		
		// Returns the first pet in list order that is neither fighting nor in heti, or null if
		// every pet is placed or there are no pets.
		all_cpets = PluginMM.pet.model.PetsList;

		if (all_cpets.Count > 0)
		{
			foreach (ChPet cp in all_cpets)
			{
				if (IsEnHeti(cp))
				{
					cpet_value = cp;
					break;
				}
			}
		}
		
		return cpet_value;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsEnHeti(ChPet cp)
	{
		// True when the pet is in neither the fight slot nor a heti slot, so it is free to be
		// placed.
		return !model.IsFightOrHeti(cp.id);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsHasHtFightCPet()
	{
		// Returns true as soon as one pet is in neither the fight slot nor a heti slot. With no
		// pets, or with every pet placed, it returns false.
		bool ret = false;
		
		foreach(ChPet cp in model.PetsList)
		{
			bool is_fight_heti = model.IsFightOrHeti(cp.id);
			
			if(!is_fight_heti)
			{
				ret = true;
				break;
			}
		}
		
		return ret;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public List<ChPet> GetEnChangeFightPets(int exclude_cpid)
	{
		List<ChPet> tmp_en_change_cpet = new List<ChPet>();
		PetModel tmp_pet_model = PluginMM.pet.model;
		
		foreach (ChPet cp in tmp_pet_model.PetsList)
		{
			PetBase tmp_pet_base = DB.PetBaseMap[cp.pet_id];
			
			// A pet qualifies when it is not exclude_cpid and its config sort_id is listed in
			// enable_fight_pet_sort_ids. The PetBaseMap lookup expects every pet_id to be in
			// config.
			bool is_enable = cp.id != exclude_cpid && entity.PetDefs.enable_fight_pet_sort_ids.ContainsKey(tmp_pet_base.sort_id);
			
			if(is_enable)
			{
				tmp_en_change_cpet.Add(cp);
			}
		}
		
		SortUtils.InsertionSort<ChPet>(tmp_en_change_cpet, SortCmp);
		
		return tmp_en_change_cpet;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public List<ChPet
> GetEnChangeHetiPets()
	{
		// Sorts a copy, so the model's own PetsList keeps its order.
		List<ChPet> tmp_en_change_cpet = new List<ChPet>(PluginMM.pet.model.PetsList.ToArray());
		
		SortUtils.InsertionSort<ChPet>(tmp_en_change_cpet, SortCmp);
		
		return tmp_en_change_cpet;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static int SortCmp(object a, object b)
	{
		bool is_free_new_cpet;
		
		bool is_free_on_cpet;
		
		int flag = 0;
	
		PetBase new_pet_base = DB.PetBaseMap[((ChPet)a).pet_id];
		
		PetBase pet_base = DB.PetBaseMap[((ChPet)b).pet_id];

		// A pet counts as free when it is neither the fight pet nor listed in HeTiCPids. HeTiCPids
		// must be non-null here.
		is_free_new_cpet = ((ChPet)a).id != PluginMM.pet.model.FightCPid && PluginMM.pet.model.HeTiCPids.IndexOf(((ChPet)a).id) == -1;

		is_free_on_cpet = ((ChPet)b).id != PluginMM.pet.model.FightCPid && PluginMM.pet.model.HeTiCPids.IndexOf(((ChPet)b).id) == -1;

		// Free pets sort before placed ones. Within the same group, higher fight_capacity comes
		// first, and equal capacity gives 0, which leaves insertion order unchanged. The config
		// lookups at the top run, but their results are not used in the comparison.
		if (!is_free_new_cpet && is_free_on_cpet)
		{
			flag = 1;
		}
		else if (is_free_new_cpet && !is_free_on_cpet)
		{
			flag = -1;
		}
		else if (((ChPet)a).fight_capacity < ((ChPet)b).fight_capacity)
		{
			flag = 1;
		}
		else if (((ChPet)a).fight_capacity > ((ChPet)b).fight_capacity)
		{
			flag = -1;
		}
		
		return flag;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetQishiPetsStarSum()
	{
		int star_sum;
		List<qishiInfo> qishis;
		entity.ChPet tmp_chpet;
		
		star_sum = 0;
		
		qishis = PluginMM.qishi.model.qishiList;
		
		if (qishis == null)
		{
			star_sum = 0;
		}
		else
		{
			foreach (qishiInfo qishi in qishis)
			{
				// Only qishi entries with a positive ch_petid hold a pet. Each one must be in
				// PetsDict for its star to be added. A null qishiList gives 0.
				if (qishi.ch_petid > 0)
				{
					tmp_chpet = model.PetsDict[qishi.ch_petid];
					
					star_sum = star_sum + tmp_chpet.star;
				}
			}
		}
		
		return star_sum;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Dictionary<string, List<double>> GetPetTianfuEffectsForFight(ObjBehaviour role, out Dictionary<string, List<double>> tianfu_effects_dic_fight)
	{
		var tianfu_effects_dic = new Dictionary<string, List<double>>();
		tianfu_effects_dic_fight = new Dictionary<string, List<double>>();
		
		// The fight pet's effects go into the out dictionary only while its hp is above 0. The out
		// and in pets add into one shared dictionary, which is returned.
		bool is_fight_alive = role.FightPet != null && role.FightPet.Data.hp > 0 && role.fight_pet_attrib != null;
		if(is_fight_alive)
			tianfu_effects_dic_fight = GetChPetTianfuEffectsForFight(role.fight_pet_attrib, true, false, null);

		bool is_out_alive = role.pet_out_attrib != null && role.Data.pet_hp_out > 0;
		if (is_out_alive)
		{
			GetChPetTianfuEffectsForFight(role.pet_out_attrib, true, false, tianfu_effects_dic);
		}
		
		bool is_in_alive = role.pet_in_attrib != null && role.Data.pet_hp_in > 0;
		if (is_in_alive)
		{
			// The in pet passes is_shouji as true only when the out pet's hp is 0 or below, so its
			// heti_active_sort 1 effects count only once the out pet is down.
			GetChPetTianfuEffectsForFight(role.pet_in_attrib, role.Data.pet_hp_out <= 0, false, tianfu_effects_dic);
		}
		
		Hashtable dic = entity.PetConfig.fight_pet_effect_master_types;
		List<string> duplicate_value_effect_types = new List<string>();
		
		// For master effect types found in both dictionaries, only the larger first value is kept.
		// If the out/in value is greater than or equal to the fight value, the key is dropped from
		// the fight dictionary; otherwise it is dropped from the returned one. Example: fight 0.2
		// and out 0.3 keeps 0.3 in the returned dictionary only.
		foreach(string effect_key in tianfu_effects_dic_fight.Keys)
		{
			var values = tianfu_effects_dic_fight[effect_key];
			
			if(dic.ContainsKey(effect_key))
				if(tianfu_effects_dic.ContainsKey(effect_key))
				{
					var t_values = tianfu_effects_dic[effect_key];
					
					if(t_values[0] >=values[0])
						duplicate_value_effect_types.Add(effect_key);
					else
						tianfu_effects_dic.Remove(effect_key);
				}
		}
		
		// Removals are gathered first and applied after the loop, because removing keys while
		// enumerating Keys would throw.
		foreach(string effect_key in duplicate_value_effect_types)
		{
			tianfu_effects_dic_fight.Remove(effect_key);
		}
		
		return tianfu_effects_dic;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Dictionary<string, List<double>> GetChPetTianfuEffectsForFight(ChPet ch_pet, bool is_shouji, bool is_dead, Dictionary<string, List<double>> tianfu_effects_dic = null)
	{
		// When a dictionary is passed in, results are merged into it and the same instance is
		// returned, which is how several pets' effects are combined.
		if(tianfu_effects_dic==null)
			tianfu_effects_dic = new Dictionary<string, List<double>>();
	
		PetBase petbas = DB.PetBaseMap[ch_pet.pet_id];
		
		if(petbas.add_star <= 0)
			return tianfu_effects_dic;
		
		// Counts completed add_star steps. Example: star 7 with add_star 3 gives 2, so only
		// entries keyed 1 or 2 apply. An add_star of zero or less returns early, which avoids
		// dividing by zero.
		int xz_num = ch_pet.star / petbas.add_star;
		
		if(petbas.huanhua_tianfu_ids == null)
			return tianfu_effects_dic;
		
		Hashtable jihuo_ids = petbas.huanhua_tianfu_ids;
	
		
		foreach (DictionaryEntry de in jihuo_ids)
		{
			int star_num = Convert.ToInt32(de.Key);
			ArrayList values;
			
			// A config value may be a single id or an ArrayList of ids. A single id is wrapped so
			// both shapes share the loop below.
			if (de.Value is ArrayList)
			{
				values = de.Value as ArrayList;
			}
			else
			{
				int base_id = Convert.ToInt32(de.Value);
				ArrayList t_ids = new ArrayList();
				t_ids.Add(base_id);
				values = t_ids;
			}


			foreach (var v in values)
			{
				int base_id = Convert.ToInt32(v);

				if (star_num <= xz_num)
				{
					var tf_base = DB.PetTianfuBaseMap[base_id];
					
					// Only sort_id 0 tianfu with a non-base effect type are combat effects.
					// Sort_id 1 tianfu give buffers instead, as GetTianfuBufferIdsForDead shows.
					if(tf_base.sort_id==0 && !EntityUtils.isBaseEffectType(tf_base.effect_type))
					{
						string effType = tf_base.effect_type;
						bool isValidEffType = false;
						
						// In dead mode only is_dead_trigger entries count. In live mode those are
						// skipped; heti_active_sort 0 always counts, and heti_active_sort 1 counts
						// only when is_shouji is true.
						if(is_dead)
						{
							if(tf_base.is_dead_trigger == 1)
								isValidEffType = true;
						}
						else
						{
							if(tf_base.is_dead_trigger == 1)
								isValidEffType = false;
							else
							{
								if( (is_shouji && tf_base.heti_active_sort == 1) || tf_base.heti_active_sort == 0)
								{
									isValidEffType = true;
								}
							}
						}
						
						if(isValidEffType)
						{	
							List<double> old_values;
							
							if(!tianfu_effects_dic.ContainsKey(effType))
								old_values = new List<double>(){0.0, 0.0, 0.0, 0.0};
							else
								old_values = tianfu_effects_dic[effType];
							
							tianfu_effects_dic[effType] = old_values;
							
							double old_value1 = old_values[0];
							
							if(tf_base.is_leijia_effect_value1==1)//累加
								old_values[0] = old_values[0] + tf_base.effect_value1;
							else
							{					
								if(old_value1 < tf_base.effect_value1)
									old_values[0] = tf_base.effect_value1;
							}
							
							// Values 2 to 4 are overwritten by whichever matching tianfu is
							// processed last. Hashtable order is not defined, so when several
							// tianfu share a type these values follow enumeration order.
							old_values[1] = tf_base.effect_value2;
							old_values[2] = tf_base.effect_value3;
							old_values[3] = tf_base.effect_value4;
							
							tianfu_effects_dic[effType] = old_values;
						}
					}
				}
			}
		}
		
		return tianfu_effects_dic;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public List<int> GetTianfuBufferIdsForDead(ChPet ch_pet)
	{
		var ret = new List<int>();
		
		PetBase petbas = DB.PetBaseMap[ch_pet.pet_id];
		
		// Uses the same star-step rule as above. It returns an empty list when add_star is 0 or
		// less, but null when huanhua_tianfu_ids is missing, so callers must handle both.
		if(petbas.add_star <= 0)
			return ret;
		
		int xz_num = ch_pet.star / petbas.add_star;
		
		if(petbas.huanhua_tianfu_ids == null)
			return null;
		
		Hashtable jihuo_ids = petbas.huanhua_tianfu_ids;
	
		
		foreach (DictionaryEntry de in jihuo_ids)
		{
			int star_num = Convert.ToInt32(de.Key);
			ArrayList values;
			
			if (de.Value is ArrayList)
			{
				values = de.Value as ArrayList;
			}
			else
			{
				int base_id = Convert.ToInt32(de.Value);
				ArrayList t_ids = new ArrayList();
				t_ids.Add(base_id);
				values = t_ids;
			}

			foreach (var v in values)
			{
				int base_id = Convert.ToInt32(v);

				if (star_num <= xz_num)
				{
					var tf_base = DB.PetTianfuBaseMap[base_id];
					
					// Only sort_id 1 tianfu give a buffer id. Duplicate buffer ids from different
					// entries are all added.
					if(tf_base.sort_id==1)
					{
						ret.Add(tf_base.buffer_id);
					}
				}
			}
		}
		
		return ret;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnClickChatLink(string id)
	{
		Dictionary<string, string> query;

		// Handles only links with this prefix. Missing gcid, cpid or itemid query keys default to
		// 0.
		if (id.StartsWith("act://dormera/showpetinfo"))
		{
			query = TextParser.ParseUrl(id, null);
			ulong gcid = StringDictUtils.GetULong(query, "gcid", 0);
			int cpid = StringDictUtils.GetInt(query, "cpid", 0);
			int petId = StringDictUtils.GetInt(query, "itemid", 0);

			ShowOtherPlayerPet(gcid, petId , cpid);
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowOtherPlayerPet(ulong gcid, int pet_id, int cpid)
	{
		ChPet tmp_chpet;

		// Falls back to a new ChPet built from pet_id when no cached pet is found. The cpid is
		// then forced onto it, so the info panel shows the pet under the link's id. The other
		// role's info and pet are requested before the panel opens.
		tmp_chpet = PluginMM.pet.model.GetPet(cpid, gcid, true, false);

		if (tmp_chpet == null)
		{
			tmp_chpet = PluginMM.pet.model.NewChPet(pet_id);
		}

		PluginMM.other_role.model.RequestRoleInfo(gcid, true);
		PluginMM.other_role.model.SendGetOtherChPet(gcid, cpid);
		
		tmp_chpet.id = cpid;

		SingePetInfoPanel.ShowPetInfo(tmp_chpet, gcid);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsActiveYuanfen(ChPet ch_pet, PetYuanfenBase yuanfen_base, ulong gcid = 0)
	{
		bool ret = false;
	
		// Pets in qishi are judged only by baowu equipment, through IsActiveQishiBWYuanfen. Any
		// other pet must be fighting or in heti, or the result is false.
		if(PluginMM.other_role.model.isChPetInQishi(ch_pet.id, gcid))
		{
			return IsActiveQishiBWYuanfen(ch_pet, yuanfen_base, gcid);
		}
		
		if(!model.IsFightOrHeti(ch_pet.id, gcid))
		{
			return false;
		}
	
		// A yuanfen with baowu equipment is checked only for that equipment, even if it also lists
		// fate pets.
		if(yuanfen_base.baowu_equip_ids!=null && yuanfen_base.baowu_equip_ids.Count > 0)
		{
			Dictionary<int, PetBaowuItem> petEsbarMap = null;
			
			int bar_id = PluginMM.pet.GetBarId(ch_pet.id, gcid);
	
			if(bar_id >= 0)
			{
				petEsbarMap = PluginMM.petEquipControl.model.FindPetEquipBar(bar_id, gcid);
			}
			
			if(petEsbarMap!=null)
			{
				// Every listed equipment id must be the item in its equip_sort_id slot on this
				// pet's bar. The first mismatch stops the loop and gives false.
				foreach(int equip_id in yuanfen_base.baowu_equip_ids)
				{
					EquipBase equipBase =  DB.EquipBaseMap[equip_id];
					int equip_sort_id = equipBase.equip_sort_id;
					
					if(petEsbarMap.ContainsKey(equip_sort_id))
					{
						ret = petEsbarMap[equip_sort_id].equip_id == equip_id;
					}
					else
						ret = false;
					
					if(!ret)
						break;
				}
			}
			else
				ret = false;
		}
		else if(yuanfen_base.fate_pet_ids!=null && yuanfen_base.fate_pet_ids.Count > 0)
		{
			OtherRoleModel other_role_model = PluginMM.other_role.model;
			
			// Every fate pet id must be fighting, in heti or in qishi for the given player. The
			// first one missing gives false. An empty list falls through to false.
			foreach(int petid in yuanfen_base.fate_pet_ids)
			{
				ret = model.IsFightOrHetiByPetId(petid, gcid) || other_role_model.isPetbaseInQishi(petid, gcid);
				if(!ret)
					break;
			}
		}
		else
			ret = false;
		
		return ret;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsActiveQishiBWYuanfen(ChPet ch_pet, PetYuanfenBase yuanfen_base, ulong gcid = 0)
	{
		bool ret = false;
		
		// Checks only baowu equipment. A yuanfen with only fate pets, or a pet with no bar (bar_id
		// below 0, so no equip map), gives false.
		if(yuanfen_base.baowu_equip_ids!=null && yuanfen_base.baowu_equip_ids.Count > 0)
		{
			Dictionary<int, PetBaowuItem> petEsbarMap = null;
			
			int bar_id = PluginMM.pet.GetBarId(ch_pet.id, gcid);
	
			if(bar_id >= 0)
			{
				petEsbarMap = PluginMM.petEquipControl.model.FindPetEquipBar(bar_id, gcid);
			}
			
			foreach(int equip_id in yuanfen_base.baowu_equip_ids)
			{
				if(petEsbarMap!=null)
				{
					EquipBase equipBase =  DB.EquipBaseMap[equip_id];
					int equip_sort_id = equipBase.equip_sort_id;
					
					if(petEsbarMap.ContainsKey(equip_sort_id))
					{
						ret = petEsbarMap[equip_sort_id].equip_id == equip_id;
					}
					else
						ret = false;
				}
				else
					ret = false;
				
				if(!ret)
					break;
				
			}

		}
		else
		{
			ret = false;
		}
		
		return ret;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnPetEquipBarInit()
	{
		model.InitJihuoYuanfenBases();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool isMatchFateForQishi(int pet_id)
	{
		bool ret = false;
		
		// True when the own fight pet or either heti pet, at its current jieshu, has a yuanfen
		// that matches pet_id. The checks stop at the first match.
		ChPet fightPet = model.GetFightPet(true);
		
		if(fightPet != null && PetUtils.IsHasMatchYuanfenForPet(fightPet.pet_id, pet_id, fightPet.jieshu))
		{
			return true;
		}
		
		ChPet firstHeti = model.GetHtPet(1, true);
		
		if(firstHeti != null && PetUtils.IsHasMatchYuanfenForPet(firstHeti.pet_id, pet_id, firstHeti.jieshu))
		{
			return true;
		}
		
		ChPet secondHeti = model.GetHtPet(2, true);
		
		if(secondHeti != null && PetUtils.IsHasMatchYuanfenForPet(secondHeti.pet_id, pet_id, secondHeti.jieshu))
		{
			ret = true;
		}
	
		return ret;
	}
	
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsHasJihuoNewYuanfen()
	{
		qishiModel qs_model = PluginMM.qishi.model;
		
		bool ret = false;
		
		foreach(ChPet chpet in model.PetsList)
		{
			// Looks only at pets that are not fighting, not in heti and not in a troop. It returns
			// true as soon as placing one of them would activate a yuanfen that is not active yet.
			if(!model.IsFightOrHeti(chpet.id) && !qs_model.isPetInTroop(chpet.id))			
			{
				if(IsEnJihuoNewYuanfenByPetId(chpet.pet_id))
				{
					ret = true;
					break;
				}
			}
		}
		
		return ret;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsEnJihuoNewYuanfenByPetId(int pet_id, ulong gcid = 0, bool is_get_buffer = false)
	{
		// Scans the inactive yuanfen of the current fight and heti pets, and returns true when any
		// of them lists pet_id as a fate pet.
		List<ChPet> cur_cpet = model.GetHetiAndFightCPet(gcid, false);
		
		if(cur_cpet == null)
			return false;
		
		foreach(ChPet cpet in cur_cpet)
		{
			List<PetYuanfenBase> yuanfenBts = PetUtils.GetNoJihuoYuanfenBases(cpet, gcid, is_get_buffer);
			
			foreach(PetYuanfenBase yuanfenBase in yuanfenBts)
			{
				if (yuanfenBase.fate_pet_ids != null && yuanfenBase.fate_pet_ids.Contains(pet_id))
				{			
					return true;		
				}
			}
		}
		
		return false;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GetPetEachEvaluateScore(out int upgrade_score, out int huanhua_score, out int zizhi_score)
	{		
		ChPet fight = model.GetFightPet(false);
		
		// The heti pet at index 2 is taken as captain, and index 1 as first heti. Each empty slot
		// adds 0 to each score.
		ChPet captain = model.GetHtPet(2, false);
		
		ChPet first_heti = model.GetHtPet(1, false);
		
		PetBase fight_base;
	
		if (fight != null)
			fight_base = DB.PetBaseMap[fight.pet_id];
		else
			fight_base = null;
		
		PetBase captain_base;

		if (captain != null)
			captain_base = DB.PetBaseMap[captain.pet_id];
		else
			captain_base = null;
		
		PetBase first_heti_base;

		if (first_heti != null)
			first_heti_base = first_heti_base = DB.PetBaseMap[first_heti.pet_id];
		else
			first_heti_base = null;		
		
		zizhi_score = (fight_base==null?0:fight_base.aptitude) + (captain_base==null?0:captain_base.aptitude) + (first_heti_base==null?0:first_heti_base.aptitude);
		
		// The huanhua score adds up star / add_star for each filled slot and skips a zero
		// add_star. Example: star 9 and add_star 3 give 3 for that pet.
		huanhua_score = (fight!=null && fight_base.add_star!=0?fight.star / fight_base.add_star:0)
		+ (captain!=null && captain_base.add_star!=0?captain.star / captain_base.add_star:0)
		+ (first_heti!=null && first_heti_base.add_star!=0?first_heti.star / first_heti_base.add_star:0);
		
		upgrade_score = (fight==null?0:fight.level) + (captain==null?0:captain.level) + (first_heti==null?0:first_heti.level);
		
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ChPet GetChPetByItemBarOrderBy(int itembar_order_by, ulong gcid)
	{
		ChPet chpet = null;

		// Maps pairs of item bar order values to the other player's fight pet, first heti or
		// second heti. Any other value returns null.
		if (itembar_order_by == 23 || itembar_order_by == 24)
		{
			chpet = PluginMM.other_role.model.GetFightPet(gcid);
		}
		else if (itembar_order_by == 25 || itembar_order_by == 26)
		{
			chpet = PluginMM.other_role.model.GetHtPet(gcid, 1);
		}
		else if (itembar_order_by == 27 || itembar_order_by == 28)
		{
			chpet = PluginMM.other_role.model.GetHtPet(gcid, 2);
		}
		
		return chpet;
	}
}
