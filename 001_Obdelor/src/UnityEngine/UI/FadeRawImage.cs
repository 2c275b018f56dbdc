namespace UnityEngine.UI
{
	/// <summary>
	/// 换贴图时淡入的 RawImage
	/// </summary>
	public class FadeRawImage : RawImage
	{
		[SerializeField]
		private float m_FadeTime = 0.3f;

		private float _fade_start = -1;

		protected FadeRawImage()
		{
		}

		public override Texture texture
		{
			get { return base.texture; }
			set
			{
				bool changed = base.texture != value;
				base.texture = value;
				if (changed && value != null && m_FadeTime > 0 && IsActive())
				{
					_fade_start = Time.unscaledTime;
					canvasRenderer.SetAlpha(0);
				}
			}
		}

		protected override void Update()
		{
			base.Update();
			if (_fade_start < 0)
				return;
			float a = Mathf.Clamp01((Time.unscaledTime - _fade_start) / m_FadeTime);
			canvasRenderer.SetAlpha(a);
			if (a >= 1)
				_fade_start = -1;
		}
	}
}
