/*
 * Plays scene weather effects when the model raises its weather event, which OnAppInit hooks to
 * OnPlaySpecialEffect, so the model field must be set before then. Each call checks quality and
 * server state and gets the camera transform. It then picks a route from the weather id: nine ids
 * play one effect named by the id, and every other id, listed or not, plays one effect per child
 * of a scene object found by name.
 */
using UnityEngine;

public class SceneWeatherControl : Control
{
	private enum WeatherType
	{
		SCENE_WEATHER_FLURRY = 34040621,
		SCENE_WEATHER_SNOW = 34040622,
		SCENE_WEATHER_SNOWSTORM = 34040623,
		SCENE_WEATHER_FOG = 34040624,
		SCENE_WEATHER_LIGHTRAIN = 34040625,
		SCENE_WEATHER_STORM = 34040626,
		SCENE_WEATHER_SAND = 34040627,
		SCENE_WEATHER_LEAF = 34040628,
		SCENE_WEATHER_SUNLIGHT = 34040629,
		SCENE_WEATHER_BAT = 34040630,
		SCENE_WEATHER_SEAGULL = 34040631,
		SCENE_WEATHER_CROW = 34040632,
		SCENE_WEATHER_DRIP = 34040633,
		SCENE_WEATHER_SMOKE = 34040634,
		SCENE_WEATHER_STAR = 34040635,
		SCENE_WEATHER_FLOWER = 34040636
	}

	public SceneWeatherModel model;

	public override void OnAppInit()
	{
		model.OnGetSceneWeather += OnPlaySpecialEffect;
	}

	public void OnPlaySpecialEffect()
	{
		Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(538442) + model._weather_id);
		// Effects play only at quality level 2 or above.
		bool num = BaseMM.quality.QualityLevel > 1;
		if (!num)
		{
			return;
		}
		if (PluginMM.server_info.model.hasOpeActEffect)
		{
			return;
		}
		Transform transform = null;
		// A throwing camera lookup is logged and leaves transform null, so the check below ends
		// the call.
		try
		{
			transform = PluginMM.camera.GetCameraTransform();
		}
		catch (System.Exception)
		{
			Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(538492));
		}
		if (transform == null)
		{
			return;
		}
		// The long id is narrowed to int, and any value outside WeatherType goes to the default
		// branch.
		WeatherType weatherType = (WeatherType)(int)model._weather_id;
		switch (weatherType)
		{
		case WeatherType.SCENE_WEATHER_FLURRY:
		case WeatherType.SCENE_WEATHER_SNOW:
		case WeatherType.SCENE_WEATHER_SNOWSTORM:
		case WeatherType.SCENE_WEATHER_FOG:
		case WeatherType.SCENE_WEATHER_LIGHTRAIN:
		case WeatherType.SCENE_WEATHER_STORM:
		case WeatherType.SCENE_WEATHER_SUNLIGHT:
		case WeatherType.SCENE_WEATHER_SMOKE:
		case WeatherType.SCENE_WEATHER_FLOWER:
			// For example, id 34040622 plays the effect named "34040622".
			BaseApp.simpleEffect.AddEffect(model._weather_id.ToString(), Vector3.zero, 0f, 0f, null, transform);
			break;
		case WeatherType.SCENE_WEATHER_SAND:
		case WeatherType.SCENE_WEATHER_LEAF:
		case WeatherType.SCENE_WEATHER_BAT:
		case WeatherType.SCENE_WEATHER_SEAGULL:
		case WeatherType.SCENE_WEATHER_CROW:
		case WeatherType.SCENE_WEATHER_DRIP:
		case WeatherType.SCENE_WEATHER_STAR:
		default:
		{
			GameObject gameObject = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(538576));
			if (gameObject == null)
			{
				return;
			}
			// An exception on any child is logged rather than thrown, and it stops the loop, so
			// later children get no effect.
			try
			{
				for (int i = 0; i < gameObject.transform.childCount; i++)
				{
					Transform child = gameObject.transform.GetChild(i);
					BaseApp.simpleEffect.AddEffect(child.name, Vector3.zero, 0f, 0f, null, child.transform);
				}
			}
			catch (System.Exception)
			{
				Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(538604));
			}
			break;
		}
		}
	}
}
