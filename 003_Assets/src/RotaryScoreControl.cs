/*
 * Opens the rotary score preview panel and checks whether two activity entries, looked up by base
 * id, have both ended.
 */
using System;
using UnityEngine;

public class RotaryScoreControl : Control
{
	public RotaryScoreModel model;

	private RotaryScorePreviewPanel _score_preview_panel;

	public override void OnAppInit()
	{
	}
	
	public void ShowRotaryScorePreviewPanel()
	{
		base.ShowPanel<RotaryScorePreviewPanel>(ref this._score_preview_panel, true);
	}

	public bool IsKuanglanAndReturnEnd()
	{
		OpeActivityMenu opeInfo_bybaseid = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(26);
		OpeActivityMenu opeInfo_bybaseid2 = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(27);
		// A missing entry counts as end time 0; the result is true only when the later end time is
		// before server time.
		int num = (opeInfo_bybaseid == null) ? 0 : opeInfo_bybaseid.etime;
		int num2 = (opeInfo_bybaseid2 == null) ? 0 : opeInfo_bybaseid2.etime;
		return Math.Max(num, num2) < TimeUtils.GetServerTimeSec();
	}
}
