/*
 * Shows caption text on a panel, keeping the latest text so it is applied once the panel is shown,
 * and a coroutine steps through captions on a fixed schedule.
 */
using System.Collections;
using UnityEngine;

namespace scenario
{
	class FilmTextPanel : mygui2.MyPanel2
	{
		string _text = null;

		public override void OnCollectDepends(ResPack pack)
		{
			pack.AddItems("Prefab/game/scenario/FilmText");
		}
		
		protected override void OnShow()
		{
			UpdateText();
		}
		
		public void SetText(string text)
		{
			_text = text;
			UpdateText();
		}
		
		void UpdateText()
		{
			if (!Visible)
				return;
			
			SetText("Label", _text);
		}
		
		
		public IEnumerator PlayText(string[] arr, float time_start, float duration)
		{
			foreach(string t in arr)
			{
				SetText(t);
				
				float time_now = Time.time;
				// Each end time comes from the scheduled start rather than Time.time, so late
				// resumes don't push later captions back: start 10, duration 2 gives ends 12, 14,
				// 16.
				float time_end = time_start + duration;
				
				// If the end has already passed, there is no yield and the next caption follows at
				// once.
				if (time_now < time_end)
					yield return (int)((time_end - time_now) * 1000f);
				
				time_start = time_end;
			}
		}
	}
}
