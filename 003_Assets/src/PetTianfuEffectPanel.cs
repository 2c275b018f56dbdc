/*
 * Shows a text for the pet held in cur_ch_pet. Each time the panel is shown, it builds that text
 * from the pet's id, star and troop membership, then writes it into the child named "word".
 */
using UnityEngine;
using UnityEngine.UI;

internal class PetTianfuEffectPanel : mygui2.MyPanel2
{
	/// <summary>
	/// Must be set before the panel is shown, because UpdateUI reads it with no null check.
	/// </summary>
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
		// The troop flag is looked up on every show, so the text follows the pet's current troop
		// state.
		string str = PetUtils.GetTianfusEffectStr(cur_ch_pet.pet_id, cur_ch_pet.star, false, PluginMM.qishi.model.isPetInTroop(cur_ch_pet.id));
		mygui_ext.SetText(base.FindChild("word"), str);
	}
}
