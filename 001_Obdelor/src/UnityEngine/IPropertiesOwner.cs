using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// 自己保存/恢复序列化属性的组件
	/// </summary>
	public interface IPropertiesOwner
	{
		void SaveProperties(Dictionary<string, object> ht);
		void LoadProperties(Dictionary<string, object> ht);
	}
}
