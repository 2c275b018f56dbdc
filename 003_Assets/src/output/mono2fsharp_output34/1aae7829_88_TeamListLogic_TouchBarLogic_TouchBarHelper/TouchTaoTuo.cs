/*
 * A touch target tied to the main role's taotuo action: it is ready whenever the main role reports
 * it can do taotuo, and a touch calls its click. The fixed sprite sub id and effect id are what
 * TouchBarLogic uses for the button image and effect.
 */
using System.Runtime.CompilerServices;
using static_obj;


namespace mainui
{
	/// <summary>
	/// 可触摸对象
	/// </summary>
	internal class TouchTaoTuo : ITouchObj
	{
		/// <summary>
		/// 是否准备好了
		/// </summary>
		public bool IsReady
		{
                        [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return PluginMM.mainRole.CanTaotuo();
			}
		}

		/// 触发
                [MethodImpl(MethodImplOptions.NoInlining)]
		public bool Touch()
		{
			PluginMM.mainRole.ClickTaotuo();
			// Always reports success, so every press on a ready target plays the press animations.
			return true;
		}

		/// 触摸栏资源Id
                [MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSpriteSubId()
		{
			return "cp_4";
		}

		/// 触摸栏特效Id
                [MethodImpl(MethodImplOptions.NoInlining)]
		public string GetEffectId()
		{
			return "10049";
		}
	}
}
