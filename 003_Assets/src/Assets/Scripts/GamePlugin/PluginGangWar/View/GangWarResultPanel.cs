/*
 * Shows the gang war result held in the model's ResultInfo. It picks a win or loss layout, shows
 * the boss background when a boss took part, and fills the equipment reward list. On a win in the
 * war whose id matches all_wars.war_id, it animates the score bar from the old to the new fraction
 * in a coroutine. Closing by the ok button or back leaves the boss scene if the player is in it,
 * and otherwise just hides the panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using PackGangWar;
using PackRedGodd;

public class GangWarResultPanel : MyPanel2
{
    GangWarModel _model;

    protected override void OnInit()
	{
		base.OnInit();
		_model = PluginMM.gang_war.model;
	}


	protected override void OnShow()
	{
		UpdateUI();
	}

    protected override void OnHide()
    {

    }

	void UpdateUI()
	{
		var info = _model.ResultInfo;
        entity.GangWar info2 = DB.GangWarMap[_model.CurWarID];

		SetActive("export/redbg", info.has_boss);

		if (info.is_win)
		{
			SetActive("title", false);
			SetActive("export/up", true);

			// The score bar and score gain only show when the current war is the one recorded in
			// all_wars; other wins show just the score.
			if (_model.CurWarID == _model.WarInfo.all_wars.war_id)
			{
				SetActive("export/ProgressBar", true);
				SetText("score", info.score.ToString());
				SetText("proclass/num", "+" + info.added_war_score);

				// Casting before dividing keeps the fraction from truncating to zero. Example: cur
				// 60, added 20, total 100 gives from 0.4 and to 0.6.
				float from = (float) (info.cur_war_score - info.added_war_score) / info.total_war_score;
				float to = (float) info.cur_war_score / info.total_war_score;

				StartTask("progress_effect", _ShowPogressEffect(from, to));
				SetText("cur_score", info.cur_war_score.ToString());
			}
			else
			{
				SetActive("export/ProgressBar", false);
				SetText("score", info.score.ToString());
			}
		}
		else
		{
			SetActive("title", true);
			SetActive("export/up", false);
			SetActive("export/ProgressBar", false);

			// Loss titles depend on the war's game type: type 1 uses Title3 and every other type
			// uses Title1.
			if (info2.game_type != 1)
			{
				SetText("title", Lang.GetString("Title1"));
			}
			else
			{
				SetText("title", Lang.GetString("Title3"));
			}
		}

		List list = FindChild<List>("export/List34");
		list.UpdateItems(info.equips, OnInitItem);
    }


	IEnumerator _ShowPogressEffect(float from, float to)
	{
		var slider = FindChild<ClipSlider>("export/ProgressBar");

		float value = from;
		while (value < to)
		{
			slider.SetValues(0, value);
			yield return null;
			// The bar moves half its length per second, so 0.4 to 0.6 takes about 0.4 s. The loop
			// can overshoot, so the bar is set to exactly `to` afterwards.
			value += Time.deltaTime * 0.5f;
		}
		slider.SetValues(0, to);

		yield break;
	}

	void OnInitItem(GameObject item, EquipIdNum info)
	{
		item.SetEquipItemUI(info.id, info.num, true);
	}

	protected override void OnClick(string id)
	{
		switch (id)
		{
			case "ok":
				if (PluginMM.scene.model.scene_base.scene_sort_id == (int)entity.SceneDefs.SCENE_SORT_ID_GANG_WAR_BOSS)
				{
					PluginMM.scene.LeaveCurrentBehaviour();
				}
				else
				{
					Hide();
				}
				break;
		}
	}

	public override bool OnPressBack()
	{
		// The back button behaves the same as the ok button.
		switch (PluginMM.scene.model.scene_base.scene_sort_id)
		{
			case (int)entity.SceneDefs.SCENE_SORT_ID_GANG_WAR_BOSS:
				PluginMM.scene.LeaveCurrentBehaviour();
				break;

			default:
				Hide();
				break;
		}
		return true;
	}
}
