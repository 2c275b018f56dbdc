/*
 * Measures latency to an address by running a coroutine that sends the given number of Unity pings
 * one after another. Each ping's time is recorded, or -1 if it has not finished within three
 * seconds of game time. A named result is stored in a static dictionary so that callers can poll
 * it with GetPing, and an optional callback receives it once every ping is recorded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class PingResult
{
	public string name;
	public string ip;
	public List<int> results;
	public bool is_done;

	public override string ToString()
	{
		StringBuilder _builder = new StringBuilder();
		_builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226876), name, ip);
		for(int i=0;i<results.Count;++i)
		{
			if(i > 0)
				_builder.Append(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226936));
			_builder.Append(results[i]);
		}
		return _builder.ToString();
	}
}

public static class PingUtils
{
	private static Dictionary<string,PingResult> _results = new Dictionary<string,PingResult>();

	public static PingResult GetPing(string name)
	{
		PingResult _result;
		// Retrieving removes the entry, so a second call returns null. A result fetched early is
		// the same object the coroutine keeps filling, so check is_done.
		if(_results.TryGetValue(name, out _result))
			_results.Remove(name);
		return _result;

	}

	public static void StartPing(string name, string ip, int num_send=5, Action<PingResult> callback=null)
	{
		Task.Run(_Ping(name, ip, num_send, callback));
	}

	static IEnumerator _Ping(string name, string ip, int count, Action<PingResult> callback)
	{
		PingResult _result = new PingResult() { name = name, ip = ip, results = new List<int>() };
		// A null name skips the dictionary, so the result reaches the caller only through the
		// callback.
		if(name != null)
			_results[name] = _result;

		for(int i=0;i<count;++i)
		{
			Ping _ping = new Ping(ip);
			//三秒超时时间
			var _cur_time = Time.time;
			var _timeout = false;
			while(!_ping.isDone)
			{
				if (Time.time >= _cur_time + 3f)
				{
					_timeout = true;
					break;
				}
				yield return null;
			}

			// Timeouts are stored as -1, so a caller averaging times must skip negative entries.
			if(_timeout)
				_result.results.Add(-1);
			else
				_result.results.Add(_ping.time);

			_ping.DestroyPing();
		}

		_result.is_done = true;

		if(callback != null)
			callback(_result);
	}
}
