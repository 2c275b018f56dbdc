/*
 * Plays a countdown on this panel: the start number, then one less, then a final number sprite,
 * each faded over half a second, then a scaled Go image, a camera shake and the caller's callback,
 * and hides after a last wait.
 */
using UnityEngine;
using System.Collections;
using mygui2;
using easing;

class PreparePanel : MyPanel2
{
	GameObject _number;
	GameObject _go;
	int _time;
	System.Action _callback;
	public static void Show(int time, System.Object callback)
	{
		// The callback may be null, but any other object must be a System.Action or the cast
		// throws.
		Assert.AssertTrue(time > 0 && time <= 3, null);
		PreparePanel instance = new PreparePanel();
		instance.ShowPanel(time, (System.Action)callback);
	}

	protected override void OnInit()
	{
		_number = this.FindChild("number");
		_go = this.FindChild("goPanel");
	}

	void ShowPanel(int time, System.Action callback)
	{
		// Both are stored before base.Show because ShowEffect reads them.
		_time = time;
		_callback = callback;
		base.Show();
	}

	protected override void OnShow()
	{
		this.StartTask("Show", ShowEffect());
	}

	IEnumerator ShowEffect()
	{
		this._go.SetActive(false);
		this._number.SetActive(true);
		mygui_ext.SetSprite(this._go, "prepare/Go");

		CanvasRenderer cr = this._number.GetComponent<CanvasRenderer>();
		float delay = 0.5f;

		mygui_ext.SetSprite(_number, "prepare/number_" + _time);
		yield return Task.Call(UTween.ChangeAlpha(cr, 1f, delay,  1F, true));
		// Pre-decrement: with time 3 this shows number_3, then number_2, leaving _time at 2.
		mygui_ext.SetSprite(_number, "prepare/number_" + (--_time));
		yield return Task.Call(UTween.ChangeAlpha(cr, 1f, delay,  1F, true));
		mygui_ext.SetSprite(_number, "prepare/number_05");
		yield return Task.Call(UTween.ChangeAlpha(cr, 1f, delay,  1F, true));

		this._number.SetActive(false);
		this._go.SetActive(true);
		yield return Task.Call(TweenUtils.ScaleAndMoveby(_go.transform as RectTransform, Vector2.zero, new Vector2(2f, 2f), 0.08f, true, Linear.easeNone));
		PluginMM.camera.PlayShock();
		// The callback runs after the shake but before the final wait and Hide.
		if (_callback != null)
		{
			_callback();
		}
		yield return 1000;
		Hide();
	}
}
