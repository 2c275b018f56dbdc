namespace UnityEngine
{
	/// <summary>
	/// 界面资源加载器: 组件保存的是资源 ID, 显示时通过它取回资源
	/// </summary>
	public interface IResourceLoader
	{
		Sprite SpriteFromId(Component comp, string id);
		Texture TextureFromId(Component comp, string id);
		Font FontFromId(Component comp, string id);
		string LangFromId(Component comp, string id);
		void ReloadResource(GameObject go);
	}
}
