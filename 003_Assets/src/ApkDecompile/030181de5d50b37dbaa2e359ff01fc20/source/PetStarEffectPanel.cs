/*
 * Builds a rich-text list of a pet's star effects and shows it in the "word" child when the panel
 * is shown. OnShow calls UpdateUI, which looks up the pet's base data by cur_ch_pet.pet_id and
 * walks its huanhua_addi_effects entries. Each entry is styled as active or normal by comparing
 * the pet's current star with the entry's star threshold, so cur_ch_pet must be set before the
 * panel is shown.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

internal partial class PetStarEffectPanel : mygui2.MyPanel2
{
	public entity.ChPet cur_ch_pet;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInit()
	{
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnShow()
	{
		UpdateUI();
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnHide()
	{
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateUI()
	{
		if (!base.Visible)
		{
			return;
		}
		entity.PetBase pet_basre = DB.PetBaseMap[cur_ch_pet.pet_id];
		ArrayList kuohuas = pet_basre.huanhua_addi_effects;
		string t = "";
		// Decides once, before the loop, whether thresholds may get the extra round suffix.
		bool is_enable_eff = entity.PetDefs.enable_fight_pet_sort_ids.ContainsKey(pet_basre.sort_id);
		for (int i = 0; i < kuohuas.Count; i++)
		{
			int star = cur_ch_pet.star;
			Hashtable kuohua_item = kuohuas[i] as Hashtable;
			int kuohua = Convert.ToInt32(kuohua_item[ConstConfigFieldName.STAR]);
			string key = Convert.ToString(kuohua_item[ConstConfigFieldName.EN_NAME]);
			string value = Convert.ToString(kuohua_item[ConstConfigFieldName.VALUE]);
			// An entry counts as reached when star >= threshold: with star 30, a 20 entry gets the
			// active styles and a 40 entry the normal ones.
			UnityEngine.UI.TextStyleId star_style = (star >= kuohua) ? UnityEngine.UI.TextStyleId.PET_STAR_ACTIVE : UnityEngine.UI.TextStyleId.PET_STAR_EFF_NORMAL;
			UnityEngine.UI.TextStyleId style = (star >= kuohua) ? UnityEngine.UI.TextStyleId.PET_STAR_EFF_ACTIVE : UnityEngine.UI.TextStyleId.PET_STAR_EFF_NORMAL;
			string roundStr = "";
			// The suffix appears only for allowed sort ids and for thresholds that are positive
			// multiples of 20, so 60 passes 60 / 20 = 3 to EFF_POINT.
			if (is_enable_eff && kuohua % 20 == 0 && kuohua >= 20)
			{
				roundStr = ConstString.CH_SEP1 + Lang.GetString(ConstLang.EFF_POINT, kuohua / 20) + ConstString.CH_SEP2;
			}
			t = t + HtmlUtils.SetColor(string.Concat(ConstString.SPACE, Lang.GetString(ConstLang.STAR_EFFECT), "：", kuohua, ConstString.CH_SEP), star_style);
			t = t + HtmlUtils.SetColor(Lang.GetString(ConstLang.STAR_EFF_ATTR_PREFIX + key) + ConstString.SPACE + value + roundStr, style) + "<br>";
		}
		t = t.TrimEnd();
		// Lists of three or fewer entries get STAR_EFF_FILL appended.
		if (kuohuas.Count <= 3)
		{
			t += ConstString.STAR_EFF_FILL;
		}
		mygui_ext.SetText(base.FindChild("word"), t);
	}
}
