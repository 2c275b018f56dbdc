using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// 富文本的表情资源: RichTextRender.manager
	/// </summary>
	public interface IRichTextManager
	{
		int GetCharNum(int face_id);
		Sprite GetSprite(int face_id, float time_start);
		Sprite GetUnderLineSprite(bool has_anim);
		bool HasAnim(int face_id);
	}
}
