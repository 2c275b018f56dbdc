using System.Collections.Generic;
using UnityEngine;

namespace scenario
{
	/// <summary>
	/// 剧情触发区域 (场景 Boxs 下的触发盒): 记录当前在盒子里的碰撞体
	/// </summary>
	public class BoxBehaviour : MonoBehaviour
	{
		List<Collider> _current = new List<Collider>();

		public List<Collider> GetCurrentList()
		{
			_current.RemoveAll(c => c == null);
			return _current;
		}

		void OnTriggerEnter(Collider other)
		{
			if (!_current.Contains(other))
				_current.Add(other);
		}

		void OnTriggerExit(Collider other)
		{
			_current.Remove(other);
		}
	}
}
