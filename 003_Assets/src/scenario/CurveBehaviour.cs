using UnityEngine;

namespace scenario
{
	/// <summary>
	/// 按时间取曲线的值 (路径引导的透明度动画)
	/// </summary>
	public class CurveBehaviour : MonoBehaviour
	{
		public AnimationCurve curve;
		public float duration = 1f;

		public float GetValue(float time, bool loop)
		{
			if (curve == null)
				return 0f;
			if (loop && duration > 0f)
				time = time % duration;
			else if (time > duration)
				time = duration;
			return curve.Evaluate(time);
		}
	}
}
