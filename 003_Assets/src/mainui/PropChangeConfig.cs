using System;
using UnityEngine;

namespace mainui
{
	/// <summary>
	/// 属性变化飞行特效的参数 (PropChangePanel._PlayFlyEffect)
	/// </summary>
	class PropChangeConfig : MonoBehaviour
	{
		// 调试用特效
		public bool use_debug_eft = false;
		// 特效id, 空时用默认特效
		public string effectid = "";
		// 开始飞行前等待(毫秒)
		public int fly_start_wait_time = 300;
		// 飞行平滑时间(秒)
		public float fly_smooth_time = 0.3f;
		// 飞行最大速度
		public float fly_max_speed = 3000f;
		// 距目标多近开始缩放目标
		public float fly_scale_start_dist = 50f;
		// 目标缩放幅度
		public float fly_scale_value = 0.2f;
		// 目标缩放时间(秒)
		public float fly_scale_time = 0.3f;
		// 到达后等待(毫秒)
		public float waittime = 0f;
		// 等待后回调
		public Action delay_endcb;
	}
}
