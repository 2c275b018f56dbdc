/*
 * Shows a panel with text and a slider that fills over a fixed duration, then runs a callback and
 * hides itself. The static entry point stores the text, duration and callback and fixes an end
 * time from server time before showing. On show, a per-frame task sets the slider from the
 * remaining time until that end time passes.
 */
using System;
using mygui2;
using UnityEngine;

public class SimpleProgressiPanel :MyPanel2{
	Action _call_back;
	long _end_time;
	float _duration;
	string _text;

	public static void ShowProgress(float duration,string text,Action call_back){
		SimpleProgressiPanel pnl = new SimpleProgressiPanel ();
		pnl._text = text;
		pnl._duration = duration;
		pnl._call_back = call_back;
		// The end time is in server milliseconds, so a duration of 2.5 seconds adds 2500 ms.
		pnl._end_time = TimeUtils.GetServerTimeMs () + (int)(duration * 1000);
		pnl.Show ();
	}

	UnityEngine.UI.ClipSlider _slider;
	protected override void OnInit ()
	{
		_slider = FindChild<UnityEngine.UI.ClipSlider> ("");
	}
	protected override void OnShow ()
	{
		SetText ("body",_text);
		StartTask ("updatets", _UpdateUI ());
	}
	protected override void OnHide ()
	{
	}
		
	System.Collections.IEnumerator _UpdateUI(){
		while (true) {
			long delta_ts = _end_time - TimeUtils.GetServerTimeMs ();
			if (delta_ts <= 0) {
				if (null != _call_back) {
					_call_back ();
				}
				Hide ();
				break;
			} else {
				long total_time = (long)(_duration*1000);
				// The fill is the elapsed fraction: with a 2 s duration and 500 ms left, 1 -
				// 500/2000 gives 0.75.
				_slider.SetValues (0, 1f - (float)((double)delta_ts / total_time));
				yield return null;
			}
		}
	}

	public override bool OnPressBack ()
	{
		return true;
	}
	protected override void OnClick (string id)
	{
	}
}
