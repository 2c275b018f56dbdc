using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 启用时透明度在 [m_MinAlpha, m_MaxAlpha] 之间来回变化 (闪烁提示), 禁用时恢复不透明
	/// </summary>
	[AddComponentMenu("UI/Effects/Alpha Change Anim")]
	public class AlphaChangeAnim : UIBehaviour
	{
		[SerializeField]
		private float m_MinAlpha = 0.2f;
		[SerializeField]
		private float m_MaxAlpha = 1f;
		[SerializeField]
		private float m_Duration = 1f;

		private float _time_start;

		void SetAlpha(float alpha)
		{
			var group = GetComponent<CanvasGroup>();
			if (group != null)
			{
				group.alpha = alpha;
				return;
			}
			var render = GetComponent<CanvasRenderer>();
			if (render != null)
				render.SetAlpha(alpha);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			_time_start = Time.unscaledTime;
		}

		protected override void Update()
		{
			float t = m_Duration > 0 ? Mathf.PingPong((Time.unscaledTime - _time_start) / m_Duration, 1f) : 1f;
			SetAlpha(Mathf.Lerp(m_MaxAlpha, m_MinAlpha, t));
		}

		protected override void OnDisable()
		{
			SetAlpha(1f);
			base.OnDisable();
		}
	}
}
