using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// GameLoaderControl 的另一半: 从当前区域的域名获取平台列表, 和选平台用的 OnGUI 按钮
/// </summary>
public partial class GameLoaderControl
{
	/// <summary>
	/// 平台列表: GET http://{area.domain}/servinfo.php?os_name=..&amp;ly_name=..&amp;version=..
	/// 返回 JSON 数组 [{"name":..,"res_url":..,"servlist_url":..,"config_str":..}, ...]
	/// 或 {"list":[...]}; 出错时 {"err":"..."}
	/// 成功时 model.platform_list 为列表, 失败时为 null, 原因在 LoadPlatformError
	/// </summary>
	IEnumerator _LoadPlatformInfo()
	{
		model.platform_list = null;
		LoadPlatformError = null;

		WorldConfig.AreaInfo area = WorldConfig.GetAreaInfo(BuilderConfig.area_id);
		if (area != null && LocalConfig.domain != null)
		{
			area.domain = LocalConfig.domain;
			area.ips = null;
		}
		if (area == null || string.IsNullOrEmpty(area.domain))
		{
			LoadPlatformError = "no domain for area:" + BuilderConfig.area_id;
			yield break;
		}

		string url = GetAreaUrl(area);
		string ip = null;
		if (!string.IsNullOrEmpty(area.ips))
			ip = area.ips.Split(',')[0].Trim();
		Log.LogGameState("_LoadPlatformInfo, url:{0}, ip:{1}", url, ip);
		var www = new WWWLoader(url, ip, null);
		while (www.IsDone == false)
			yield return null;
		if (www.HasError)
		{
			LoadPlatformError = "cant load platform info: " + www.Error;
			yield break;
		}
		string text = www.Text;
		www.Dispose();

		List<PlatformInfo> list = ParsePlatformList(text);
		if (list == null)
			yield break;
		if (list.Count == 0)
		{
			LoadPlatformError = "platform list is empty";
			yield break;
		}
		model.platform_list = list;
		Log.LogInfo("_LoadPlatformInfo, count:{0}", list.Count);
	}

	List<PlatformInfo> ParsePlatformList(string text)
	{
		object jroot = string.IsNullOrEmpty(text) ? null : MiniJSON.JsonDecode(text);
		ArrayList jlist = jroot as ArrayList;
		Hashtable ht = jroot as Hashtable;
		if (ht != null)
		{
			if (ht.ContainsKey("err"))
			{
				LoadPlatformError = "platform info error: " + ht["err"];
				return null;
			}
			jlist = ht["list"] as ArrayList;
		}
		if (jlist == null)
		{
			LoadPlatformError = "bad platform info: " + (text == null ? "" : (text.Length > 64 ? text.Substring(0, 64) : text));
			return null;
		}

		var list = new List<PlatformInfo>();
		foreach (object o in jlist)
		{
			Hashtable jpi = o as Hashtable;
			if (jpi == null)
				continue;
			PlatformInfo pi = new PlatformInfo();
			foreach (DictionaryEntry kv in jpi)
				SetPlatformField(pi, (string)kv.Key, kv.Value);
			if (string.IsNullOrEmpty(pi.name) || string.IsNullOrEmpty(pi.res_url))
			{
				Log.LogError("platform without name or res_url, skip");
				continue;
			}
			if (!pi.res_url.EndsWith("/"))
				pi.res_url += "/";
			list.Add(pi);
		}
		return list;
	}

	static void SetPlatformField(PlatformInfo pi, string key, object value)
	{
		FieldInfo fi = typeof(PlatformInfo).GetField(key, BindingFlags.Public | BindingFlags.Instance);
		if (fi == null || value == null || fi.Name == "config")
			return;
		try
		{
			if (fi.FieldType == typeof(string))
				fi.SetValue(pi, value.ToString());
			else
				fi.SetValue(pi, Convert.ChangeType(value, fi.FieldType, System.Globalization.CultureInfo.InvariantCulture));
		}
		catch (Exception)
		{
			Log.LogError("platform field {0}, bad value:{1}", key, value);
		}
	}

	/// <summary>
	/// 屏幕中间横排一组按钮 (放不下时换行), 返回点击的按钮序号, 没有点击返回 -1
	/// </summary>
	static int DrawButtonList(Rect screen_rect, float y, string[] texts, int w, int h, int spacing, out Rect rect)
	{
		int clicked = -1;
		rect = LayoutRows(screen_rect, y, texts.Length, w, h, spacing, (i, r) =>
		{
			if (GUI.Button(r, texts[i]))
				clicked = i;
		});
		return clicked;
	}

	/// <summary>
	/// 一组互斥的开关, 返回选中的序号
	/// </summary>
	static int DrawToggleList(Rect screen_rect, float y, int sel, string[] texts, int w, int h, int spacing, out Rect rect)
	{
		int result = sel;
		rect = LayoutRows(screen_rect, y, texts.Length, w, h, spacing, (i, r) =>
		{
			bool on = GUI.Toggle(r, i == result, texts[i]);
			if (on && i != result)
				result = i;
		});
		return result;
	}

	static Rect LayoutRows(Rect screen_rect, float y, int count, int w, int h, int spacing, Action<int, Rect> draw)
	{
		int per_row = Mathf.Max(1, (int)((screen_rect.width + spacing) / (w + spacing)));
		int rows = count == 0 ? 0 : (count + per_row - 1) / per_row;
		int cols = Mathf.Min(per_row, count);
		float total_w = cols * w + Mathf.Max(0, cols - 1) * spacing;
		float x0 = screen_rect.x + (screen_rect.width - total_w) / 2;
		for (int i = 0; i < count; i++)
		{
			int row = i / per_row;
			int col = i % per_row;
			draw(i, new Rect(x0 + col * (w + spacing), y + row * (h + spacing), w, h));
		}
		float total_h = rows * h + Mathf.Max(0, rows - 1) * spacing;
		return new Rect(x0, y, total_w, total_h);
	}
}
