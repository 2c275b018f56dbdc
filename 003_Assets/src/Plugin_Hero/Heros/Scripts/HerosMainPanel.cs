/*
 * Shows the hero-challenge main panel, with a money bar and looping effects on four item cells and
 * a card back, plus a remaining-time label and a level label for each current gate. OnShow
 * subscribes UpdateUI to the model's hero-info update event and OnHide unsubscribes it, so the
 * labels refresh only while the panel is visible. The effect list and back-effect field are shared
 * by UpdateUI and CheckEffectVisable, which start and stop the effects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using mygui2;

public class HerosMainPanel : MyPanel2
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		this._moneybar = new MoneyBarLogic(this);
		this._moneybar.MoneyMask = MoneyMask.Luck |
			MoneyMask.Gold |
			MoneyMask.Ingot |
			MoneyMask.Vigor;
		this._model = PluginMM.heros.model;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// Clearing these makes the UpdateUI call below create the effects again.
		this._effect_list.Clear();
		this._back_effect = null;
		this._model.EventHeroInfoUpdate += this.UpdateUI;
		UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		this._effect_list.Clear();
		this._back_effect = null;
		this._model.EventHeroInfoUpdate -= this.UpdateUI;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CheckEffectVisable(bool visable)
	{
		bool flag = visable;
		if (flag)
		{
			this.UpdateUI();
			return;
		}
		// When hidden, every effect is stopped and its reference dropped, so a later call with
		// true recreates them.
		List<SimpleEffect>.Enumerator enumerator = this._effect_list.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				SimpleEffect simpleEffect = enumerator.Current;
				simpleEffect.StopNow();
			}
		}
		finally
		{
			enumerator.Dispose();
		}
		this._effect_list.Clear();
		bool flag2 = this._back_effect != null;
		if (flag2)
		{
			this._back_effect.StopNow();
			this._back_effect = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		if (this._model.HeorsInfo == null)
		{
			return;
		}
		uint num = PluginMM.counter.GetRemainTime(115);
		// Effects are created only when the list is empty, so repeated updates from the model
		// event do not stack duplicates.
		bool flag = this._effect_list.Count == 0;
		if (flag)
		{
			for (int i = 1; i <= 4; i++)
			{
				GameObject gameObject = base.FindChild(string.Format("Control/background/Panel/Cell/Item{0}/Attach", i), false, true);
				// For example, i = 1 gives (3407238 + 1) * 10 = 34072390.
				int num2 = (3407238 + i) * 10;
				SimpleEffect simpleEffect = base.PlayEffect(num2.ToString(), gameObject, Vector2.zero, 3.40282347E+38f, -5);
				this._effect_list.Add(simpleEffect);
			}
		}
		bool flag2 = this._back_effect == null;
		if (flag2)
		{
			this._back_effect = base.PlayEffect("10990", base.FindChild("Control/background/Panel/card/back_effect", false, true), Vector2.zero, 3.40282347E+38f, -5);
		}
		base.SetText("card/time", Lang.GetString("heros00020", new object[]
		{
			num
		}));
		GameObject gameObject2 = null;
		// Each current gate writes its map level into the panel object that matches its gate type.
		List<PackHeroic.HeroicInfo>.Enumerator enumerator = this._model.HeorsInfo.cur_gates.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				PackHeroic.HeroicInfo current = enumerator.Current;
				int gate_type = current.gate_type;
				switch (gate_type)
				{
				case 1:
					gameObject2 = base.FindChild("Control/background/Panel/Map/On/bottom_Material", false, true);
					break;
				case 2:
					gameObject2 = base.FindChild("Control/background/Panel/Map/On/bottom_Crime", false, true);
					break;
				case 3:
					gameObject2 = base.FindChild("Control/background/Panel/Map/On/bottom_Resistance", false, true);
					break;
				case 4:
					gameObject2 = base.FindChild("Control/background/Panel/Map/On/bottom_Secret", false, true);
					break;
				}
				mygui_ext.SetText(gameObject2, "txt_level", Lang.GetString("heros00124", new object[]
				{
					DB.HeroicMap[current.cur_gateid].level
				}));
			}
		}
		finally
		{
			enumerator.Dispose();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id == "Control/background/Close_btn")
		{
			base.Hide();
			return;
		}
		// Any click other than the close button opens the hero list panel.
		this._model.control.ShowHeroListPanel();
	}

	private MoneyBarLogic _moneybar;

	private HerosModel _model;

	/// <summary>
	/// Holds the four cell effects, in item order 1 to 4.
	/// </summary>
	private List<SimpleEffect> _effect_list = new List<SimpleEffect>();

	private SimpleEffect _back_effect;
}
