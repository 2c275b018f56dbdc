/*
 * Applies graphics quality and startup settings. SetDefaultQuality forces Unity quality level 1
 * and applies the stored or default game quality level. It then sets texture and fog options,
 * loads configs, chooses whether logging is on and limits concurrent downloads. SetQualityLevel
 * maps a level from 1 to 3 onto display options and stores it under a preferences key.
 */
using UnityEngine;

public class QualityControl : Control
{
	private const string KEY_QUALITY_LEVEL = "quality_level";
	private int _quality_level;

	public void SetDefaultQuality ()
	{
		Log.LogInfo ("SetDefaultQuality");

		Config config = App.config;
		BaseConfig baseconfig = BaseApp.config;
		
		if (QualitySettings.GetQualityLevel () != 1) {
			Log.LogError ("当前质量级别不正确!");
			QualitySettings.SetQualityLevel (1);
		}
		int def_level = QualityUtils.GetDefaultQualityLevel ();
		// 使用默认设置
		int quality_level = MyPlayerPrefs.GetInt (KEY_QUALITY_LEVEL, def_level);
		SetQualityLevel(quality_level, false);
		config.tex_quality = QualityUtils.GetDefaultTextureQuality ();
		if (!QualityUtils.SupportFog) {
			baseconfig.use_fog = false;
		}

		Log.LogInfo ("SetDefaultQuality, def_level:{0}, quality_level:{1}, tex_quality2:{2}, use_fog:{3}", new object[] {
			def_level,
			QualityLevel,
			config.tex_quality,
			baseconfig.use_fog});

		// 载入配置
		config.SetAllTraceOff();
		config.LoadConfig ();
		baseconfig.LoadConfig ();
		Log.Enable = GetDefaultLogEnable();

		// 检测openGL版本
		if(!Application.isEditor){
			string gl_ver = resource.ShaderManager.GetOpenGLVersion();
			// string.Compare orders the version text as strings, so "2.1" sorts below "3.0". An
			// older version only logs an error.
			if(string.Compare(gl_ver, "3.0") < 0){
				Log.LogError("OpenGL version old! current:{0}", gl_ver);
			}
		}
		// Low-memory devices get 5 concurrent remote and local loads instead of 10.
		bool is_low_mem = QualityUtils.IsLowMem;
		// 这两个属性涉及到内存大小, 更改应谨慎
		resource.DownloadManager.maxLoadingRemote = is_low_mem ? (int)5 : (int)10;
		resource.DownloadManager.maxLoadingLocal = is_low_mem ? (int)5 : (int)10;
	}

	public bool GetDefaultLogEnable()
	{
		// An SDK config value of "true" turns logging on before any other check. Otherwise the
		// editor, then Profiler, then the gmt flag decide, in that order.
		if (App.sdk.IsSupported){
			string logenable = App.sdk.CallSDKFuncString("getConfigValue", new object[]{"logenable"});
			if (logenable == "true") {
				return true;
			}
		}

		// 编辑器需要log, 有 Profiler 时不需要log, 有gmt标志位时需要log
		if (Application.isEditor) return true;
		if (Profiler.enabled) return false;
		if (BaseApp.config.has_open_gmt) return true;
		return false;
	}

	public int QualityLevel {
		get {
			return _quality_level;
		}
	}

	public void SetQualityLevel (int value, bool show_msg)
	{
		// Out-of-range values are clamped, so 5 becomes 3 and 0 becomes 1. Level 2 gives 15 models
		// with scene things and shadows on, and show_other_attack and show_ex_effect off.
		int new_level = Mathf.Clamp (value, 1, 3);

		BaseConfig config = BaseApp.config;
		config.max_3d_model = new_level >= 3 ? 20 : (new_level >= 2 ? 15 : 10);
		config.show_scene_things = new_level >= 2;
		config.show_shadow = new_level >= 2;
		config.show_other_attack = new_level >= 3;
		config.show_ex_effect = new_level >= 3;
		config.show_other_attack = new_level >= 3;

		_quality_level = new_level;
		MyPlayerPrefs.SetInt (KEY_QUALITY_LEVEL, _quality_level);

		if (show_msg) {
			BaseMM.notice.ShowTip (Lang.GetString ("setting_set_quality"), false, false);
		}
	}

	public void AddQualityLevel (int offset, bool show_msg)
	{
		// SetQualityLevel clamps offsets past either end, so adding 1 at level 3 stays at 3. The
		// level is still stored, and the tip is shown if show_msg is set.
		SetQualityLevel (_quality_level + offset, show_msg);
	}
}
