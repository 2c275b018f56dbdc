using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// 让 GameObject 在存活期间引用一些对象 (复制的界面引用原界面的动态资源)
	/// </summary>
	public class ObjRefBehaviour : MonoBehaviour
	{
		private List<object> _refs = new List<object>();

		public void AddRefList(List<object> list)
		{
			_refs.AddRange(list);
		}


		void OnDestroy()
		{
			_refs.Clear();
		}
	}
}
