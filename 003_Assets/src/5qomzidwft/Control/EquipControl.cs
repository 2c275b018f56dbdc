/*
 * Builds equipment display data and tip popups on the client. After app init, a handler on the UI
 * tips event checks the runtime type of the tip data and opens the matching tip panel. For ChEquip
 * it first looks up the base record to choose the panel. The attribute methods read base records
 * from DB.EquipBaseMap and turn effect values into formatted strings; the three addi overloads all
 * end in the one that sorts entries by quality. The rest send a pet view request, reuse one avatar
 * renew panel, search for a higher-aptitude equip and test price table keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;

public class EquipControl : Control
{
	public EquipModel model;
	AvatarRenewPanel _avatar_renew_panel;
	public override void OnAppInit()
	{
		// Once registered, ShowTipsEvent runs for every tip raised through UILogic; the shown code
		// never removes it.
		mygui2.UILogic.ShowTipsEvent += new Action<object>(ShowTipsEvent);
	}
	void ShowTipsEvent(object tips_data)
	{
		// The first matching type wins, and tip data of any other type opens nothing.
		if (tips_data is entity.EquipBase)
		{
			PluginMM.packageControl.showItemTip(tips_data as entity.EquipBase);
		}
		else if (tips_data is entity.ChItemPackage)
		{
			PluginMM.packageControl.showItemTip(tips_data as entity.ChItemPackage);
		}
		else if (tips_data is entity.PetBaowuItem)
		{
			PetEquipTipsPanel.Show(tips_data, 0, true);
		}
		else if (tips_data is entity.ChEquip)
		{
			entity.ChEquip chequip = tips_data as entity.ChEquip;
			entity.EquipBase base_info0 = DB.EquipBaseMap[chequip.equip_id];
			// Predicates are tried in this order, so an equip matching several goes to the first;
			// anything unmatched gets the generic tip with only the base record.
			if (EquipUtils.IsBaowu(base_info0))
			{
				PetEquipTipsPanel.ShowOtherPlayerBaowu(chequip.id, chequip.equip_id, 0);
			}
			else if (EquipUtils.IsRune(base_info0.equip_sort_id))
			{
				RuneTipsPanel.Show(chequip.id, chequip.equip_id);
			}
			else if (EquipUtils.IsZhBei(base_info0))
			{
				EquipTipsPanel.ShowZhbei(chequip, true, 0, true);
			}
			else if (EquipUtils.IsSprite(base_info0.equip_sort_id))
			{
				SpriteTipsPanel.Show(chequip.id, chequip.equip_id);
			}
			else
			{
				EquipTipsPanel.Show(base_info0, null);
			}
		}
	}
	// 请求他人宠物的信息 (他人界面里只要宠物的简单信息时)
	public void SendRequestSimpleChPet(ulong gcid, int cpid)
	{
		PackViewCharacter.C2B_CHARACTERS_VIEW_OTHER_CHPET msg = new PackViewCharacter.C2B_CHARACTERS_VIEW_OTHER_CHPET();
		msg.cpid = cpid;
		msg.view_gcid = gcid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHARACTERS_VIEW_OTHER_CHPET, msg);
	}

	public void ShowAvatarRenewPanel(int ch_equip_id, int equip_id)
	{
		// The panel is created once and reused; each call overwrites its ids before showing it.
		if (_avatar_renew_panel == null)
		{
			_avatar_renew_panel = new AvatarRenewPanel();
		}
		_avatar_renew_panel.avatar_ch_equip_id = ch_equip_id;
		_avatar_renew_panel.avatar_equip_id = equip_id;
		ShowPanel(ref _avatar_renew_panel, true);
	}
	/**
	 * 物品基础属性
	 * */
	public List<string> GetEquipBasicAttribString(int equip_id, int jinglian_lev = 0)
	{
		// Indexing the map throws if equip_id has no base record.
		entity.EquipBase base_info = DB.EquipBaseMap[equip_id];
		// Missing or empty base effects give an empty list, not null.
		if (base_info.base_effect_values == null || base_info.base_effect_values.Count == 0)
			return new List<string>();
		entity.EffectsForFight full_effect_values = new entity.EffectsForFight();
		ConvertUtils.SetProperty(full_effect_values, base_info.base_effect_values);
		if (jinglian_lev > 0)
		{
			// Every value is scaled by 1 + level × coefficient of that level, e.g. level 2 with
			// coefficient c multiplies by 1 + 2c; the level must be a valid index into the
			// coefficient array.
			EntityUtils.EntityObjValuesMulti(ref full_effect_values, 1 + jinglian_lev * entity.EquipConfig.jinglian_effect_perc_coeffs[jinglian_lev]);
		}
		return EquipUtils.FormatEffectStr(full_effect_values, Lang.LANG_SPECIAL1, false, false, true);
	}
	/**
	 * 物品附加属性
	 * */
	public List<KeyValuePair<int, string>> GetEquipAddiAttribString(int ch_equip_id, int equip_id)
	{
		// Resolves the record from the model, then uses the ChEquip overload.
		entity.ChEquip equip_info = model.GetEquipInfo(ch_equip_id, equip_id);
		return GetEquipAddiAttribString(equip_info);
	}
	public List<KeyValuePair<int, string>> GetEquipAddiAttribString(entity.ChEquip ch_equip)
	{
		return GetEquipAddiAttribString( ch_equip.equip_id, ch_equip.addi_effect_values);
	}
	public List<KeyValuePair<int, string>> GetEquipAddiAttribString(int equip_id, List<entity.EquipAttrEffect> addi_effect_values)
	{
		// The lookup comes before the empty check, so an unknown equip_id throws even with no
		// additional effects; only its quality is used.
		entity.EquipBase base_info = DB.EquipBaseMap[equip_id];
		List<KeyValuePair<int, string>> str_list = new List<KeyValuePair<int, string>>();
		if (addi_effect_values == null || addi_effect_values.Count == 0)
			return str_list;

		List<KeyValuePair<int, KeyValuePair<string, int>>> addi_kv_list = new List<KeyValuePair<int, KeyValuePair<string, int>>>();
		foreach (entity.EquipAttrEffect attr_effect in addi_effect_values)
		{
			// Each effect contributes only its first nonzero field, and entries whose value is not
			// positive are dropped.
			KeyValuePair<string, int> kv = EntityUtils.GetEntityFirstNo0KV(attr_effect);
			if(kv.Value > 0)
			{
				// The key holds the equip's base quality, which is the same for every entry and
				// feeds GetAddiEffectQuality together with field name and value.
				KeyValuePair<int, KeyValuePair<string, int>> kv_sort = new KeyValuePair<int, KeyValuePair<string, int>>(base_info.quality, kv);
				addi_kv_list.Add(kv_sort);
			}
		}
		SortUtils.InsertionSort(addi_kv_list, AddiEffectValuesSortCmp);
		for (int i = 0; i < addi_kv_list.Count; ++i)
		{
			KeyValuePair<int, KeyValuePair<string, int>> kv = addi_kv_list[i];
			int quality = EquipUtils.GetAddiEffectQuality(kv.Value.Key, kv.Value.Value, kv.Key);
			// Text is the localized attribute name, found by prefix plus field name, then the
			// separator and the value; the quality is paired with it for the caller.
			string str = string.Concat(Lang.GetString(Lang.LANG_ATT_FIGHT + kv.Value.Key), Lang.LANG_SPECIAL1, kv.Value.Value);
			KeyValuePair<int,string> qual_str = new KeyValuePair<int, string>(quality, str);
			str_list.Add(qual_str);
		}
		return str_list;
	}
	/// <summary>
	/// Returns -1 when a has the higher computed quality, so higher quality sorts first; equal
	/// quality with the same field name gives 0, otherwise 1.
	/// </summary>
	int AddiEffectValuesSortCmp(KeyValuePair<int, KeyValuePair<string, int>> a, KeyValuePair<int, KeyValuePair<string, int>> b)
	{
		int a_quality = EquipUtils.GetAddiEffectQuality(a.Value.Key, a.Value.Value, a.Key);
		int b_quality = EquipUtils.GetAddiEffectQuality(b.Value.Key, b.Value.Value, b.Key);
		if (a_quality < b_quality)
			return 1;
		else if (a_quality > b_quality)
			return -1;
		else if (a.Value.Key == b.Value.Key)
			return 0;
		return 1;
	}
	/**
	 * 炼制属性(强化 洗练)
	 * */
	public List<string> GetEquipStrongAttribString(int ch_equip_id, int equip_id, entity.ChItemStrong item_strong)
	{
		// A null strong record counts as level 0 and refine level 0.
		int lev = item_strong != null ? item_strong.level : 0;
		int jl_lev = item_strong != null ? item_strong.jl_lev : 0;
		Hashtable ht1 = EquipUtils.GetStrongValueByEquipLevel(equip_id, lev, jl_lev, false);
		// Here null passes through to the caller, unlike the basic attribute method, which returns
		// an empty list.
		if (ht1 == null)
			return null;
		return EquipUtils.FormatEffectStr(ht1, Lang.LANG_SPECIAL1, false, false, true);
	}
	/// <summary>
	/// Candidates are normal equips of the same sort and profession (0 matches any), with aptitude
	/// at least the limit and, if checked, juewei level not above the current peerage. With current
	/// aptitude 4 the first candidate of aptitude 5 returns at once; otherwise the lowest aptitude
	/// above 5 is kept, the earliest on ties, or null if none.
	/// </summary>
	public entity.EquipBase GetBetterAptitudeEquip(int equip_id, int aptitude_limit = 5, bool is_check_juewei = true)
	{
		int cur_peerage = PluginMM.target.model.CurPeerage;
		entity.EquipBase cur_equip = DB.EquipBaseMap[equip_id];
		entity.EquipBase zhuang_equip = null;
		int cur_aptitude = cur_equip.aptitude;
		int cur_equip_sort = cur_equip.equip_sort_id;
		int cur_prof = PluginMM.role.model.role.prof;
		// For sort 1014 the limit becomes 3 whatever was passed.
		if (cur_equip.equip_sort_id == 1014)//剑炉
			aptitude_limit = 3;
		foreach (entity.EquipZBBase bi in DB.EquipZBBaseList)
		{
			if (bi.is_normal_zb != 1)
				continue;
			if (cur_prof != bi.prof && bi.prof != 0)
				continue;
			if (bi.aptitude < aptitude_limit)
				continue;
			if (is_check_juewei && bi.juewei_level > cur_peerage)
				continue;
			if (bi.equip_sort_id != cur_equip_sort)
				continue;
			if (bi.aptitude == cur_aptitude + 1)
				return bi;
			if (bi.aptitude <= cur_aptitude + 1)
				continue;
			if (zhuang_equip == null || zhuang_equip.aptitude > bi.aptitude)
				zhuang_equip = bi;
		}
		return zhuang_equip;
	}
	public bool IsAvatarEnRenew(int equip_id)
	{
		// Reads the price table through PluginMM.equipControl, not this instance's model.
		var dic = PluginMM.equipControl.model.FunctionPrice;
		List<string> equips = new List<string>();
		equips.Add("284_21,281_26,317_30,293_6,298_7,243_4,252_8,255_9,240_10,201_11,207_12,202_13,209_14");
		equips.Add("284_2,281_2,317_2,293_2,298_2,243_2,252_2,255_2,240_2,201_2,207_2,202_2,209_2");
		equips.Add("284_3,281_3,317_3,293_3,298_3,243_3,252_3,255_3,240_3,201_3,207_3,202_3,209_3");
		equips.Add("284_20,281_25,317_29,293_33,298_34,243_35,252_36,255_37,240_38,201_39,207_40,202_41,209_42");
		// Each whole group string forms one key "Apparel_" + group + "_" + equip_id; true if any
		// of the four keys is in the table.
		foreach (var i in equips)
		{
			var vasters = "Apparel_" + i + "_" + equip_id;
			if (dic.ContainsKey(vasters))
			{
				return true;
			}
		}
		return false;
	}
}
