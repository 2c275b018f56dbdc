/*
 * Runs a modal download prompt for the files that the preview version in want_pv needs. It lists
 * the cached files that are missing and lets the player start, pause or close, showing size and
 * progress while loading. The panel moves through Ready, Loading and Done: SetState stores the
 * state and redraws, OnClick reads the state to decide what each button means, and OnUpdate polls
 * the loader only while Loading. Showing always begins through Pause, which builds a fresh loader.
 * The peak sizes seen during loading go out through EventLogUpdate every few seconds and again on
 * hide.
 */
using resource;
using mygui2;
using UnityEngine;
using System;
using System.Collections.Generic;

public class PVLoadPanel : MyPanel2
{
    public int want_pv;

    public bool cancelable;

    private State _state;

    private CacheLoader _loader;

    /// <summary>
    /// Receives the load summary line from GetLoadedInfo; nothing is sent while no handler is
    /// attached.
    /// </summary>
    public static Action<string> EventLogUpdate;

    private int _log_load_begin_time = 0;

    /// <summary>
    /// Highest total and loaded sizes in MB seen by UpdateUI_Progress; they only ever grow, so the
    /// log reports peaks rather than the latest frame.
    /// </summary>
    private float _log_load_total = 0.0f;

    private float _log_load_loaded = 0.0f;

    public PVLoadPanel()
        : base("pv_load_panel", false, 3000)
    {
        // Keeps the panel open across scene changes and shows it as a global modal at a high
        // depth.
        _hide_when_leave_scene = false;
        _show_mode = ShowMode.GlobalModal;
        _depth = 8000;
    }

    protected override void OnShow()
    {
        SetText("title", Lang.GetString("pv_title"));
		// Start time used for the elapsed seconds in the log line.
		_log_load_begin_time = TimeUtils.GetGameTimeSec();
		// Pause builds the loader from the current missing-file list and enters Ready, so each
		// show starts with an up-to-date size.
		Pause();
    }

	protected override void OnHide ()
	{
		SendLoadedLog();
	}

	private void SendLoadedLog()
	{
		if (EventLogUpdate != null)
		{
			EventLogUpdate(GetLoadedInfo());
		}
	}

	private string GetLoadedInfo()
	{
		string s = App.GetDeviceLocationId();
		if (string.IsNullOrEmpty(s))
		{
			s = "none";
		}

		// Example: no location id, 12.5 MB loaded of 40 MB after 25 seconds gives
		// "resource_load_info :none, 12.5M,40.0M, 25S, " followed by the language id.
		string log = string.Format("resource_load_info :{0}, {1:f1}M,{2:f1}M, {3}S, {4}", s, _log_load_loaded, _log_load_total, TimeUtils.GetGameTimeSec() - _log_load_begin_time, BuilderConfig.lang_id);

		return log;
	}

    public override bool OnPressBack()
    {
        //!!NOTE: 对这种重要的本地全局面板是禁止退出的， 不能认为和其它面板同样回退 
        return true;
    }

    /// <summary>
    /// Each button's meaning depends on state: in Ready left cancels and right starts, in Loading
    /// left pauses, and in Done left confirms and closes; all other clicks are ignored.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (_state == State.Ready)
        {
            if (id == "btn_left")
            {
                Close();
            }
            else if (id == "btn_right")
            {
                Start();
            }
        }
        else if (_state == State.Loading)
        {
            if (id == "btn_left")
            {
                // Pausing drops the running loader and recomputes the missing files, so progress
                // restarts from what is still absent.
                Pause();
            }
        }
        else if (_state == State.Done)
        {
            if (id == "btn_left")
            {
                Close();
            }
        }
    }

    /// <summary>
    /// Polled every frame; once the loader reports done the panel switches to Done, otherwise the
    /// progress bar and text are redrawn.
    /// </summary>
    protected override void OnUpdate()
    {
        if(_state == State.Loading)
        {
            if(_loader.IsDone)
            {
                SetState(State.Done);
            }
            else
            {
                UpdateUI();
            }
        }
    }

    private void UpdateUI()
    {
        if(_state == State.Ready)
        {
            UpdateUI_Desc("pv_desc1", true);
            UpdateUI_Progress(false);
            // Without cancelable the left button gets no text, leaving only Start.
            if(cancelable)
                UpdateUI_Buttons("pv_btn_cancel", "pv_btn_start");
            else
                UpdateUI_Buttons(null, "pv_btn_start");
        }
        else if (_state == State.Loading)
        {
            UpdateUI_Desc("pv_desc2", true);
            UpdateUI_Progress(true);
            UpdateUI_Buttons("pv_btn_pause", null);
        }
        else if (_state == State.Done)
        {
            UpdateUI_Desc("pv_desc3", false);
            UpdateUI_Progress(false);
            UpdateUI_Buttons("btn_ok", null);
        }
    }

    private void UpdateUI_Desc(string lang_id, bool append_size)
    {
        if (append_size)
        {
            // Converts bytes to MB: 5242880 bytes gives "5.00M", which is passed as the argument
            // of the localized string.
            float mb_total = _loader.GetTotal() / 1048576.0f;
            string str = string.Format("{0:f2}M", mb_total);
            SetText("desc", Lang.GetString(lang_id, str));
        }
        else
        {
            SetText("desc", Lang.GetString(lang_id));
        }
    }

    private void UpdateUI_Progress(bool is_show)
    {
        GameObject hukuan = FindChild("prog_bar");
        hukuan.SetActive(is_show);

        if (is_show)
        {
            float loaded = _loader.GetLoaded() / 1048576.0f;

            float total = _loader.GetTotal() / 1048576.0f;

			if(_log_load_total < total)
				_log_load_total = total;
			if(_log_load_loaded < loaded)
				_log_load_loaded = loaded;

            // CeilToInt below rounds the percentage up, so a rate of 0.251 shows 26%.
            float rate = MathUtils.GetRate(loaded, total);

            GameObject prog_bar = mygui_ext.FindChild(hukuan, "bar");
            // Scales the inner bar on x by rate, so its width tracks progress.
            prog_bar.transform.localScale = new Vector3(rate, 1, 1);

            string progress_desc = string.Format("{0:f2}/{1:f2}MB ({2}%)", loaded, total, Mathf.CeilToInt(rate * 100));
            mygui_ext.SetText(hukuan, "text", progress_desc);

			// Throttled through CheckFreq under the "preload_log" key so the log is not sent on
			// every frame.
			if (TimeUtils.CheckFreq("preload_log", 3000))
			{
				SendLoadedLog();
			}
        }
    }

    private void UpdateUI_Buttons(string lang_id1, string lang_id2)
    {
        string str1 = null;

        string str2 = null;

        if (lang_id1 != null)
            str1 = Lang.GetString(lang_id1);

        if (lang_id2 != null)
            str2 = Lang.GetString(lang_id2);

        SetTextAndActive("btn_left", str1);

        SetTextAndActive("btn_right", str2);
    }

    private void SetState(State state)
    {
        _state = state;
        UpdateUI();
    }

    private void InitLoader()
    {
        ClearLoader();
        // Parses the server resource version string to a number, then asks the cache which files
        // are missing for that version and want_pv.
        string server_ver = BaseMM.base_loader.model.server_proxy.res_ver;
        uint ver = FileListUtils.ParseVer(server_ver);
        List<FileInfo> losted_list = CacheManager.GetLostedFiles(ver, want_pv,false);
        _loader = new CacheLoader();
        _loader.Init(losted_list);
    }

    private void ClearLoader()
    {
        if(_loader != null)
        {
            // Calls Skip on the old loader before dropping it.
            _loader.Skip();
            _loader = null;
        }
    }

    private void Start()
    {
        // PreviewVersion is set before loading begins.
        BaseApp.PreviewVersion = want_pv;
        Task.Run(_loader.Load2Cache());
        // Entering Loading makes OnUpdate start polling IsDone.
        SetState(State.Loading);
    }

    private void Pause()
    {
        InitLoader();
        SetState(State.Ready);
    }

    private void Close()
    {
        // Releases the loader before the hide animation.
        ClearLoader();
        PlayHide();
    }

    private enum State
    {
        Ready,
        Loading,
        Done
    }
}
