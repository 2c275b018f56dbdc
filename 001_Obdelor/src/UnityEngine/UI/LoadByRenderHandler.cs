namespace UnityEngine.UI
{
	/// <summary>
	/// RawImage (LoadType.ByRender) 显示几帧之后才请求加载它的贴图
	/// </summary>
	public delegate void LoadByRenderHandler(RawImage img, string texture_id);
}
