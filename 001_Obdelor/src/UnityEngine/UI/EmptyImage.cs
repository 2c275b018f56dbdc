namespace UnityEngine.UI
{
	/// <summary>
	/// 不画任何东西, 只用来接收点击 (模态界面的背景, 点击区域)
	/// </summary>
	[AddComponentMenu("UI/Empty Image")]
	public class EmptyImage : MaskableGraphic
	{
		protected EmptyImage()
		{
		}

		protected override void OnFillVBO(VertexBuff vbo)
		{
			vbo.Clear();
		}
	}
}
