/*
 * Shows kill progress during a hero battle. On show it subscribes to object deaths and scene-info
 * updates, and on hide it unsubscribes. Each event recounts the remaining enemies and rewrites the
 * info text.
 */
using UnityEngine;
using mygui2;
using PackHeroic;

/// <summary>
/// 英雄战斗中打开的界面，用于显示地图，阶段，剩余个数之类的信息
/// </summary>
public class HerosBarPanel : MyPanel2
{
	protected override void OnInit()
	{
		base.OnInit();
	}

	protected override void OnShow()
	{
		PluginMM.obj.ObjAnimDeadEvent += HandleObjDie;
		PluginMM.heros.model.EventSceneInfoUpdate += UpdateUI;
		UpdateUI();
	}

	protected override void OnHide()
	{
		// Matches the subscriptions made in OnShow, so handlers don't pile up across repeated
		// shows.
		PluginMM.obj.ObjAnimDeadEvent -= HandleObjDie;
		PluginMM.heros.model.EventSceneInfoUpdate -= UpdateUI;
	}

	private void HandleObjDie(DieEventParam param)
	{
		UpdateUI();
	}

	private void UpdateUI()
	{
		M2C_HEROIC_CUR_WAR war = PluginMM.heros.model.SceneInfo;
		if (war == null)
		{
			return;
		}
		entity.Heroic heroic = DB.HeroicMap[war.pre_gate.cur_gateid];
		// Defeated count is robots_num minus enemies still counted for the main role; 10 total
		// with 3 left shows 7 and 10.
		int curr_robot_num = PluginMM.obj.GetPlayerEnmeyNumber(PluginMM.mainRole.GetMainRole());

		int total = heroic.robots_num;
		string str = Lang.GetString("BattleBarDesc", heroic.robots_num - curr_robot_num, total);
		SetText("text_info", str);
	}
}
