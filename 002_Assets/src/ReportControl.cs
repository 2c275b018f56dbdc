/*
 * Collects error, crash, phase, system, user, state and log reports and hands each one to the
 * model for sending. Reports go to one of two URLs. The platform URL is set by InitPlatformReport
 * and the game URL by InitGameReport, and each Report method does nothing until its URL is set.
 * Errors come from the static log and exception events, which may fire off the main thread. They
 * are de-duplicated and queued under a lock, then drained by Update, which calls SendErrors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public	class ReportControl : Control
{
	/// <summary>
	/// Only this many leading characters of an error text form its de-duplication key.
	/// </summary>
	private const int ERROR_KEY_LEN = 256;
	public	ReportModel		model;
	private ReportBar		_report_bar;
	private string	_platform_report_url = null;
	private string	_game_report_url = null;
	private long	_gcid = 0;
	/// <summary>
	/// Keys of errors already queued since the last restart; OnRestart clears it, so a repeated
	/// error is reported again after a restart.
	/// </summary>
	private	HashSet<string>	_error_sended_flags = new HashSet<string>();
	/// <summary>
	/// Swapped out whole by SendErrors; ReportError and SendErrors both lock on it.
	/// </summary>
	private	List<string>	_error_sending_list = new List<string>();

	//-------------------------------------------------------------------------
	#region framework
	public ReportControl()
	{
		MyExpception.OnErrorEvent += OnError;
		MyExpception.OnExceptionEvent += OnException;
	}

	public void Update()
	{
		SendErrors();
	}

	public override void OnRestart()
	{
		_error_sended_flags.Clear();
	}

	public bool IsPlatformReportEnabled
	{
		get
		{
			return _platform_report_url != null;
		}
	}

	public bool IsGameReportEnabled
	{
		get
		{
			return _game_report_url != null;
		}
	}

	private	void OnError(LogType type, string content)
	{
		// Asserts and exceptions are always reported, but plain errors only when their text starts
		// with "[REPORT]".
		if((type == LogType.Assert ||
			type == LogType.Exception ||
			(type == LogType.Error && content.StartsWith("[REPORT]"))))
		{
			ReportError(content);
		}
	}

	private	void OnException(Exception e)
	{
		// On a MissingMemberException, the stored dll version is also set to "0".
		if(e is MissingMemberException)
		{
			Log.LogError("OnException, clear dll! e:{0}", e.Message);
			AppLoader.local_version_info.SetDllVer("0");
		}

		string	content = e.ToString();
		// The temp log and error dump are appended to the exception text, which is then the text
		// ReportError keys on.
		content += string.Format(", tmplog:{0}, dump:{1}", Log.GetTempLog(), BaseApp.GetErrorDump());
		ReportError(content);
	}
	#endregion

	//-------------------------------------------------------------------------
	#region for login.platform
	public void InitPlatformReport(PlatformInfo pi)
	{
		Log.LogInfo("InitPlatformReport, report_url:{0}", pi.report_url);

		if(string.IsNullOrEmpty(pi.report_url)) return;

		_platform_report_url = pi.report_url;
	}
	#endregion

	//-------------------------------------------------------------------------
	#region for login.region
	public void InitGameReport(ServerInfoRegion si, long gcid)
	{
		Log.LogInfo("InitGameReport, title:{0}, gcid:{1}, report_url:{2}", si.title, gcid, si.report_url);
		// The gcid is kept even when the report URL is empty, so later reports still carry it.
		_gcid = gcid;

		if(string.IsNullOrEmpty(si.report_url)) return;

		_game_report_url = si.report_url;
	}
	#endregion

	//-------------------------------------------------------------------------
	#region report
	public void ReportSystemInfo()
	{
		if(!IsPlatformReportEnabled) return;

		const string	key = "send_sys_info";
		// A stored flag makes this send at most once per device; the flag is set before sending,
		// so a failed send is not retried.
		int	v = MyPlayerPrefs.GetInt(key, 0);
		if(v != 0) return;

		MyPlayerPrefs.SetInt(key, 1);
		Hashtable	ht = new Hashtable();
		ht.Add("content", MySystemInfo.GetSystemInfo("|"));
		ht.Add("version", BuilderConfig.GetVersionAndLianYun());
		model.SendReport(_platform_report_url, ReportType.SysInfo, ht);
	}

	public void ReportUserInfo()
	{
		// Sent whether or not either report URL is set. The URL comes from the area domain with
		// every "pl-" replaced by "stats-", plus an https scheme and a fixed path.
		WorldConfig.AreaInfo	ai = WorldConfig.GetAreaInfo(BuilderConfig.area_id);
		Hashtable	ht = new Hashtable();
		ht.Add("pid", BaseMM.login.model.account_info.pid);
		ht.Add("area_zone", ai.timezone);

		string url = ai.domain;
		url = "https://" + url;
		url = url.Replace("pl-", "stats-");
		url += "/up_ch_info.php";
		Log.LogInfo("send userinfo:{0}", url);
		model.SendReport(url, ReportType.State, ht);
	}

	public void ReportPhase(GamePhase phase, string msg=null)
	{
		if(!IsPlatformReportEnabled) return;

		// The local time is sent in the content, and seconds since startup are sent separately as
		// an integer.
		string	content = "ct:" + TimeUtils.ToDateTimeStr(DateTime.Now);
		if(msg != null) content += "  " + msg;
		Hashtable	ht = new Hashtable();
		ht.Add("phase", phase.ToString().ToLower());
		ht.Add("time", (int)Time.time);
		ht.Add("gcid", _gcid);
		ht.Add("content", content);
		ht.Add("version", BuilderConfig.GetVersionAndLianYun());
		model.SendReport(_platform_report_url, ReportType.Phase, ht);
	}

	public bool ReportError(string content)
	{
		if(!IsGameReportEnabled) return false;

		// For example, two 300-character errors that share their first 256 characters count as
		// one, and only the first is queued.
		string	key = content.Length >= ERROR_KEY_LEN ? content.Substring(0, ERROR_KEY_LEN) : content;
		lock(_error_sending_list)
		{
			// HashSet.Add returns false for a known key, so duplicates are dropped and false is
			// returned.
			if(!_error_sended_flags.Add(key)) return false;

			_error_sending_list.Add(content);
			return true;
		}
	}

	private void SendErrors()
	{
		if(!IsGameReportEnabled) return;

		List<string>	send_list = null;
		// Takes the whole pending list and puts a fresh one in its place under the lock, so the
		// sends below run outside the lock while new errors go into the new list.
		lock(_error_sending_list)
		{
			if(_error_sending_list.Count > 0)
			{
				send_list = _error_sending_list;
				_error_sending_list = new List<string>();
			}
		}

		if(send_list != null)
		{
			foreach(string content in send_list)
			{
				Hashtable	ht = new Hashtable();
				ht.Add("gcid", _gcid);
				ht.Add("content", content);
				ht.Add("scene_id", BaseApp.cur_scene_id);
				ht.Add("version", BuilderConfig.GetVersionAndLianYun());
				model.SendReport(_game_report_url, ReportType.Error, ht);
			}
		}
	}

	public void ReportCrash(string content, Action callback = null)
	{
		if(!IsPlatformReportEnabled) return;

		Hashtable	ht = new Hashtable();
		ht.Add("content", content);
		ht.Add("scene_id", BaseApp.cur_scene_id);
		ht.Add("version", BuilderConfig.GetVersionAndLianYun());
		model.SendReport(_platform_report_url, ReportType.Crash, ht, callback);
	}

	public void ReportGameState(Hashtable ht)
	{
		if(!IsGameReportEnabled) return;

		ht["gcid"] = _gcid;
		ht["version"] = BuilderConfig.GetVersionAndLianYun();
		model.SendReport(_game_report_url, ReportType.State, ht);
	}

	public void ReportLogs()
	{
		// Runs in the editor even without a platform URL.
		if(!Application.isEditor && !IsPlatformReportEnabled) return;

		string	content = null;
		StringBuilder	sb = new StringBuilder();
		sb.AppendFormat("ReportLogs|");
		int	total_count = 0;
		Action <string, List<string>, int>	fill_sb = delegate(string title, List<string> list, int max_line)
				{
					// The header gives the full list count, which can be more than the lines
					// appended after it.
					sb.AppendFormat("{0}={1}|", title, list.Count);
					// Keeps only the newest max_line entries; with 45 info lines and a max of 30,
					// output starts at index 15.
					int	start_index = list.Count - max_line;
					if(start_index < 0) start_index = 0;
					const int	max_len = 256;
					for(int i = start_index; i < list.Count; ++i)
					{
						string	s = list[i];
						// Lines mentioning ReportLogs are skipped and not counted.
						if(s.Contains("ReportLogs")) continue;
						if(s.Length >= max_len) s = s.Substring(0, max_len) + "...";
						sb.AppendFormat("{0}|", s);
						total_count++;
					}
				};
		fill_sb("info", MyExpception.InfoList, 30);
		fill_sb("warn", MyExpception.WarningList, 10);
		fill_sb("error", MyExpception.ErrorList, 10);
		// With nothing to send, it returns early and the logs are not cleared.
		if(total_count == 0) return;

		content = sb.ToString();
		// The joined text is cut to 32 KB of characters after the per-line cuts.
		int	max_content_len = 32 * 1024;
		if(content.Length > max_content_len)
			content = content.Substring(0, max_content_len);

		Action	callback = () => {
			BaseMM.notice.ShowTip("send ok");
		};	

		Hashtable	ht = new Hashtable();
		ht.Add("content", content);
		ht.Add("scene_id", BaseApp.cur_scene_id);
		ht.Add("version", BuilderConfig.GetVersionAndLianYun());
		model.SendReport(_platform_report_url, ReportType.Error, ht, callback);
		// The logs are cleared as soon as the report is queued, without waiting for the send to
		// finish.
		MyExpception.ClearLogs();
	}

	public void ShowReportBar(bool bShow)
	{
		if(!Application.isEditor && !IsPlatformReportEnabled) return;

		ShowPanel(ref _report_bar, bShow);

       	// Showing the bar forces logging on, and hiding it restores the quality default.
       	if(bShow) Log.Enable = true;
		else Log.Enable = BaseMM.quality.GetDefaultLogEnable();
	}

	public bool HasReportBar
	{
		get
		{
			return _report_bar != null && _report_bar.IsShow;
		}
	}
	#endregion
}
