namespace UnityEngine.UI
{
	/// <summary>
	/// 字号 ID, 值就是字号 (TextStyleUtils.GetSize)
	/// </summary>
	public enum TextSizeId
	{
		Normal = 20,
	}
}
