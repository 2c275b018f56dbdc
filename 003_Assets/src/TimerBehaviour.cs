/*
 * Calls callback with this component every cycle seconds, first on the initial frame because the
 * due time starts at zero.
 */
using System;

internal class TimerBehaviour:UnityEngine.MonoBehaviour
{
	public object data;

	public float cycle;

	public Action<TimerBehaviour> callback;

	private float _time_callback;
	private void Update()
	{
		bool flag = UnityEngine.Time.time >= this._time_callback;
		if (!flag) { return; }
		this.InvokeOnce();
	}
	public void InvokeOnce()
	{
		// Rescheduling here means a manual call also delays the next periodic one.
		_time_callback = UnityEngine.Time.time + this.cycle;
		bool flag = this.callback == null;
		if (flag) { return; }
		this.callback(this);
	}
}
