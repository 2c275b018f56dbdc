/*
 * Runs a film-style overlay panel that shows either a full-screen cover or top and bottom edge
 * bars, chosen by its type. A static coroutine lazily creates one shared full-screen instance and
 * fades it in or out. Fading uses ChangeAlpha, which writes the same interpolated alpha to
 * hideAlpha and selfAlpha each frame until the tween rate reaches 1.
 */
using System.Collections;
using UnityEngine;

namespace scenario
{
	partial class FilmViewPanel : mygui2.MyPanel2
	{
		FilmViewType _type;
		public string bg_sprite_id;
		
		/// <summary>
		/// Shared instance reused by every black-screen fade; created on first use and kept
		/// afterward.
		/// </summary>
		public static FilmViewPanel _black_scene_instance = null;

		// 背景图 (bg_sprite_id) 所在的目录
		const string TEXTURE_PATH2 = "texture/";

		public FilmViewPanel(FilmViewType type, int depth) : base("FilmViewPanel", false, depth)
		{
			_type = type;
		}
		
		// ========================================
		// 全黑（全白）过场
		// ========================================
		
		public static IEnumerator ShowBlackScreen(bool bShow, float duration = 0.7f, bool use_real_time = true)
		{
			// The start time is read here, at the call, so the fade is measured from this moment.
			yield return Task.Call(_BlackScreen(bShow, TweenUtils.GetTimeNow(use_real_time), duration, use_real_time));
		}
		static IEnumerator _BlackScreen(bool bShow, float time_start, float duration, bool use_real_time)
		{
			if (_black_scene_instance == null)
				_black_scene_instance = new FilmViewPanel(FilmViewType.Full, depth: 2800);
			
			// Raised to 5020 on every call, overriding the 2800 set at construction.
			_black_scene_instance.depth = 5020;
			
			if (!bShow)
			{
				{
					IEnumerator iter = _black_scene_instance.ChangeAlpha(1f, 0f, time_start, duration, use_real_time);
					yield return Task.Call(iter);
				}
				
				// Hidden only after the alpha has reached 0.
				_black_scene_instance.Hide();
				
				yield break;
			}
			
			// Shown before fading in so the 0-to-1 ramp is visible.
			_black_scene_instance.Show();
			{
				IEnumerator iter = _black_scene_instance.ChangeAlpha(0f, 1f, time_start, duration, use_real_time);
				yield return Task.Call(iter);
			}
		}
		
		protected override void OnInit()
		{
			SetActive("full", _type == FilmViewType.Full);
			
			// Without an id the sprite is left unchanged.
			if (bg_sprite_id != null)
				gameObject.SetSprite("full", TEXTURE_PATH2 + bg_sprite_id);

			SetActive("edge_top", _type == FilmViewType.Edge);
			
			SetActive("edge_bottom", _type == FilmViewType.Edge);
		}
		
		public override bool OnPressBack()
		{
			return false;
		}
		
		
		public IEnumerator ChangeAlpha(float a1, float a2, float time_start, float duration, bool use_real_time)
		{
			while(true)
			{
				float rate = TweenUtils.GetRate(time_start, use_real_time, duration, null);
				
				// Example: fading 0 to 1 with rate 0.5 gives alpha 0.5; Mathf.Lerp clamps rate, so
				// a rate past 1 still yields a2.
				float c = Mathf.Lerp(a1, a2, rate);
				hideAlpha = c;
				selfAlpha = c;
				
				// Breaks only after the final alpha has been written.
				if (rate >= 1f)
					break;
				
				yield return null;
			}
		}
	}
}
