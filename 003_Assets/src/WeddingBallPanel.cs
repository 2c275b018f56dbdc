/*
 * Shows the wedding ball grab outcome. While the model has no result, it runs a countdown
 * coroutine that swaps hint sprites and then allows robbing. Once a result exists, it shows either
 * the local player's message or the winner's nickname, plus the first reward. UpdateUI subscribes
 * to the model's result event on show and unsubscribes on hide.
 */
using System.Collections;
using System.Collections.Generic;
using mygui2;
using UnityEngine;

public class WeddingBallPanel : MyPanel2
{
	private WeddingSceneModel _model;

	private bool _can_rob;

	private GameObject _exit_text;

	private long _exit_time;

	protected override void OnInit()
	{
		_model = PluginMM.wedding_scene.model;
		_exit_text = FindChild("exit_text");
	}

	protected override void OnShow()
	{
		Log.LogWarning("WeddingBallScene error");
		_model.EventBallResultInfo += UpdateUI;
		UpdateUI();
	}

	protected override void OnHide()
	{
		Log.LogWarning("on hide");
		_model.EventBallResultInfo -= UpdateUI;
	}

	private void UpdateUI()
	{
		// Reset first so a missing result leaves both robbing and click-to-exit disabled.
		_exit_time = 0L;
		_can_rob = false;
		if (_model.BallResult == null)
		{
			_exit_text.SetActive(false);
			SetActive("rob_record_animation", true);
			SetActive("txt_rob_num", false);
			StartTask("csLingQu", _WaitHuaqiu());
			return;
		}
		// Example: a result at game time 10000 ms sets exit to 11500, and OnClick ignores clicks
		// before then.
		_exit_time = TimeUtils.GetGameTimeMs() + 1500;
		_exit_text.SetActive(true);
		SetActive("rob_record_animation", false);
		SetActive("txt_rob_num", true);
		// A matching cid means the local role won the ball, so the message without a nickname is
		// used.
		if (_model.BallResult.cid == PluginMM.role.model.role.id)
		{
			SetText("txt_rob_num", Lang.GetString("wedding_rob_record_init"));
		}
		else
		{
			SetText("txt_rob_num", Lang.GetString("wedding_rob_record_rob", _model.BallResult.nick));
		}
		GameObject gameObject = FindChild("goods");
		List<PackWedding.WeddingReward> list = _model.BallResult.items;
		// Only the first reward is displayed; an empty or null list hides the slot.
		if (list != null && list.Count != 0)
		{
			gameObject.SetActive(true);
			PackWedding.WeddingReward weddingReward = list[0];
			equip_ext.SetEquipBoxUI(gameObject, weddingReward.item_id, weddingReward.item_num);
		}
		else
		{
			gameObject.SetActive(false);
			Log.LogError("wedding ball result items empty");
		}
	}

	private IEnumerator _WaitHuaqiu()
	{
		long countdown = _model.BallInfo.begin_time;
		GameObject countdownHoldSprite = FindChild("countdown_tipsImage");
		GameObject countdownLingquSprite = FindChild("countdown_image_effect");
		int i = 0;
		int old_i = -1;
		countdownHoldSprite.SetActive(true);
		countdownLingquSprite.SetActive(false);
		while (TimeUtils.GetServerTimeMs() < countdown)
		{
			// Example: 2400 ms left gives 2+1=3, 1500 ms gives 2, and 400 ms gives 1, which falls
			// to the default sprite. The cap keeps longer waits on the first sprite.
			i = (int)((countdown - TimeUtils.GetServerTimeMs()) / 1000) + 1;
			if (i > 3)
			{
				i = 3;
			}
			// The sprite is reset only when the displayed second changes, not every frame.
			if (i != old_i)
			{
				old_i = i;
				switch (i)
				{
				case 3:
					mygui_ext.SetSprite(countdownHoldSprite, "ui/ogr_to_be_grabbed");
					break;
				case 2:
					mygui_ext.SetSprite(countdownHoldSprite, "ui/ogr_beware_tk");
					break;
				default:
					mygui_ext.SetSprite(countdownHoldSprite, "ui/ogr_prepare_grab");
					break;
				}
			}
			yield return null;
		}
		// Robbing is enabled only if no result arrived during the countdown.
		if (_model.BallResult == null)
		{
			_can_rob = true;
		}
		countdownHoldSprite.SetActive(false);
		countdownLingquSprite.SetActive(true);
		yield return 5000;
		if (_model.BallResult == null)
		{
			_model.RobBall();
		}
	}

	protected override void OnClick(string id)
	{
		if (id == "btn_rob")
		{
			if (_can_rob)
			{
				_model.RobBall();
			}
			return;
		}
		if (id == "btn_back")
		{
			base.OnClick(id);
			return;
		}
		// A zero exit time means no result yet, so other clicks do not close the panel.
		if (_exit_time > 0 && TimeUtils.GetGameTimeMs() > _exit_time)
		{
			Hide();
		}
	}
}
