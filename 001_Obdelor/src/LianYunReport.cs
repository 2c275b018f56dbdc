/*
 * Reports install phases over HTTP once per device, only for the "huawei" channel build. Init sets
 * up a queue and an iterator, and OnUpdate advances that iterator one step per App.UpdateEvent.
 * ReportPhase queues forms; Done queues a null that ends the loop and saves the success flag, so
 * later launches skip reporting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class LianYunReport
{
	const string KEY_REPORT_OK = "LianYunReport_ok";
	const string REPORT_URL = "http://stats.example/channel_report.php";

	static Queue<WWWForm> _report_list;
	static IEnumerator _report_fn;

	public static void Init()
	{
		string ly_name = BuilderConfig.ly_name;
		if (ly_name == "huawei")
		{
			int report_ok = PlayerPrefs.GetInt(KEY_REPORT_OK, 0);
			// 首次安装 -> 上报接入
			if (report_ok == 0)
			{
				_report_list = new Queue<WWWForm>();
				_report_fn = _ReportLoop();
				App.UpdateEvent += OnUpdate;
			}
		}
	}

	static void OnUpdate()
	{
		if (_report_fn != null)
		{
			if (_report_fn.MoveNext() == false)
			{
				_report_fn = null;
				_report_list = null;
				App.UpdateEvent -= OnUpdate;
			}
		}
	}

	public static void ReportPhase(LianYunPhase phase)
	{
		// Null before Init, on other channels, once already reported, or after the loop ends, so
		// the phase is dropped.
		if (_report_list == null) return;
		if (phase == LianYunPhase.Done)
			_report_list.Enqueue(null);
		else
		{
			WWWForm form = new WWWForm();
			form.AddField("guid", SystemInfo.deviceUniqueIdentifier);
			form.AddField("phase", phase.ToString().ToLower());
			form.AddField("phase_num", (int)phase);
			form.AddField("version", BuilderConfig.GetVersionAndLianYun());
			_report_list.Enqueue(form);
		}
	}

	static IEnumerator _ReportLoop()
	{
		while (true)
		{
			yield return null;
			if (_report_list.Count > 0)
			{
				WWWForm form = _report_list.Dequeue();
				if (form == null)
				{
					PlayerPrefs.SetInt(KEY_REPORT_OK, 1);
					PlayerPrefs.Save();
					break;
				}
				WWWLoader loader = new WWWLoader(REPORT_URL, null, form);
				while (!loader.IsDone)
					yield return null;
				if (loader.HasError)
				{
					Log.LogError("send report failed!");
					// A failed send ends the loop without saving the flag, so the next launch
					// reports again and phases still queued are dropped.
					break;
				}
			}
		}
	}
}
