using System.Collections;
using UnityEngine;

public static class SimpleUtils
{
	/// <summary>实例化 Resources 中的预制体并取组件; 没有预制体时建一个空对象挂上组件</summary>
	public static T CreateFromResource<T>(string res_path, bool dont_destroy) where T : Component
	{
		GameObject prefab = Resources.Load(res_path) as GameObject;
		GameObject go;
		if (prefab != null)
		{
			go = Object.Instantiate(prefab);
			go.name = prefab.name;
		}
		else
		{
			Log.LogError("SimpleUtils.CreateFromResource, cant load:{0}", res_path);
			go = new GameObject(System.IO.Path.GetFileName(res_path));
		}
		if (dont_destroy)
			Object.DontDestroyOnLoad(go);
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		return comp;
	}

	/// <summary>音量在 duration 秒内从 from 渐变到 to</summary>
	public static IEnumerator ChangeVolume(AudioSource source, float from, float to, float duration)
	{
		float t0 = Time.realtimeSinceStartup;
		while (source != null)
		{
			float t = duration > 0 ? (Time.realtimeSinceStartup - t0) / duration : 1f;
			if (t >= 1f)
				break;
			source.volume = Mathf.Lerp(from, to, t);
			yield return null;
		}
		if (source != null)
			source.volume = to;
	}
}
