/*
 * Shows the two sides of a match whose subline data has game_type 2, one side under the
 * "left_info" root and the other under "right_info", and runs revive countdowns for them. OnShow
 * subscribes UpdateUI and a log handler to model events and refreshes at once; OnHide removes
 * both. UpdateUI picks the sides with sort_id 1 and 2. If either side is not open, it draws a
 * waiting layout. Otherwise it draws each side as dead or alive. A dead side starts the
 * TimeCounter coroutine, which polls server time against that side's relive_time.
 */
using PackFamily;
using System.Collections;
using UnityEngine;

public class JiazuBattleMirrorPanel : mygui2.MyPanel2
{
	/// <summary>
	/// Set in OnInit from PluginMM.jiazu.model; the show, hide and update paths all read it without
	/// a null check.
	/// </summary>
	private JiaZuModel _model;

	protected override void OnInit()
	{
		this._model = PluginMM.jiazu.model;
	}

	public override bool OnPressBack()
	{
		return false;
	}

	protected override void OnShow()
	{
		// Subscriptions here are paired with removals in OnHide, so handlers are attached only
		// while shown; the direct call draws current data without waiting for an event.
		this._model.OnReceiveFubenData += this.UpdateUI;
		this._model.OnReceiveSublineFin += this.HandleOnReceiveSublineFin;
		this.UpdateUI();
	}

	protected override void OnHide()
	{
		this._model.OnReceiveFubenData -= this.UpdateUI;
		this._model.OnReceiveSublineFin -= this.HandleOnReceiveSublineFin;
	}

	protected override void OnClick(string id)
	{
	}

	private void HandleOnReceiveSublineFin()
	{
		Log.LogInfo("", new object[0]);
	}

	private void UpdateUI()
	{
		// Events can still arrive while the panel is not visible; they are ignored here.
		if (!base.Visible)
		{
			return;
		}
		// Null subline data or any other game_type leaves the UI as it was, because only game_type
		// 2 carries the game2 data read below.
		bool flag = this._model._subline_data != null && this._model._subline_data.game_type == 2;
		if (!flag)
		{
			return;
		}
		GameObject part = base.FindChild("left_info", false, true);
		GameObject gameObject = base.FindChild("right_info", false, true);
		GameObject tip = base.FindChild("left_info/getback/time", false, true);
		subline_game2 game2 = this._model._subline_data.game2;
		// Precondition: sides must hold entries with sort_id 1 and 2, since List.Find yields null
		// otherwise and is_open is read from both next.
		game2_side game2_side = game2.sides.Find((game2_side x) => x.sort_id == 1);
		game2_side game2_side2 = game2.sides.Find((game2_side x) => x.sort_id == 2);
		// While either side is closed, the trophies and the pkbg1 children are hidden and the
		// method returns before any dead or alive handling; the team name is green for an open
		// side and gray for a closed one.
		if (!game2_side.is_open || !game2_side2.is_open)
		{
			mygui_ext.SetChildsActive(mygui_ext.FindChild(part, "left_info/pkbg1", false, true), false);
			mygui_ext.SetChildsActive(mygui_ext.FindChild(gameObject, "left_info/pkbg1", false, true), false);
			mygui_ext.FindChild(part, "left_info/trophy", false, true).SetActive(false);
			mygui_ext.FindChild(gameObject, "left_info/trophy", false, true).SetActive(false);
			mygui_ext.SetText(tip, Lang.GetString(""));
			if (game2_side.is_open)
			{
				mygui_ext.SetSprite(mygui_ext.FindChild(part, "left_info/pkbg1", false, true), "");
				mygui_ext.SetTextAndColor(mygui_ext.FindChild(part, "left_info/down/team_name", false, true), Lang.GetString(""), Color.green);
			}
			else
			{
				mygui_ext.SetSprite(mygui_ext.FindChild(part, "left_info/pkbg1", false, true), "");
				mygui_ext.SetTextAndColor(mygui_ext.FindChild(part, "left_info/down/team_name", false, true), Lang.GetString(""), Color.gray);
			}
			if (game2_side2.is_open)
			{
				mygui_ext.SetSprite(mygui_ext.FindChild(gameObject, "left_info/pkbg1", false, true), "");
				mygui_ext.SetTextAndColor(mygui_ext.FindChild(gameObject, "left_info/down/team_name", false, true), Lang.GetString(""), Color.green);
			}
			else
			{
				mygui_ext.SetSprite(mygui_ext.FindChild(gameObject, "left_info/pkbg1", false, true), "");
				mygui_ext.SetTextAndColor(mygui_ext.FindChild(gameObject, "left_info/down/team_name", false, true), Lang.GetString(""), Color.gray);
			}
			return;
		}
		mygui_ext.SetText(tip, Lang.GetString(""));
		mygui_ext.SetSprite(mygui_ext.FindChild(part, "left_info/pkbg1", false, true), "");
		mygui_ext.SetSprite(mygui_ext.FindChild(gameObject, "left_info/pkbg1", false, true), "");
		// A dead side shows its pkbg1 children, hides its trophy and starts TimeCounter(1), unless
		// the task checked here is already running.
		if (game2_side.is_dead)
		{
			mygui_ext.SetChildsActive(mygui_ext.FindChild(part, "left_info/pkbg1", false, true), true);
			mygui_ext.SetTextAndColor(mygui_ext.FindChild(part, "left_info/down/team_name", false, true), Lang.GetString(""), Color.green);
			mygui_ext.FindChild(part, "left_info/trophy", false, true).SetActive(false);
			if (!base.IsTaskRuning("battle_mirror_end"))
			{
				base.StartTask("battle_time", this.TimeCounter(1));
			}
		}
		else
		{
			mygui_ext.SetChildsActive(mygui_ext.FindChild(part, "left_info/pkbg1", false, true), false);
			mygui_ext.SetTextAndColor(mygui_ext.FindChild(part, "left_info/down/team_name", false, true), Lang.GetString(""), Color.green);
			// An alive side shows its trophy and scales a child's width by king_hp: a value of 0
			// collapses it, and 1 leaves it at its natural size.
			mygui_ext.FindChild(part, "left_info/trophy", false, true).SetActive(true);
			(mygui_ext.FindChild(part, "", false, true).GetComponent<RectTransform>() as Transform).localScale = new Vector3((float)game2_side.king_hp, 1f, 1f);
		}
		if (game2_side2.is_dead)
		{
			mygui_ext.SetChildsActive(mygui_ext.FindChild(gameObject, "left_info/pkbg1", false, true), true);
			mygui_ext.SetTextAndColor(mygui_ext.FindChild(gameObject, "left_info/down/team_name", false, true), Lang.GetString(""), Color.green);
			mygui_ext.FindChild(gameObject, "left_info/trophy", false, true).SetActive(false);
			// The guard uses the same task name it starts, so repeated updates while side 2 stays
			// dead do not restart its countdown.
			if (!base.IsTaskRuning("main_task_end"))
			{
				base.StartTask("main_task_end", this.TimeCounter(2));
			}
		}
		else
		{
			mygui_ext.SetChildsActive(mygui_ext.FindChild(gameObject, "left_info/pkbg1", false, true), false);
			mygui_ext.SetTextAndColor(mygui_ext.FindChild(gameObject, "left_info/down/team_name", false, true), Lang.GetString(""), Color.green);
			mygui_ext.FindChild(gameObject, "left_info/trophy", false, true).SetActive(true);
			(mygui_ext.FindChild(gameObject, "", false, true).GetComponent<RectTransform>() as Transform).localScale = new Vector3((float)game2_side2.king_hp, 1f, 1f);
		}
	}

	/// <summary>
	/// With type 1 it counts down side 1 into the left root; with any other value it counts down
	/// side 2 into the right root. A null relive_time reads as 0, so that loop body never runs.
	/// </summary>
	private IEnumerator TimeCounter(int type)
	{
		subline_game2 game2 = this._model._subline_data.game2;
		game2_side game2_side = game2.sides.Find((game2_side x) => x.sort_id == 1);
		game2_side game2_side2 = game2.sides.Find((game2_side x) => x.sort_id == 2);
		GameObject part = this.FindChild("left_info", false, true);
		GameObject gameObject = this.FindChild("right_info", false, true);
		if (type == 1)
		{
			Log.LogInfo(string.Concat(new object[]
			{
				"~",
				game2_side.relive_time.GetValueOrDefault(),
				"  ",
				TimeUtils.GetServerTimeSec()
			}), new object[0]);
			while (game2_side.relive_time.GetValueOrDefault() > TimeUtils.GetServerTimeSec())
			{
				// Remaining seconds, e.g. relive_time 1005 at server time 1000 shows "5"; the loop
				// stops once server time reaches relive_time.
				int death_num = game2_side.relive_time.GetValueOrDefault() - TimeUtils.GetServerTimeSec();
				mygui_ext.SetText(mygui_ext.FindChild(part, "left_info/getback/time_num", false, true), death_num.ToString());
				yield return 200;
			}
		}
		else
		{
			Log.LogInfo(string.Concat(new object[]
			{
				"~",
				game2_side2.relive_time.GetValueOrDefault(),
				"  ",
				TimeUtils.GetServerTimeSec()
			}), new object[0]);
			while (game2_side2.relive_time.GetValueOrDefault() > TimeUtils.GetServerTimeSec())
			{
				int death_num2 = game2_side2.relive_time.GetValueOrDefault() - TimeUtils.GetServerTimeSec();
				mygui_ext.SetText(mygui_ext.FindChild(gameObject, "left_info/getback/time_num", false, true), death_num2.ToString());
				yield return 200;
			}
		}
		// The label keeps the last value written, e.g. "1", after the loop ends.
		yield return null;
	}
}
