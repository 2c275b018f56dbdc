/*
 * Shows a card-flip reward panel with two rows of four cards, each card holding an equipment
 * reward and a gold amount, all supplied by the caller in a PanelParam through ShowReward. OnShow
 * builds both rows through UpdateUI and binds each card GameObject to its PanelRewardItem with
 * SetData, so clicks and text refreshes can read the data back from the card. A click on a closed
 * card does not flip it here. It only reports the card's 0-based row index to the caller's
 * callback. Fanpai, which takes a 1-based position, is what marks a card open and starts its grow
 * coroutine. When a row reaches its flip limit, its remaining closed cards are revealed without
 * the effect, and once both rows are used up a further click goes to OnLastClick.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using entity;

/// <summary>
/// All per-card state lives in the PanelParam lists, so the panel itself keeps only the param and a
/// counter used for task names.
/// </summary>
class HerosRandRewardPanel : mygui2.MyPanel2
{
	/// <summary>
	/// Must be set before Show, because OnShow reads it at once, and every other method
	/// dereferences it.
	/// </summary>
	private HerosRandRewardPanel.PanelParam _param;

	/// <summary>
	/// Each use in a task name post-increments it, so names differ between calls: the first use
	/// yields 0 and leaves the field at 1.
	/// </summary>
	private int _effect_num;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static HerosRandRewardPanel ShowReward(object param)
	{
		HerosRandRewardPanel panel = new HerosRandRewardPanel();
		// An argument of another type throws InvalidCastException here.
		panel._param = (HerosRandRewardPanel.PanelParam)param;
		panel.Show();
		return panel;
	}

	/// <summary>界面参数</summary>
	public HerosRandRewardPanel.PanelParam Param { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this._param; } }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Fanpai(bool is_first_line, int pos)
	{
		UnityEngine.GameObject item;
		if (is_first_line)
		{
			// The card is marked open before counting, so the GetLineOpened calls below already
			// include it.
			this._param.first_line[pos - 1].is_open = true;
			item = this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678220), false, true).GetItem(pos - 1);
			// The task name joins a fixed prefix, the bool and the position, for example the
			// prefix followed by "True3" for pos 3.
			this.StartTask(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678240) + is_first_line + pos, this._CardEffect(item, this._param.first_line[pos - 1].equip, true));
			// Refreshes the remaining-flips text on every card of this row.
			this.UpdateLeftTimes(true);
			// Example: with first_line_times 2, the second flip makes opened 2, which is at least
			// 2, so every still-closed card is revealed with has_effect false.
			if (this.GetLineOpened(true) >= this._param.first_line_times)
			{
				// foreach gives no index, so equip_idx pairs each data entry with the UI item at
				// the same position.
				int equip_idx = 0;
				foreach (PanelRewardItem g in this._param.first_line)
				{
					// These revealed cards keep is_open false, so GetLineOpened still counts only
					// flipped cards and the remaining count stays at 0.
					if (!g.is_open)
					{
						UnityEngine.GameObject card = this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678220), false, true).GetItem(equip_idx);
						int effect_num = this._effect_num++;
						this.StartTask(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678240) + effect_num, this._CardEffect(card, g.equip, false));
					}
					equip_idx++;
				}
			}
		}
		else
		{
			this._param.second_line[pos - 1].is_open = true;
			item = this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678266), false, true).GetItem(pos - 1);
			int effect_num = this._effect_num++;
			this.StartTask(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678288) + effect_num, this._CardEffect(item, this._param.second_line[pos - 1].equip, true));
			this.UpdateLeftTimes(false);
			if (this.GetLineOpened(false) >= this._param.second_line_times)
			{
				int equip_idx = 0;
				foreach (PanelRewardItem g in this._param.second_line)
				{
					if (!g.is_open)
					{
						UnityEngine.GameObject card = this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678266), false, true).GetItem(equip_idx);
						this.StartTask(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678240) + is_first_line + equip_idx, this._CardEffect(card, g.equip, false));
					}
					equip_idx++;
				}
			}
		}
		// Same check as in UpdateUI. The test is != 0, so the control is shown only when both rows
		// have exactly zero flips left.
		int remain_times = this._param.first_line_times - this.GetLineOpened(true);
		int second_remain_times = this._param.second_line_times - this.GetLineOpened(false);
		if (remain_times != 0 || second_remain_times != 0)
		{
			this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233214), false);
		}
		else
		{
			this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233214), true);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private System.Collections.IEnumerator _CardEffect(UnityEngine.GameObject item, EquipItem equip, bool has_effect = true)
	{
		// The equipment icon is set before the growth so that it is ready when its child is
		// activated at the end.
		equip_ext.SetEquipItemUI(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242522), false, true), equip.equip_id, equip.stack_num, true);
		UnityEngine.RectTransform rect = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(247712), false, true).transform as UnityEngine.RectTransform;
		float height = 128f;
		UnityEngine.Vector2 size = rect.sizeDelta;
		size.y = height;
		rect.sizeDelta = size;
		// Growth runs at 150 units per second: 102 units take about 0.68 s, or about 41 frames at
		// 60 fps, adding 2.5 units each frame.
		while (size.y < 230f)
		{
			height += UnityEngine.Time.deltaTime * 150f;
			// The clamp makes the last step land exactly on 230, which ends the loop.
			if (height > 230f)
			{
				height = 230f;
			}
			size.y = height;
			rect.sizeDelta = size;
			// Yielding null resumes the loop on the next frame.
			yield return null;
		}
		// After the growth, the equipment child is shown and the other child is hidden, the same
		// pair that the item init methods toggle by is_open.
		mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242522), true, true);
		mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189174), false, true);
		if (has_effect)
		{
			int effect_id = 34072520;
			// The effect is attached to the equipment child, with float.MaxValue passed in the
			// duration position.
			this.PlayEffect(effect_id.ToString(), mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242522), false, true), UnityEngine.Vector2.zero, float.MaxValue, -5);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// Rebuilds the whole panel from _param each time it is shown, so cards already opened come
		// back opened and full size.
		this.UpdateUI();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		Assert.AssertTrue(this._param != null, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678316));
		// Both rows must hold exactly four cards.
		Assert.AssertTrue(this._param.first_line.Count == 4, null);
		Assert.AssertTrue(this._param.second_line.Count == 4, null);
		// Each card is built through the matching init callback, which also binds its data for
		// later GetData calls.
		this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678220), false, true).UpdateItems<PanelRewardItem>(this._param.first_line, this.OnInitFirstLineItem, 0);
		this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678266), false, true).UpdateItems<PanelRewardItem>(this._param.second_line, this.OnInitSecondLineItem, 0);
		int remain_times = this._param.first_line_times - this.GetLineOpened(true);
		int second_remain_times = this._param.second_line_times - this.GetLineOpened(false);
		if (remain_times != 0 || second_remain_times != 0)
		{
			this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233214), false);
		}
		else
		{
			this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233214), true);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private int GetLineOpened(bool is_first)
	{
		int opened = 0;
		foreach (PanelRewardItem g in is_first ? this._param.first_line : this._param.second_line)
		{
			if (g.is_open)
			{
				opened++;
			}
		}
		return opened;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void UpdateLeftTimes(bool first_line)
	{
		int remain_times;
		UnityEngine.UI.List list;
		if (first_line)
		{
			remain_times = this._param.first_line_times - this.GetLineOpened(true);
			list = this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678220), false, true);
		}
		else
		{
			remain_times = this._param.second_line_times - this.GetLineOpened(false);
			list = this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678266), false, true);
		}
		for (int idx = 0; idx < list.ItemCount; idx++)
		{
			UnityEngine.GameObject card = list.GetItem(idx);
			mygui_ext.SetText(card, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(444400), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678332), new object[] { remain_times }));
			// The data bound by the init methods. It is null if the card has none, which falls
			// into the first case.
			PanelRewardItem g = mygui_ext.GetData(card) as PanelRewardItem;
			// No gold or negative gold shows a fixed string. Otherwise, an inactive shop shows the
			// formatted gold amount, and an active shop shows a different format string without
			// arguments.
			if (g == null || g.gold <= 0)
			{
				mygui_ext.SetText(card, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678366), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678402)));
			}
			else if (!PluginMM.shop.model.is_active_shopOpen())
			{
				mygui_ext.SetText(card, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678366), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423752), g.gold));
			}
			else
			{
				mygui_ext.SetText(card, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678366), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678382)));
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnInitFirstLineItem(UnityEngine.GameObject item, PanelRewardItem info)
	{
		mygui_ext.SetData(item, info);
		int opened = this.GetLineOpened(true);
		if (info.gold == 0)
		{
			mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678366), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678402)));
			mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(444400), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678332), new object[] { this._param.first_line_times - opened }));
		}
		equip_ext.SetEquipItemUI(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242522), false, true), info.equip.equip_id, info.equip.stack_num, true);
		mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242522), info.is_open, true);
		mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189174), !info.is_open, true);
		UnityEngine.RectTransform rect = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(247712), false, true).transform as UnityEngine.RectTransform;
		// 186x128 is the closed size and 186x230 the open size, matching the start and end heights
		// of _CardEffect, so rebuilding a flipped card needs no animation.
		rect.sizeDelta = info.is_open ? new UnityEngine.Vector2(186f, 230f) : new UnityEngine.Vector2(186f, 128f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnInitSecondLineItem(UnityEngine.GameObject item, PanelRewardItem info)
	{
		mygui_ext.SetData(item, info);
		int opened = this.GetLineOpened(false);
		if (info.gold <= 0)
		{
			mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678366), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678402)));
		}
		else if (!PluginMM.shop.model.is_active_shopOpen())
		{
			mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678366), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423752), info.gold));
		}
		else
		{
			mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678366), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678382)));
		}
		mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(444400), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678332), new object[] { this._param.second_line_times - opened }));
		equip_ext.SetEquipItemUI(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242522), false, true), info.equip.equip_id, info.equip.stack_num, true);
		mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242522), info.is_open, true);
		mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189174), !info.is_open, true);
		UnityEngine.RectTransform rect = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(247712), false, true).transform as UnityEngine.RectTransform;
		rect.sizeDelta = info.is_open ? new UnityEngine.Vector2(186f, 230f) : new UnityEngine.Vector2(186f, 128f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override bool OnPressBack()
	{
		return true;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248222))
		{
			// This test uses only the first row's remaining flips. With flips left there, a yes/no
			// prompt asks first, and only its yes callback leaves.
			if (this._param.first_line_times - this.GetLineOpened(true) <= 0)
			{
				PluginMM.scene.LeaveCurrentBehaviour();
			}
			else
			{
				CommonMessagePanel.ShowYesNo("", Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678426)), () => PluginMM.scene.LeaveCurrentBehaviour(), null, "", 0);
			}
			return;
		}
		int remain_times = this._param.first_line_times - this.GetLineOpened(true);
		int second_remain_times = this._param.second_line_times - this.GetLineOpened(false);
		if (remain_times != 0 || second_remain_times != 0)
		{
			// _cur_sender must be a Component. Its GameObject carries the data bound during init.
			PanelRewardItem g = mygui_ext.GetData(((UnityEngine.Component)_cur_sender).gameObject) as PanelRewardItem;
			// Clicks on cards that are already open, or on objects without card data, are ignored.
			if (g == null || g.is_open)
			{
				return;
			}
			// The row is found from the parent GameObject's name, compared with the key used to
			// look up the first-row list. Any other parent counts as the second row.
			string item_name = ((UnityEngine.Component)_cur_sender).gameObject.transform.parent.gameObject.name;
			if (item_name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(678220))
			{
				if (this._param.OnFirstLineClick != null)
				{
					// IndexOf gives a 0-based index, while Fanpai expects 1-based positions, so a
					// callback that forwards it to Fanpai has to add 1.
					this._param.OnFirstLineClick.Invoke(this._param.first_line.IndexOf(g));
				}
			}
			else
			{
				if (this._param.OnSecondLineClick != null)
				{
					this._param.OnSecondLineClick.Invoke(this._param.second_line.IndexOf(g));
				}
			}
		}
		else if (this._param.OnLastClick != null)
		{
			// Reached only when both rows have exactly zero flips left and the click was not the
			// leave control.
			this._param.OnLastClick.Invoke();
		}
	}

	/// <summary>
	/// 翻牌面板中，每一张牌的装备信息
	/// </summary>
	public class PanelRewardItem {
		/// <summary>
		/// 需要补偿的金币数
		/// </summary>
		public int gold;
		/// <summary>
		/// 是否已经翻开
		/// </summary>
		public bool is_open;
		/// <summary>
		/// 该项奖励的装备
		/// </summary>
		public entity.EquipItem equip;
	}

	/// <summary>
	/// 面板初始化参数
	/// </summary>
	public class PanelParam {
		/// <summary>
		/// 第一行的4张牌
		/// </summary>
		public System.Collections.Generic.List<PanelRewardItem> first_line;
		/// <summary>
		/// 第二行的4张牌
		/// </summary>
		public System.Collections.Generic.List<PanelRewardItem> second_line;
		/// <summary>
		/// 第一行的翻牌上限（不满的话自动补满），取值为1~4
		/// </summary>
		public int first_line_times;
		/// <summary>
		/// 第二行的翻牌上限（不满的话自动补满），取值为1~4
		/// </summary>
		public int second_line_times;
		/// <summary>
		/// 第一行牌被翻开的回调函数。参数：被翻開的。0~3
		/// </summary>
		public Action<int> OnFirstLineClick;
		/// <summary>
		/// 第二行牌被翻开的回调函数。参数：被翻開的。0~3
		/// </summary>
		public Action<int> OnSecondLineClick;
		/// <summary>
		/// 所有牌翻完后点击时发生的回调函数
		/// </summary>
		public Action OnLastClick;
	}
}
