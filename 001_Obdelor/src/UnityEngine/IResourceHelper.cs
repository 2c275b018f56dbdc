using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// 编辑模式下界面资源的存取 (EditModeRootCanvas): 资源根地址, 保存界面的资源 ID 和文字, 按名字加载资源
	/// </summary>
	public interface IResourceHelper
	{
		string GetResUrl();
		void SaveResource(GameObject go, out Dictionary<string, string> langs);
		Object LoadResource(string name, string local_name, System.Type type);
		Font LoadFont(string id);
	}
}
