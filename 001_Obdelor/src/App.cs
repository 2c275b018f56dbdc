using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 引擎根对象: Unity 启动时创建, 把 Unity 的回调转成静态事件, 画大 loading 文字, 启动 GameLoader
/// </summary>
public class App : MonoBehaviour
{
	public static App main;
	public static ISdk sdk;
	public static Config config;

	public static event Action PrepUpdateEvent;
	public static event Action UpdateEvent;
	public static event Action LateUpdateEvent;
	public static event Action OnGUIEvent;
	public static event Action OnGUIEvent2;
	public static event Action<bool> OnApplicationFocusEvent;
	public static event Action<bool> OnApplicationPauseEvent;
	public static event Action OnApplicationQuitEvent;

	public static int FixedUpdateCount;

	public static bool DrawBigLoadingEnabled = true;
	public static bool DrawVersionEnabled = true;

	public static bool is_test_169;
	public static bool is_shenhe;
	public static bool _hide_error;

	// 特殊渠道
	public static bool isyushi { get { return BuilderConfig.ly_name == "yushi"; } }
	public static bool isyinhu { get { return BuilderConfig.ly_name == "yinhu"; } }
	public static bool isqtld { get { return BuilderConfig.ly_name == "qtld"; } }

	public static bool IsNa
	{
		get { return BuilderConfig.area_id == "na" || BuilderConfig.area_id == "br"; }
	}

	const string KEY_AREA = "app_area_id";
	const string KEY_LANG = "app_lang_id";

	static GUISkin _skin;
	public static GUISkin skin
	{
		get
		{
			if (_skin == null)
				_skin = GUI.skin;
			return _skin;
		}
	}

	#region big loading

	static string _big_loading_msg;
	static float _big_loading_alpha = 1f;
	static GUIStyle _big_loading_style;

	public static string BigLoadingMessage
	{
		get { return _big_loading_msg; }
		set
		{
			if (_big_loading_msg != value)
				Log.LogGameState("loading: {0}", value);
			_big_loading_msg = value;
		}
	}

	public static IEnumerator ChangeBigLoadingAlpha(float a0, float a1, float dur)
	{
		float t0 = Time.realtimeSinceStartup;
		while (true)
		{
			float t = dur > 0 ? (Time.realtimeSinceStartup - t0) / dur : 1f;
			if (t >= 1f)
				break;
			_big_loading_alpha = Mathf.Lerp(a0, a1, t);
			yield return null;
		}
		_big_loading_alpha = a1;
	}

	static void DrawBigLoading()
	{
		if (string.IsNullOrEmpty(_big_loading_msg))
			return;
		if (_big_loading_style == null)
		{
			_big_loading_style = new GUIStyle(skin.label);
			_big_loading_style.alignment = TextAnchor.LowerCenter;
			_big_loading_style.fontSize = GUIScale.Scale(20);
		}
		Color c = GUI.color;
		GUI.color = new Color(1f, 1f, 1f, _big_loading_alpha);
		int h = GUIScale.Scale(80);
		GUI.Label(new Rect(0, Screen.height - h, Screen.width, h), _big_loading_msg, _big_loading_style);
		GUI.color = c;
	}

	static void DrawVersion()
	{
		int h = GUIScale.Scale(24);
		GUI.Label(new Rect(GUIScale.Scale(4), Screen.height - h, Screen.width, h), BuilderConfig.GetVersionAndLianYun());
	}

	#endregion

	#region unity callbacks

	void Awake()
	{
		main = this;
		DontDestroyOnLoad(gameObject);
		Application.logMessageReceived -= MyExpception.HandleLog;
		Application.logMessageReceived += MyExpception.HandleLog;
		AppTime.Update();
		Application.runInBackground = true;

		config = new Config();
		sdk = new DefaultSdk();
		LocalConfig.Load();
		Log.LogGameState("App.Awake, version:{0}, data_path:{1}", BuilderConfig.GetVersionAndLianYun(), Application.dataPath);
	}

	void Start()
	{
		AppLoader.HideLoadError();
		LianYunReport.Init();
		MM.game_loader.StartGame();
	}

	static void Fire(Action act)
	{
		if (act == null)
			return;
		try
		{
			act();
		}
		catch (Exception e)
		{
			MyExpception.HandleException(e);
		}
	}

	static void Fire(Action<bool> act, bool value)
	{
		if (act == null)
			return;
		try
		{
			act(value);
		}
		catch (Exception e)
		{
			MyExpception.HandleException(e);
		}
	}

	void Update()
	{
		AppTime.Update();
		Fire(PrepUpdateEvent);
		Task.UpdateAll();
		Fire(UpdateEvent);
	}

	void LateUpdate()
	{
		Fire(LateUpdateEvent);
	}

	void FixedUpdate()
	{
		FixedUpdateCount++;
	}

	void OnGUI()
	{
		Fire(OnGUIEvent);
		if (DrawBigLoadingEnabled)
			DrawBigLoading();
		if (DrawVersionEnabled)
			DrawVersion();
		Fire(OnGUIEvent2);
	}

	void OnApplicationFocus(bool focus)
	{
		Fire(OnApplicationFocusEvent, focus);
	}

	void OnApplicationPause(bool pause)
	{
		Fire(OnApplicationPauseEvent, pause);
	}

	void OnDestroy()
	{
		if (main == this)
			main = null;
	}

	void OnApplicationQuit()
	{
		Fire(OnApplicationQuitEvent);
		MyPlayerPrefs.Save();
	}

	#endregion

	#region paths

	/// <summary>可写目录, 存放下载的 dll / 资源 / 版本文件</summary>
	public static string GetLocalSavePath(string sub = null)
	{
		string path = Path.Combine(GetPersistentPath(), "local_save");
		if (!string.IsNullOrEmpty(sub))
			path = Path.Combine(path, sub);
		if (!Directory.Exists(path))
			Directory.CreateDirectory(path);
		return path;
	}

	public static string GetPersistentPath()
	{
		string path = Application.persistentDataPath;
		if (!Directory.Exists(path))
			Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>资源缓存目录</summary>
	public static string GetAssetPath()
	{
		return GetLocalSavePath("assets");
	}

	#endregion

	#region device / area / lang

	public static string GetDeviceLangId()
	{
		if (sdk != null && sdk.IsSupported)
		{
			string id = sdk.CallSDKFuncString("GetDeviceLangId");
			if (!string.IsNullOrEmpty(id))
				return id;
		}
		return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
	}

	public static string GetDeviceLocationId()
	{
		if (sdk != null && sdk.IsSupported)
		{
			string id = sdk.CallSDKFuncString("GetDeviceLocationId");
			if (!string.IsNullOrEmpty(id))
				return id;
		}
		string name = System.Globalization.CultureInfo.CurrentCulture.Name;
		int idx = name.LastIndexOf('-');
		return idx >= 0 ? name.Substring(idx + 1).ToUpper() : "US";
	}

	public static void SetSdkLocation(string location_id)
	{
		sdk.CallSDKFunc("SetLocation", location_id);
	}

	public static void SetSdkLangId(string lang_id)
	{
		sdk.CallSDKFunc("SetLangId", lang_id);
	}

	public static void SaveAreaConfig(string area_id)
	{
		MyPlayerPrefs.SetString(KEY_AREA, area_id);
		MyPlayerPrefs.Save();
	}

	public static string LoadAreaConfig()
	{
		string v = MyPlayerPrefs.GetString(KEY_AREA, null);
		return string.IsNullOrEmpty(v) ? null : v;
	}

	public static void SaveLangCofnig(string lang_id)
	{
		MyPlayerPrefs.SetString(KEY_LANG, lang_id);
		MyPlayerPrefs.Save();
	}

	public static string LoadLangConfig()
	{
		string v = MyPlayerPrefs.GetString(KEY_LANG, null);
		return string.IsNullOrEmpty(v) ? null : v;
	}

	// 保存的语言, 没有时返回 def
	public static string LoadLangConfig(string def)
	{
		return LoadLangConfig() ?? def;
	}

	public static void SaveTexQualityConfig(int tex_quality)
	{
		config.tex_quality = tex_quality;
		config.SaveConfig();
	}

	/// <summary>健康游戏忠告 (登录界面 / 大 loading 下方)</summary>
	public static string GetHealthGameTip()
	{
		string tip = LocalLang.GetLang("txt_health_game_tip");
		return tip == "txt_health_game_tip" ? string.Empty : tip;
	}

	#endregion
}
