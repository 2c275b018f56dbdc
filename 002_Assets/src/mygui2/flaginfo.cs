using UnityEngine;

namespace mygui2
{
	public class UIDontClear : System.Attribute
	{
	}

	public class FlagInfo
	{
		public string id;			// 标记源
		public string go_name;		// 标记对应的gameobject名字
		public FlagType type;		//flag type
		public object param;		// 参数

		public bool click_hide;		// 当点击时， 隐藏标记 
		public Vector2 offset;
	}
}
