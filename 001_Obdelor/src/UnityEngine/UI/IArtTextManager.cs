using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// 艺术字的字图: 按格式 fmt 取 text 每个字的 Sprite (ArtText.manager)
	/// </summary>
	public interface IArtTextManager
	{
		List<Sprite> GetSpriteList(string fmt, string text);
	}
}
