/*
 * Shows a wedding gift panel with a one-minute countdown, after which a fixed gift of 10000 is
 * sent through the first GiveGift argument and any open amount-input panel is hidden. The gift
 * buttons either send that same fixed gift at once or open a number input bounded by the role's
 * gold, whose confirmation passes the chosen amount as the second argument.
 */
using System.Collections;
using mygui2;
using UnityEngine;

public class WeddingGoldGiftPanel : MyPanel2
{
	private WeddingSceneModel _model;

	private CommonNumberInputPanel _gold_alert_panel;

	protected override void OnInit()
	{
		_model = PluginMM.wedding_scene.model;
	}

	protected override void OnTerm()
	{
	}

	protected override void OnShow()
	{
		SetText("txt_own_price", 10000.ToString());
		StartTask("AutoSendGold", _AutoSend());
	}

	public override bool OnPressBack()
	{
		PluginMM.scene.LeaveCurrentBehaviour();
		return true;
	}

	private IEnumerator _AutoSend()
	{
		// The deadline is 60000 ms of game time after the panel is shown.
		long autoSendEndTm = TimeUtils.GetGameTimeMs() + 60000;
		long leftTm = 0L;
		while (true)
		{
			leftTm = autoSendEndTm - TimeUtils.GetGameTimeMs();
			if (leftTm <= 0)
			{
				if (_gold_alert_panel != null)
				{
					_gold_alert_panel.Hide();
				}
				_model.GiveGift(10000u, 0u);
				yield break;
			}
			// Rounding up means 1500 ms left shows 2 and the last second shows 1, never 0.
			SetText("Gold_title", Lang.GetString("wedding_continue_gift", Mathf.CeilToInt(leftTm / 1000f)));
			yield return 500;
		}
	}

	protected override void OnHide()
	{
		_gold_alert_panel = null;
	}

	protected override void OnClick(string id)
	{
		if (id == null)
		{
			return;
		}
		if (id == "btn_gift0" || id == "btn_gift1")
		{
			_model.GiveGift(10000u, 0u);
			return;
		}
		if (id == "btn_gift2" || id == "btn_send1")
		{
			int num = PluginMM.role.model.role.gold;
			// For example, 250000 gold caps the input maximum at 99999, while 9 gold shows a tip
			// instead.
			if (num >= 10)
			{
				if (num > 99999)
				{
					num = 99999;
				}
				_gold_alert_panel = CommonNumberInputPanel.ShowPanel(text: Lang.GetString("Gift_14"), title: "", _min: 10, _max: num, _def: 10, confirm_text: Lang.GetString("wedding_btn_yes"), confirm_delegate: SendGold, destory_on_hide: true);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("Gift_11", 10));
			}
		}
	}

	private void SendGold(int gold)
	{
		_model.GiveGift(0u, (uint)gold);
	}
}
