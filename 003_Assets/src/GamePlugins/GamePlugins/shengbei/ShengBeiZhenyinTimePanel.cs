/*
 * Shows a countdown panel in minutes and seconds, together with the score of each camp and a
 * marker that depends on the main role's camp. A caller opens it through ShowMMSS, which stores
 * the countdown state and shows the panel. OnShow subscribes to the model's war-info event, so the
 * score labels refresh on each update, and OnHide unsubscribes. When the count reaches zero, the
 * camera shakes, the callback runs, and the panel hides.
 */
using System;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;

internal class ShengBeiZhenyinTimePanel : MyPanel2
{
	private GameObject _time_text;

	private Action _callback;

	private int _second;

	private int _initsecond;

	private string _title;

	private bool _auto_count;

	private ShengBeiModel _model;

	public static ShengBeiZhenyinTimePanel ShowMMSS(object title, int second, Action callback, bool auto_count = true)
	{
		ShengBeiZhenyinTimePanel shengBeiZhenyinTimePanel = new ShengBeiZhenyinTimePanel();
		// Title must be a string or null, since any other type throws on this cast.
		shengBeiZhenyinTimePanel._ShowMMSS((string)title, second, (Action)callback, auto_count);
		return shengBeiZhenyinTimePanel;
	}

	protected override void OnInit()
	{
		this._time_text = base.FindChild("ShengBeiXuanBian/XuanZehuanchang_DaojishiLvl/time_text", false, true);
		this._model = PluginMM.shengbei.model;
	}

	private void HandleEventWarBaseInfoUpdate()
	{
		for (int num = 0; num < this._model._war_base_info.zhen_yin_score.Count; num++)
		{
			// Camp id 1 fills label (1), and every other id writes label (2), so with several
			// non-1 entries the last one wins.
			if (this._model._war_base_info.zhen_yin_score[num].zhen_yin_id == 1)
			{
				mygui_ext.SetText(base.FindChild("ShengBeiXuanBian/XuanZehuanchang_DaojishiLvl/Sprite (0)/positionName (1)", false, true), this._model._war_base_info.zhen_yin_score[num].score.ToString());
			}
			else
			{
				mygui_ext.SetText(base.FindChild("ShengBeiXuanBian/XuanZehuanchang_DaojishiLvl/Sprite (0)/positionName (2)", false, true), this._model._war_base_info.zhen_yin_score[num].score.ToString());
			}
		}
	}

	private void _ShowMMSS(string title, int second, Action callback, bool auto_count)
	{
		this._title = title;
		this._second = second;
		// Kept unchanged so ShowEffect can measure how many ticks have passed.
		this._initsecond = second;
		this._callback = callback;
		this._auto_count = auto_count;
		base.Show();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// Removing a new delegate built from the same instance method in OnHide works because
		// delegates compare by target and method.
		PluginMM.shengbei.model.EventWarBaseInfoUpdate += new Action(this.HandleEventWarBaseInfoUpdate);
		if (this._auto_count)
		{
			// With auto_count false, the timer stays still until StartCount is called.
			base.StartTask("ShowEffect", this.ShowEffect());
		}
		int mainRoleZhenYing = PluginMM.mainRole.GetMainRoleZhenYing();
		if (mainRoleZhenYing != 1)
		{
			base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/quan_01", false, true).SetActive(false);
			base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/quan_02", false, true).SetActive(true);
		}
		else
		{
			base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/quan_01", false, true).SetActive(true);
			base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/quan_02", false, true).SetActive(false);
		}
		base.StartTask("UpdateTime", this.UpdateWarInfo());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		PluginMM.shengbei.model.EventWarBaseInfoUpdate -= new Action(this.HandleEventWarBaseInfoUpdate);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnPressBack()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StartCount()
	{
		base.StartTask("ShowEffect", this.ShowEffect());
	}

	private System.Collections.IEnumerator UpdateWarInfo()
	{
		// Refreshes the scores once after a delay, so they show even if no update event arrives.
		yield return 1000;
		this.HandleEventWarBaseInfoUpdate();
	}

	private System.Collections.IEnumerator ShowEffect()
	{
		// A start value of zero or less skips the loop and goes straight to the shake and
		// callback.
		while (this._second > 0)
		{
			mygui_ext.SetText(this._time_text, TimeUtils.Format_Time_By_Seconds(this._second, false));
			// From the fifth tick on, for example start 10 with 6 left gives 4, the back image and
			// score sprite are hidden.
			if (this._initsecond - this._second > 3)
			{
				this.FindChild("ShengBeiXuanBian/XuanZehuanchang_DaojishiLvl/Back", false, true).SetActive(false);
				this.FindChild("ShengBeiXuanBian/XuanZehuanchang_DaojishiLvl/Sprite (0)", false, true).SetActive(false);
			}
			yield return 1000;
			this._second--;
		}
		PluginMM.camera.PlayShock();
		yield return 1000;
		if (this._callback != null)
		{
			this._callback();
		}
		this.Hide();
	}
}
