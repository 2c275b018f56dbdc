using UnityEngine;

/// <summary>
/// 异步加载的贴图 (GameBase 的 DynTexture), RawImage 在加载完成时取 Texture
/// </summary>
public interface IDynTexture
{
	string res_id { get; }
	Texture Texture { get; }
	bool IsDone { get; }
	void AddListener(System.Action callback);
	void RemoveListener(System.Action callback);
}
