using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// 界面杂项工具
	/// </summary>
	public static class Misc
	{
		public static T GetFirst<T>(this List<T> list) where T : class
		{
			return (list == null || list.Count == 0) ? null : list[0];
		}

		public static T GetLast<T>(List<T> list) where T : class
		{
			return (list == null || list.Count == 0) ? null : list[list.Count - 1];
		}

		/// <summary>
		/// 取曲线的值; rate 超出曲线时间范围时: loop 为 true 则循环取, 否则取端点值. 没有曲线取 0
		/// </summary>
		public static float EvaluateEx(AnimationCurve curve, float rate, bool loop)
		{
			if (curve == null || curve.length == 0)
				return 0;

			float t0 = curve[0].time;
			float t1 = curve[curve.length - 1].time;
			float len = t1 - t0;
			if (len <= 0)
				return curve[0].value;

			if (loop)
			{
				float r = (rate - t0) / len;
				r -= Mathf.Floor(r);
				rate = t0 + r * len;
			}
			else
				rate = Mathf.Clamp(rate, t0, t1);

			return curve.Evaluate(rate);
		}

		/// <summary>
		/// 销毁对象; 编辑器非运行时立即销毁
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			if (Application.isPlaying)
				Object.Destroy(obj);
			else
				Object.DestroyImmediate(obj);
		}
	}
}
