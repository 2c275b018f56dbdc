/*
 * Exposes a static object as a touchable target, passing its readiness and touches through to it.
 */
namespace mainui
{
	internal class TouchStaticObj : ITouchObj
	{
		public static_obj.StaticObjBase static_obj;

		public bool IsReady
		{
			get
			{
				return this.static_obj.IsReady;
			}
		}

		public bool Touch()
		{
			bool result;
			// The object reacts only when the main role accepts the touch; otherwise false is
			// returned.
			if (!PluginMM.mainRole.OnStaticObjTouch())
			{
				result = false;
			}
			else
			{
				this.static_obj.OnTouch();
				result = true;
			}
			return result;
		}

		public string GetSpriteSubId()
		{
			return "tiaoxinhao";
		}

		public string GetEffectId()
		{
			return null;
		}
	}
}
