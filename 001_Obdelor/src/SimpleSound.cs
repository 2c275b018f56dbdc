using UnityEngine;

/// <summary>
/// 启动器 (选区界面) 的声音: 背景音乐和按钮声, 来自预制体 sound/simple_sound
/// </summary>
public class SimpleSound : MonoBehaviour
{
	public AudioSource as_bg;
	public AudioSource as_click;

	void Awake()
	{
		if (as_bg == null)
		{
			as_bg = gameObject.AddComponent<AudioSource>();
			as_bg.loop = true;
		}
		if (as_click == null)
			as_click = gameObject.AddComponent<AudioSource>();
	}
}
