/*
 * Fills the end-of-fight result panel from the shared gang war boss model, and leaves the current
 * scene behaviour when it is closed. OnInit caches the model, and each OnShow redraws everything
 * through UpdateUI. UpdateUI picks one of three layouts: no battle result, a result with a
 * non-empty killer nick, or a result without one. The two layouts that have a result also rebuild
 * the reward list from the result's equipment table, through UpdateRewards and OnInitItem. Harm
 * values are formatted with GangWarBossTopListPanel.GetHarmString.
 */
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;

public class GangWarBossResultPanel : MyPanel2
{
	/// <summary>
	/// Set in OnInit, then read by UpdateUI and UpdateRewards without a null check.
	/// </summary>
	private GangWarBossModel _model;

	#region extend MonoBehaviour
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		_model = PluginMM.gang_war_boss.model;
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
	#endregion

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		// With no battle result, the panel shows the victory title with the self-harm text, hides
		// the rewards, and shows result_end and the boss health bar.
		bool bBossAlive = _model.BattleReslt == null;
		if (bBossAlive)
		{
			SetActive("title_victory", true);
			SetText("title_victory", Lang.GetString("UI_GANGWARBOSS_SELF_HARM"));
			SetActive("title_defeat", false);
			SetActive("reward_list", false);
			SetActive("result_end", true);
			UnityEngine.UI.ClipSlider bossHp = FindChild<UnityEngine.UI.ClipSlider>("faceoff", false, true);
			bossHp.SetValues(0f, _model.BossHpInfo.hp_perc);
			// The int cast truncates the percentage, so an hp_perc of 0.456 shows as 45.
			SetText("total_harm", Lang.GetString("UI_GANGWARBOSS_TOTAL_HARM", new object[] { (int)(_model.BossHpInfo.hp_perc * 100f) }));
			// All three layouts read SelfInfo directly, so it has to be set whenever this panel is
			// shown.
			SetText("exloit", Lang.GetString("UI_GANGWARBOSS_YOUR_TOP", new object[] { GangWarBossTopListPanel.GetHarmString(_model.SelfInfo.harm), _model.SelfInfo.rank }));
			return;
		}

		// A result with a non-empty killer_nick takes the victory layout, and a null or empty one
		// takes the defeat layout. Both of these hide result_end and show the rewards.
		bool bBossKilled = !string.IsNullOrEmpty(_model.BattleReslt.killer_nick);
		if (bBossKilled)
		{
			SetActive("title_victory", true);
			SetActive("title_defeat", false);
			SetActive("result_end", false);
			UpdateRewards();
			// The format arguments are, in order: killer nick, top player nick, top harm, this
			// player's harm from the result's ch_info, and this player's rank.
			SetText("exloit", Lang.GetString("UI_GANGWARBOSS_YOU_KILL", new object[]
			{
				_model.BattleReslt.killer_nick,
				_model.BattleReslt.toper_nick,
				GangWarBossTopListPanel.GetHarmString(_model.BattleReslt.toper_harm),
				GangWarBossTopListPanel.GetHarmString(_model.BattleReslt.ch_info.harm),
				_model.SelfInfo.rank
			}));
		}
		else
		{
			SetActive("title_victory", false);
			SetActive("title_defeat", true);
			SetActive("result_end", false);
			SetText("exloit", Lang.GetString("UI_GANGWARBOSS_TOP", new object[] { GangWarBossTopListPanel.GetHarmString(_model.SelfInfo.harm), _model.SelfInfo.rank }));
			UpdateRewards();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void UpdateRewards()
	{
		SetActive("reward_list", true);
		// Keys are equipment ids and values are stack counts. Both go through ToString before
		// ToInt, so numeric and string entries are handled alike. A null table leaves the list
		// empty.
		Hashtable ht = _model.BattleReslt.equips;
		List<entity.EquipItem> items = new List<entity.EquipItem>();
		if (ht != null)
		{
			foreach (DictionaryEntry de in ht)
			{
				entity.EquipItem item = new entity.EquipItem();
				item.equip_id = ConvertUtils.ToInt(de.Key.ToString());
				item.stack_num = ConvertUtils.ToInt(de.Value.ToString());
				items.Add(item);
			}
		}
		UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("reward_list", false, true);
		// OnInitItem is called back once per entry to draw that entry's equipment slot.
		list.UpdateItems(items, OnInitItem, 0);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnInitItem(GameObject item, entity.EquipItem info)
	{
		equip_ext.SetEquipItemUI(item, info.equip_id, info.stack_num, true);
	}
	
	#region override MyPanel2
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id == "btn_sure")
		{
			// The confirm button and the back key both leave the current scene behaviour.
			// OnPressBack also returns true after doing so.
			PluginMM.scene.LeaveCurrentBehaviour();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override bool OnPressBack()
	{
		PluginMM.scene.LeaveCurrentBehaviour();
		return true;
	}
	#endregion
}
