// 适用于整个 App 的时间变量, 线程安全
// 因为 Unity 只有主线程能访问时间变量
public static class AppTime
{
	public static float time;
	public static float deltaTime;
	public static float realtimeSinceStartup;
	public static float unscaledTime;
	public static float unscaledDeltaTime;

	public static void Update()
	{
		time						= UnityEngine.Time.time;
		deltaTime					= UnityEngine.Time.deltaTime;
		realtimeSinceStartup		= UnityEngine.Time.realtimeSinceStartup;
		unscaledTime				= UnityEngine.Time.unscaledTime;
		unscaledDeltaTime			= UnityEngine.Time.unscaledDeltaTime;
	}
}
