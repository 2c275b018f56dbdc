namespace UnityEngine
{
	/// <summary>
	/// 动态加载的贴图: 加载完成 (IsDone) 时通知监听者
	/// </summary>
	public interface IDynTexture
	{
		string res_id { get; }
		Texture Texture { get; }
		bool IsDone { get; }
		void AddListener(System.Action callback);
		void RemoveListener(System.Action callback);
	}
}
