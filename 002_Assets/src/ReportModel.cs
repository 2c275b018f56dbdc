/*
 * Queues reports and posts them one by one as HTTP forms from a single coroutine task. SendReport
 * adds the type and device id, enqueues the report, and starts the task if it is idle. In the
 * editor, a report is only posted when the config flag allows it, but every dequeued report is
 * still written to the log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public	class ReportModel : Model
{
	private class ReportInfo
	{
		public string		url;
		public ReportType	type;
		public Hashtable	data;
		public Action		callback;
	}

	public	ReportControl	control;
	private Queue<ReportInfo>	_rep_list;
	private Task				_rep_task;

	#region task
	public void SendReport(string url, ReportType type, Hashtable data, Action callback = null)
	{
		if(_rep_list == null) _rep_list = new Queue<ReportInfo>();
		if (_rep_task == null) _rep_task = new Task(true);

		// Hashtable.Add throws if the caller's table already has a "type" or "guid" key, so tables
		// must not be reused across calls.
		data.Add("type", type.ToString().ToLower());
		data.Add("guid", SystemInfo.deviceUniqueIdentifier);
		ReportInfo	ri = new ReportInfo { url = url, type = type, data = data, callback = callback };
		_rep_list.Enqueue(ri);
		if (!_rep_task.IsRunning)
		{
			_rep_task.Start(_SendReports());
		}
	}

	private IEnumerator _SendReports()
	{
		while(_rep_list.Count > 0)
		{
			ReportInfo	ri = _rep_list.Dequeue();

			if(!Application.isEditor || BaseApp.config.send_reprot_in_editor)
			{
				WWWForm	form = new WWWForm();
				foreach(DictionaryEntry d in ri.data)
				{
					// Null values are left out of the form.
					if (d.Value != null)
					{
						form.AddField(d.Key.ToString(), d.Value.ToString());
					}
				}
				WWWLoaderEx wwwLoader = new WWWLoaderEx(ri.url, null, form);
				while(!wwwLoader.IsDone)
				{
					yield return null;
				}

				if (wwwLoader.HasError)
				{
					Log.LogError("send report failed!:{0}", wwwLoader.Text);
					// A failed post ends the loop before that report is logged; any reports still
					// queued stay there until the task is started again.
					yield break;
				}
				else
				{
					Log.LogInfo("report rep:{0}", wwwLoader.Text);
	                if (ri.callback != null)
	                {
	                    // The callback runs only after a post succeeds, so it never runs in the
	                    // editor when sending there is turned off.
	                    ri.callback();
	                }
				}
			}

			StringBuilder	sb = new StringBuilder();
			sb.AppendFormat("SendReport:");
			foreach (DictionaryEntry d in ri.data)
			{
				sb.AppendFormat("{0}={1}, ", d.Key, d.Value);
			}
			Log.LogInfo(sb.ToString());
		}
	}
	#endregion
}
