/*
 * Keeps the latest scene weather sent by the server and raises OnGetSceneWeather for listeners.
 * ShowSceneWeather is registered in OnAppInit for the weather opcode. It stores the ids, sets
 * _scene_has_add and raises the event. Leaving a scene clears _scene_has_add, and entering one can
 * raise the event again from the stored values.
 */
using UnityEngine;

public class SceneWeatherModel : Control
{
	public SceneWeatherControl control;

	public long _weather_id;

	public int _scene_id;

	public bool _scene_has_add;

	private Action _onGetSceneWeather;

	public event Action OnGetSceneWeather
	{
		add
		{
			Action action = _onGetSceneWeather;
			Action action2;
			// Retries until no other thread swapped the delegate between the read and the
			// compare-exchange.
			do
			{
				action2 = action;
				action = System.Threading.Interlocked.CompareExchange(ref _onGetSceneWeather, (Action)System.Delegate.Combine(action2, value), action2);
			}
			while (action != action2);
		}
		remove
		{
			Action action = _onGetSceneWeather;
			Action action2;
			do
			{
				action2 = action;
				action = System.Threading.Interlocked.CompareExchange(ref _onGetSceneWeather, (Action)System.Delegate.Remove(action2, value), action2);
			}
			while (action != action2);
		}
	}

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_WEATHER_INFO, ShowSceneWeather, typeof(PackSceneWeather.M2C_SCENE_WEATHER_INFO));
		PluginMM.scene.EnterSceneEvent += enterscene;
		PluginMM.scene.LeaveSceneEvent += HandleLeaveSceneEvent;
	}

	private void HandleLeaveSceneEvent()
	{
		_scene_has_add = false;
	}

	public void ShowSceneWeather(object obj)
	{
		// Throws if the opcode callback passes another type.
		PackSceneWeather.M2C_SCENE_WEATHER_INFO m2C_SCENE_WEATHER_INFO = (PackSceneWeather.M2C_SCENE_WEATHER_INFO)obj;
		Log.LogInfo(string.Concat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(538676), m2C_SCENE_WEATHER_INFO.scene_id, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(538722), m2C_SCENE_WEATHER_INFO.space_id, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(538744), m2C_SCENE_WEATHER_INFO.weather_id));
		_weather_id = m2C_SCENE_WEATHER_INFO.weather_id;
		_scene_id = m2C_SCENE_WEATHER_INFO.scene_id;
		_scene_has_add = true;
		if (_onGetSceneWeather != null)
		{
			_onGetSceneWeather();
		}
	}

	private void enterscene()
	{
		bool flag;
		if (_onGetSceneWeather == null)
		{
			flag = true;
		}
		else if (_scene_id != PluginMM.scene.model.scene_id)
		{
			flag = true;
		}
		else
		{
			// With listeners and a matching scene id, the event fires only if _scene_has_add is
			// false, as it is after leaving the scene.
			flag = _scene_has_add;
		}
		if (!flag)
		{
			_onGetSceneWeather();
		}
	}
}
