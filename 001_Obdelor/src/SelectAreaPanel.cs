using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 海外版选区界面 (预制体 ui/select_area_panel): 列出可选的 world-* 区域, 按钮名为 "area_{id}";
/// 点击后 selected_area_id 被设置, GameLoader 等待它再继续
/// </summary>
public class SelectAreaPanel : mygui2.SimplePanel
{
	public string def_area_id;
	public string selected_area_id;

	const float FADE_TIME = 0.5f;

	public SelectAreaPanel() : base("ui/select_area_panel")
	{
		_show_mode = mygui2.ShowMode.Modal;
	}

	protected override void OnInit()
	{
		base.OnInit();
		Transform list = FindChild("list");
		Transform proto = list != null && list.childCount > 0 ? list.GetChild(0) : null;
		if (proto == null)
			return;
		List<WorldConfig.AreaInfo> areas = WorldConfig.GetAreaList();
		foreach (var area in areas)
		{
			if (!area.CanSelect)
				continue;
			GameObject go = Object.Instantiate(proto.gameObject);
			go.name = "area_" + area.id;
			go.transform.SetParent(list, false);
			Text txt = go.GetComponentInChildren<Text>();
			if (txt != null)
				txt.text = area.title;
			if (area.id == def_area_id)
				go.transform.SetAsFirstSibling();
		}
		proto.gameObject.SetActive(false);
	}

	protected override void OnClick(string id)
	{
		if (id != null && id.StartsWith("area_"))
			selected_area_id = id.Substring("area_".Length);
	}

	public IEnumerator PlayShow()
	{
		yield return Task.Call(Fade(0f, 1f));
	}

	public IEnumerator PlayHide()
	{
		yield return Task.Call(Fade(1f, 0f));
	}

	IEnumerator Fade(float a0, float a1)
	{
		if (info == null)
			yield break;
		float t0 = Time.realtimeSinceStartup;
		while (info != null)
		{
			float t = (Time.realtimeSinceStartup - t0) / FADE_TIME;
			if (t >= 1f)
				break;
			info.group.alpha = Mathf.Lerp(a0, a1, t);
			yield return null;
		}
		if (info != null)
			info.group.alpha = a1;
	}
}
