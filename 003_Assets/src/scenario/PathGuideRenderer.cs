/*
 * Shows a path guide as a row of non-expiring particles, one per given position, in the first
 * child particle system. Init must run before ShowGuide, which emits and places the particles.
 * Every anim_freq seconds each color then moves one slot down the row and slot 0 gets main_color
 * with the curve's alpha, so pulses travel along the path. After HideGuide(false), that alpha
 * stays zero once the curve reaches zero, and the object destroys itself when no particle is
 * visible.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace scenario {
	public class PathGuideRenderer : MonoBehaviour
	{
		public float     anim_freq;
		public float     hide_duration;
		public Color     main_color;
		private ParticleSystem           _ps;
		private ParticleSystem.Particle[] _part_arr;
		private int                      _part_count;
		private CurveBehaviour           _curve;
		private float                    _time_anim;
		/// <summary>
		/// Zero means not hiding; otherwise it holds the Time.time when fading began.
		/// </summary>
		private float                    _time_hide;
		private bool                     _alpha_has_zero;//透明度已经趋近于0

		//----------------------------------------------
		[MethodImpl(MethodImplOptions.NoInlining)]
		void Update()
		{
			UpdateAnim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init(CurveBehaviour curve)
		{
			_ps = ugui_ext.GetComponentInFirstChild<ParticleSystem>(gameObject);
			_ps.simulationSpace = ParticleSystemSimulationSpace.World;
			_ps.enableEmission = false;
			_ps.startSize = 1f;
			_ps.gameObject.layer = 16;

			_curve = curve;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowGuide(PosInfo[] pos_arr, int pos_count)
		{
			_time_hide = 0f;
			_time_anim = 0f;
			_alpha_has_zero = false;

			_part_arr = new ParticleSystem.Particle[pos_count];
			_part_count = pos_count;

			// Emitting and then reading back gives the array live particles whose fields can be
			// overwritten.
			_ps.Emit(_part_count);
			_ps.GetParticles(_part_arr);
			BuildParticles(pos_arr);

			_ps.SetParticles(_part_arr, _part_count);
		}

		/// <summary>
		/// 渐隐掉指引线
		/// </summary>
		/// <param name="hide_now">是否立即销毁</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HideGuide(bool hide_now)
		{
			if (hide_now) {
				Destroy(gameObject);
				return;
			}

			_time_hide = Time.time;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildParticles(PosInfo[] pos_arr)
		{
			for (int ii = 0; ii < _part_count; ++ii) {
				PosInfo pos_info = pos_arr[ii];
				_part_arr[ii].axisOfRotation = Vector3.up;
				_part_arr[ii].position = pos_info.pos;
				_part_arr[ii].rotation = pos_info.angle;
				// The huge lifetime keeps particles from expiring, and the clear start color hides
				// them until pulses arrive.
				_part_arr[ii].startLifetime = 999999f;
				_part_arr[ii].lifetime = 999999f;
				_part_arr[ii].color = Color.clear;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateAnim()
		{	
			if (_part_count == 0)
				return;

			//纹理动画
			float cur_time = Time.time;
			// Limits the animation to one step per anim_freq seconds.
			if (cur_time < _time_anim)
				return;

			_time_anim = cur_time + anim_freq;
			float main_alpha = _curve.GetValue(cur_time, true);

			//隐藏
			float factor = 1f;
			bool is_hiding = _time_hide > 0f;
			bool has_visible = false;
			if (is_hiding) {
				if (main_alpha <= 0f)
					_alpha_has_zero = true;
				if (_alpha_has_zero)
					main_alpha = 0f;
			}

			// Runs from the tail so each slot copies its predecessor's color before that color is
			// overwritten; with 3 particles, slot 2 takes slot 1's color, then slot 1 takes slot
			// 0's.
			for (int ii = _part_count - 1;  ii > 0;  --ii) {
				Color32 color = _part_arr[ii - 1].color;
				if (is_hiding && color.a > 0) {
					float alpha = color.a * factor;
					// Any nonzero byte alpha exceeds 0.01, so the guide is kept until every
					// shifted alpha is zero.
					if (alpha > 0.01f)
						has_visible = true;
					else
						alpha = 0f;
					color.a = (byte)alpha;
				}
				_part_arr[ii].color = color;
			}
			main_color.a = main_alpha;
			_part_arr[0].color = main_color;

			if (!is_hiding || has_visible)
				_ps.SetParticles(_part_arr, _part_count);
			else
				HideGuide(true);
		}
	}
}
