/*
 * Hides the panel once five seconds have passed since its latest show, checking on every update.
 */
using UnityEngine;
using network;
using mygui2;

namespace network
{
	class DelayPanel : MyPanel2
	{
		private float _time_hide;

        protected override void OnShow()
        {
            this._time_hide = Time.time + 5f;
        }

        protected override void OnUpdate()
        {
            if (Time.time >= this._time_hide)
            {
                base.Hide();
            }
        }
	}
}
