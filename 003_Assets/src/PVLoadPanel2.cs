/*
 * Runs a download panel for one preview resource version. Showing it resets the model index,
 * records the start time and calls Pause, which builds a fresh CacheLoader and enters Ready. A
 * "refresh" click in Ready runs the loader on a task and enters Loading. Each update in Loading
 * then either switches to Done once the loader finishes, or redraws the progress bar and rotates
 * the preview models. Peak byte counts feed a log string, which is sent through EventLogUpdate
 * every three seconds while the bar is drawn and again on hide.
 */
using UnityEngine;
using mygui2;
using resource;
using System;
using UnityEngine.UI;

public class PVLoadPanel2 : MyPanel2
{
	enum State
	{
		Ready,
		Loading,
		Done,
	}

	/// <summary>
	/// Starts as Ready, the enum's zero value, until OnShow runs Pause.
	/// </summary>
	State _state;

	CacheLoader _loader;

	public int want_pv;

	public bool cancelable = false;

	int _model_index;

	GuiAppearRoom _room;

	RectTransform _t_eft;

	ClipSlider _slider;

    public static Action<string> EventLogUpdate;

	#region Init
	protected override void OnInit()
	{
		_room = CustomRoom.CreateRoom<GuiAppearRoom>("pvload_room");
		_room.SetImage(FindChild<RawImage>("room.rt", false, true));
		_room.SetTouchArea(FindChild("room.touch", false, true));
		_room.ViewType = AppearViewType.All;

		_t_eft = FindChild("progress", false, true).FindChild<RectTransform>("eft", false, true);

		_slider = FindChild<ClipSlider>("slider", false, true);
	}

	protected override void OnTerm()
	{
		if (_room)
		{
			_room.Destroy();
			_room = null;
		}
	}

	protected override void OnShow()
	{
		_model_index = 0;

		// Subtracted from the current game time in GetLoadedInfo to report elapsed seconds.
		_log_load_begin_time = TimeUtils.GetGameTimeSec();

		// Pause must run before any Ready redraw, because that redraw reads _loader.GetTotal and
		// so needs a loader to exist.
		Pause();
	}

	protected override void OnHide()
	{
		SendLoadedLog();
	}

	void SendLoadedLog()
	{
		if(EventLogUpdate != null)
		{
			EventLogUpdate(GetLoadedInfo());
		}
	}

	string GetLoadedInfo()
	{
		string device_id = App.GetDeviceLocationId();
		string info;

		bool has_device_id = !string.IsNullOrEmpty(device_id);
		if(!has_device_id)
		{
			device_id = "unknown";
		}
		// Only the device id, the peak loaded and total megabytes, the elapsed seconds and the
		// language id vary; every other field is fixed text.
		info = string.Format ( "gr=-1;or=-1;sm=-1;rl=-1;crl=-1;osv={0};isv={1};p={2};la=0000;cs=0;lo=x;lt=-1;ltg=-1;cc=0;tr={3};rr={4};mrg=-1;rt=",
		                               	device_id, _log_load_loaded, _log_load_total, TimeUtils.GetGameTimeSec () - _log_load_begin_time, BuilderConfig.lang_id );

		return info;
	}

	#endregion

	#region UI Event
	public override bool OnPressBack()
	{
		// Returns true in every state, without pausing or closing.
		return true;
	}

	protected override void OnClick(string id)
	{
		if (_state == State.Ready)
		{
			if (id == "close")
			{
				if (cancelable)
				{
					Close();
				}
			}
			else if (id == "refresh")
			{
				Start();
			}
		}
		else if (_state == State.Loading)
		{
			if (id == "close")
			{
				Pause();
			}
		}
		else if (_state == State.Done)
		{
			if (id == "refresh" || id == "close")
			{
				Close();
			}
		}
	}

	protected override void OnUpdate()
	{
		if (_state == State.Loading)
		{
			// Done is drawn once through SetState; OnUpdate does nothing more in Done.
			if (_loader.IsDone)
			{
				SetState(State.Done);
			}
			else
			{
				UpdateUI();
			}
		}
	}
	#endregion

	#region DoUpdate
	void UpdateUI()
	{
		if (_state == State.Ready)
		{
			base.SetText("text", Lang.GetString("loading.title"));
			// Picks the description text by whether a role model exists; both texts get the total
			// size appended.
			if (PluginMM.role.model.role == null)
			{
				UpdateUI_Desc("loading.text.download.failed", true);
			}
			else
			{
				UpdateUI_Desc("loading.text.download.failed.forbidden", true);
			}
			UpdateUI_Progress(false);
			UpdateUI_Buttons("refresh");
		}
		else if (_state == State.Loading)
		{
			UpdateUI_Progress(true);
		}
		else if (_state == State.Done)
		{
			base.SetText("text", Lang.GetString("loading.title"));
			UpdateUI_Desc("loading.text.downloadprepare", false);
			UpdateUI_Progress(false);
			UpdateUI_Buttons("loading.button.ok");
		}
		UpdateRoom();
	}

	void UpdateRoom()
	{
		if (_state == State.Ready)
		{
			// With no role model, the room keeps whatever appearance it already had.
			if (PluginMM.role.model.role == null)
				return;

			var data = PluginMM.mainRole.GetMainRoleData();
			var pre_appear = new RoleAppearData();
			pre_appear.gender = (byte)PluginMM.role.model.role.gender;
			pre_appear.prof = (byte)PluginMM.role.model.role.prof;
			if (data != null)
			{
				var appear = data.appear as RoleAppearData;
				if (appear != null)
				{
					pre_appear.weaponid = appear.weaponid;
					pre_appear.avatar_id = appear.avatar_id;
					pre_appear.weapon_expire = appear.weapon_expire;
					pre_appear.partical_expire = appear.partical_expire;
				}
			}
			pre_appear.wing_equip_id = 35;

			_room.SetAppearData(pre_appear);
		}
		else if (_state == State.Loading)
		{
			// Every ten seconds, shows the next preload entry and wraps the index; with three
			// entries the order is 0, 1, 2, 0.
			if (TimeUtils.CheckFreq("PVLoadPanel2.switch", 10 * 1000))
			{
				var preinfo = DB.PreLoadGUIInfoList[_model_index];
				base.SetText("text", preinfo.title);
				base.SetText("desc", preinfo.lang_id);

				var preobj_appear = new FighterAppearData();
				preobj_appear.res_id = preinfo.res_id;
				_room.SetAppearData(preobj_appear);

				++_model_index;
				if (_model_index >= DB.PreLoadGUIInfoList.Count)
				{
					_model_index = 0;
				}
			}
		}
	}

	void UpdateUI_Desc(string lang_id, bool append_size)
	{
		if (append_size)
		{
			// Converts bytes to megabytes, so 52428800 bytes shows as "50M".
			float total = _loader.GetTotal() / 1024f / 1024f;
			string size = string.Format("{0}M", total);
			base.SetText("desc", Lang.GetString(lang_id, size));
		}
		else
		{
			base.SetText("desc", Lang.GetString(lang_id));
		}
	}

	void UpdateUI_Progress(bool is_show)
	{
        GameObject go = FindChild("progress", false, true);
		go.SetActive(is_show);

		if (!is_show)
		{
			return;
		}

		float loaded = _loader.GetLoaded() / 1024f / 1024f;
		float total = _loader.GetTotal() / 1024f / 1024f;

		// The log fields keep the highest values seen, so they never move backward.
		if (_log_load_total < total)
		{
			_log_load_total = total;
		}

		if (_log_load_loaded < loaded)
		{
			_log_load_loaded = loaded;
		}

		// Skews the displayed amount without changing its end points. With a total of 100: loaded
		// 10 (below 15%) doubles to 20; loaded 50 becomes 65; loaded 90 becomes 90 + 15 - 10 = 95;
		// loaded 100 stays 100.
		float raw_rate = loaded / total;
		if (raw_rate < 0.15f)
		{
			loaded *= 2;
		}
		else if (raw_rate < 0.7)
		{
			loaded += total * 0.15f;
		}
		else
		{
			loaded = loaded + (total * 0.15f) - (loaded - (0.7f * total)) / 2;
		}

		float rate = MathUtils.GetRate(loaded, total);
		_slider.Value = rate;

		string value = string.Format("{0}M / {1}M ({2}%)", loaded, total, Mathf.CeilToInt(rate * 100));
		go.SetText("text", value);

        var t_parent = _t_eft.parent as RectTransform;
		float y = 1.0f;
        // Slides the effect marker across the parent's width in step with the bar's rate.
        _t_eft.anchoredPosition = new Vector2(t_parent.rect.width * rate, y);

        if (TimeUtils.CheckFreq("PVLoadPanel2.sl", 3 * 1000))
        {
            SendLoadedLog();
        }
	}

	void UpdateUI_Buttons(string lang_id2)
	{
		string lang;
		if (lang_id2 != null)
		{
			lang = Lang.GetString(lang_id2);
		}
		else
		{
			lang = null;
		}
		base.SetTextAndActive("refresh", lang);
	}
	#endregion

	#region Event
    int _log_load_begin_time;

    float _log_load_total;

    float _log_load_loaded;

	void SetState(State state)
	{
		_state = state;

		UpdateUI();
	}

	void InitLoader()
	{
		// Skips and drops any earlier loader before a new one replaces it.
		ClearLoader();

		string res_ver = BaseMM.base_loader.model.server_proxy.res_ver;
		uint ver = FileListUtils.ParseVer(res_ver);
		// Asks for the files still missing for want_pv at the server's resource version.
		var path_list = CacheManager.GetLostedFiles(ver,want_pv,false);
		_loader = new CacheLoader();
		_loader.Init(path_list);
	}

	void ClearLoader()
	{
		if (_loader != null)
		{
			_loader.Skip();
			_loader = null;
		}
	}

	void Start()
	{
		base.SetActive("refresh", false);
		base.SetActive("progress", true);
		BaseApp.PreviewVersion = want_pv;

		// The load runs off the update loop; OnUpdate polls IsDone to learn when it ends.
		Task.Run(_loader.Load2Cache());

		SetState(State.Loading);
	}

	void Pause()
	{
		base.SetActive("refresh", true);
		base.SetActive("progress", false);

		// Rebuilding here means a later refresh starts from the list of files that are still
		// missing.
		InitLoader();

		SetState(State.Ready);
	}

	void Close()
	{
		// Skipping the loader first stops further work; the hide then triggers OnHide, which sends
		// the final log.
		ClearLoader();

		PlayHide();
	}
	#endregion
}
