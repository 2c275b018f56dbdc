/*
 * Loads a JSON world configuration of language groups and areas into two static lists and answers
 * lookups over them. Load must succeed before any getter is used, since the lists stay null until
 * then, and every getter searches linearly. A device language maps to the first group whose
 * comma-split langs contain it, falling back to "en". A device location maps to the area whose
 * comma-split locations contain it, following one goto_area redirect.
 */
using System.Collections;
using System.Collections.Generic;

public static class WorldConfig
{
	public class LangInfo
	{
		public string id;
		public string[] langs;
		public string reserve;
	}

	public class AreaInfo
	{
		public string id;
		public string title;
		public string country;
		public string lang;
		public int timezone;
		public string goto_area;
		public string domain;
		public string ips;
		public string[] locations;
		public string closed_info;
		public string closed_url;
		public string reserve;

		/// <summary>
		/// An area counts as closed whenever closed_info is non-empty.
		/// </summary>
		public bool IsClosed { get { return !string.IsNullOrEmpty(closed_info); } }
		public bool CanSelect
		{
			get
			{
				// Selectable only when the id starts with "world" and the area is neither closed
				// nor redirecting to another area.
				if (!id.StartsWith("world")) return false;
				if (!string.IsNullOrEmpty(closed_info)) return false;
				if (!string.IsNullOrEmpty(goto_area)) return false;
				return true;
			}
		}
	}



	private static List<LangInfo> _langs;
	private static List<AreaInfo> _areas;

	/// <summary>
	/// Returns false when the text can't be loaded or parsed, or when any entry has the wrong
	/// shape. A failure while parsing areas keeps the langs list already rebuilt and leaves _areas
	/// partly filled.
	/// </summary>
	public static bool Load(bool use_extern = true)
	{
		string json_text = LocalDataLoader.Load_WorldConfig(use_extern);
		if (json_text == null)
		{
			Log.LogError("cant load world-config");
			return false;
		}

		Hashtable jroot = MiniJSON.JsonDecode(json_text) as Hashtable;
		if (jroot == null)
		{
			Log.LogError("cant parse world-config");
			return false;
		}

		try
		{
			_langs = new List<LangInfo>();
			Hashtable jlangs = jroot["langs"] as Hashtable;
			// A missing "langs" key makes jlangs null, so the foreach throws and the catch turns
			// that into a false return.
			foreach (DictionaryEntry kv in jlangs)
			{
				string id = (string)kv.Key;
				Hashtable jdata = (Hashtable)kv.Value;
				LangInfo info = ParseLangInfo(id, jdata);
				_langs.Add(info);
			}
		}
		catch (System.Exception e)
		{
			MyExpception.HandleException(e);
			Log.LogError("cant parse langs");
			return false;
		}

		try
		{
			_areas = new List<AreaInfo>();
			Hashtable jareas = jroot["areas"] as Hashtable;
			foreach (DictionaryEntry kv in jareas)
			{
				string id = (string)kv.Key;
				Hashtable jdata = (Hashtable)kv.Value;
				AreaInfo info = ParseAreaInfo(id, jdata);
				_areas.Add(info);
			}
		}
		catch (System.Exception e)
		{
			MyExpception.HandleException(e);
			Log.LogError("cant parse areas");
			return false;
		}

		return true;
	}

	private static AreaInfo ParseAreaInfo(string id, Hashtable ht)
	{
		// A missing string key yields null. timezone must decode as a boxed int; a missing or
		// differently typed value throws here and makes Load fail.
		return new AreaInfo
		{
			id			= id,
			title		= (string)ht["title"],
			country		= (string)ht["country"],
			lang		= (string)ht["lang"],
			timezone	= (int)ht["timezone"],
			goto_area	= (string)ht["goto_area"],
			domain		= (string)ht["domain"],
			ips			= (string)ht["ips"],
			locations	= StringUtils.ParseStringArr((string)ht["locations"], ','),
			closed_info	= (string)ht["closed_info"],
			closed_url	= (string)ht["closed_url"],
			reserve		= (string)ht["reserve"],
		};
	}

	private static LangInfo ParseLangInfo(string id, Hashtable ht)
	{
		return new LangInfo
		{
			id			= id,
			langs		= StringUtils.ParseStringArr((string)ht["langs"], ','),
			reserve		= (string)ht["reserve"],
		};
	}

	public static List<LangInfo> GetLangList()
	{
		return _langs;
	}
	public static LangInfo GetLang(string lang_id)
	{
		// Returns null when no group has that id.
		return _langs.Find(x => x.id == lang_id);
	}
	public static List<AreaInfo> GetAreaList()
	{
		return _areas;
	}

	/// <summary>
	/// Chinese is split by location: "zh" with "CN" becomes "zh-cn" and any other location gives
	/// "zh-tw", so ("zh","HK") looks up "zh-tw". The first group found whose langs contain the id
	/// wins.
	/// </summary>
	public static string GetLandIdByDevice(string device_lang_id, string device_location_id)
	{
		//点击设备 “语言和地区” 设置项页面中 “显示为” 区域的语言选项
		if (device_lang_id == "zh")
		{
			if (device_location_id == "CN")
				device_lang_id = "zh-cn";
			else
				device_lang_id = "zh-tw";
		}

		foreach (var lang in _langs)
		{
			if (lang.langs == null) continue;
			if (System.Array.IndexOf(lang.langs, device_lang_id) >= 0)
				return lang.id;
		}
		return "en";
	}

	/// <summary>
	/// Returns null when no area lists the location.
	/// </summary>
	public static AreaInfo GetAreaByDevice(string device_location_id)
	{
		foreach (var area in _areas)
		{
			if (area.locations == null) continue;
			if (System.Array.IndexOf(area.locations, device_location_id) >= 0)
				return Translate(area);
		}
		return null;
	}

	/// <summary>
	/// Follows goto_area one step only. If the target id isn't found, the result is null.
	/// </summary>
	private static AreaInfo Translate(AreaInfo info)
	{
		if (!string.IsNullOrEmpty(info.goto_area))
			info = GetAreaInfo(info.goto_area);
		return info;
	}

	/// <summary>
	/// Maps the short ids "cn", "tw" and "na" to SDK codes and passes every other id through
	/// unchanged, e.g. "tw" becomes "zh-tw".
	/// </summary>
	public static string GetSdkLangId(string lang_id)
	{
		switch (lang_id)
		{
			case "cn":
				return "zh-cn";

			case "tw":
				return "zh-tw";

			case "na":
				return "en";

			default:
				return lang_id;
		}
	}

	public static AreaInfo GetAreaInfo(string area_id)
	{
		AreaInfo area = _areas.Find(x => x.id == area_id);
		return area;
	}
}
