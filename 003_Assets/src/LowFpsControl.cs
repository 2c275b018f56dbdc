/*
 * Once per second, this watches the frame rate and offers to lower graphics quality when it stays
 * under 20 for about 30 seconds. Checks are skipped while the prompt is open, when quality level
 * is 1, or after the user declined with the dialog's checkbox set. Until the scene model is ready,
 * the low-frame counter is reset.
 */
using System;
using mygui2;
using UnityEngine;

internal class LowFpsControl : Control
{
	private int _auto_select;

	private int _warn_count;

	private float _warn_time_reach;

	private CommonMessagePanel _panel;

	public override void OnAppInit()
	{
		PluginApp.UpdatePer1sEvent += this.OnUpdate;
	}

	private void OnUpdate()
	{
		this.CheckLowFps();
	}

	private void CheckLowFps()
	{
		// A value of 2 is stored only by OnClickNo with the dialog's checkbox set, and it stops
		// every later check.
		bool flag2 = this._auto_select == 2;
		if (flag2)
		{
			return;
		}
		bool flag6 = this._panel == null;
		bool flag7;
		if (flag6)
		{
			flag7 = true;
		}
		else
		{
			bool flag8 = !this._panel.IsShow;
			flag7 = flag8;
		}
		bool flag9 = flag7;
		if (!flag9)
		{
			return;
		}
		bool flag = BaseMM.quality.QualityLevel == 1;
		if (flag)
		{
			return;
		}
		bool isReady = PluginMM.scene.model.is_ready;
		if (!isReady)
		{
			this._warn_count = 0;
			return;
		}
		bool flag3 = BaseApp.fps.Fps >= 20;
		if (flag3)
		{
			this._warn_count = 0;
		}
		else
		{
			this._warn_count++;
			bool flag4 = this._warn_count == 1;
			if (flag4)
			{
				// The first low reading starts a 30-second window: a low reading at t=100 shows
				// the prompt at the first still-low check at or after t=130.
				this._warn_time_reach = Time.time + 30f;
			}
			bool flag5 = Time.time < this._warn_time_reach;
			if (!flag5)
			{
				this.ShowWarning();
			}
		}
	}

	private void ShowWarning()
	{
		// Resetting here means the next prompt needs a fresh 30-second run of low readings.
		this._warn_time_reach = 0f;
		this._warn_count = 0;
		this._panel = CommonMessagePanel.ShowNoYesCancel(null, Lang.GetString("游戏高画质模式下帧数偏低,游戏体验较差,是否降低画质?"), new Action(this.OnClickNo), new Action(this.OnClickYes), "以后不再提示，默认画质优先");
	}

	private void OnClickYes()
	{
		// Storing 1 still lets checks run, so the prompt can appear again and lower quality
		// another step.
		this._auto_select = ((!this._panel.IsSelectDialog()) ? 0 : 1);
		BaseMM.quality.AddQualityLevel(-1, true);
	}

	private void OnClickNo()
	{
		this._auto_select = ((!this._panel.IsSelectDialog()) ? 0 : 2);
	}
}
