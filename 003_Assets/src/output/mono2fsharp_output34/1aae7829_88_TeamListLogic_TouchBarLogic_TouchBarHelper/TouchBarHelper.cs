/*
 * Decides which touchable object the touch bar acts on. The shared TouchTaoTuo wins when it is
 * ready. Otherwise the static object plugin is asked for one at the main role's position, and the
 * result is wrapped in a reused TouchStaticObj. Both wrappers are created once in the static
 * constructor and handed out again on every call.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using static_obj;


namespace mainui
{
	/// <summary>
	/// 游戏触摸工具
	/// </summary>
	internal static class TouchBarHelper
	{
		/// 套图数据
		private static TouchTaoTuo _taotuo_obj;
		/// 静态对象
		private static TouchStaticObj _static_obj;

		/// 获取触摸对象
                [MethodImpl(MethodImplOptions.NoInlining)]
		public static ITouchObj FindTouchObj()
		{
			if (_taotuo_obj.IsReady)
			{
				return _taotuo_obj;
			}
			Vector3 pos = PluginMM.mainRole.GetMainRolePos();
			StaticObjBase obj = PluginMM.static_obj.FindTouchObj(pos);
			// With no taotuo and no nearby static object, callers get null, which hides the touch
			// button.
			if (obj == null)
			{
				return null;
			}
			// Overwrites the shared wrapper's target on every call that finds an object.
			_static_obj.static_obj = obj;
			return _static_obj;
		}

		static TouchBarHelper()
		{
			_taotuo_obj = new TouchTaoTuo();
			_static_obj = new TouchStaticObj();
		}
	}
}
