using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

/// <summary>
/// 启动器的下载器: 异步下载一个 url (http:// 或 file://), 用 IsDone 轮询, 完成后取 Text / Bytes.
/// ip 不为空时直接连这个 ip, Host 头仍用 url 中的域名 (域名解析失败的地区用).
/// form 不为空时 POST 表单.
/// </summary>
public class WWWLoader : IDisposable
{
	public const int TIMEOUT_MS = 30000;

	readonly string _url;
	volatile bool _is_done;
	string _error;
	byte[] _bytes;
	string _text;
	HttpWebRequest _request;

	public WWWLoader(string url) : this(url, null, null)
	{
	}

	public WWWLoader(string url, string ip, WWWForm form)
	{
		_url = url;
		if (App.config != null && App.config.trace_www)
			Log.LogInfo("WWWLoader, url:{0}, ip:{1}", url, ip);
		try
		{
			Uri uri = new Uri(url);
			if (uri.IsFile)
			{
				// "file:///" + an absolute path (the cache's urls) has four slashes, which Uri reads as a network share
				string path = Uri.UnescapeDataString(url.Substring(url.IndexOf("file://", StringComparison.OrdinalIgnoreCase) + 7));
				if (path.Length > 2 && path[0] == '/' && path[2] == ':')
					path = path.Substring(1);
				LoadFile(path);
				return;
			}
			string host = null;
			if (!string.IsNullOrEmpty(ip))
			{
				host = uri.IsDefaultPort ? uri.Host : uri.Host + ":" + uri.Port;
				uri = new UriBuilder(uri) { Host = ip }.Uri;
			}
#pragma warning disable SYSLIB0014
			_request = (HttpWebRequest)WebRequest.Create(uri);
#pragma warning restore SYSLIB0014
			if (host != null)
				_request.Host = host;
			_request.Timeout = TIMEOUT_MS;
			_request.ReadWriteTimeout = TIMEOUT_MS;
			if (form != null)
			{
				byte[] body = form.data;
				_request.Method = "POST";
				_request.ContentType = "application/x-www-form-urlencoded";
				AbortOnTimeout(_request.BeginGetRequestStream(ar =>
				{
					try
					{
						using (Stream s = _request.EndGetRequestStream(ar))
							s.Write(body, 0, body.Length);
						AbortOnTimeout(_request.BeginGetResponse(OnResponse, null));
					}
					catch (Exception e)
					{
						Finish(null, e.Message);
					}
				}, null));
			}
			else
			{
				AbortOnTimeout(_request.BeginGetResponse(OnResponse, null));
			}
		}
		catch (Exception e)
		{
			Finish(null, e.Message);
		}
	}

	void AbortOnTimeout(IAsyncResult ar)
	{
		ThreadPool.RegisterWaitForSingleObject(ar.AsyncWaitHandle, (state, timed_out) =>
		{
			var req = (HttpWebRequest)state;
			if (timed_out && req != null)
				req.Abort();
		}, _request, TIMEOUT_MS, true);
	}

	void LoadFile(string path)
	{
		ThreadPool.QueueUserWorkItem(_ =>
		{
			try
			{
				Finish(File.ReadAllBytes(path), null);
			}
			catch (Exception e)
			{
				Finish(null, e.Message);
			}
		});
	}

	void OnResponse(IAsyncResult ar)
	{
		try
		{
			using (var response = (HttpWebResponse)_request.EndGetResponse(ar))
			using (var stream = response.GetResponseStream())
			using (var ms = new MemoryStream())
			{
				stream.CopyTo(ms);
				Finish(ms.ToArray(), null);
			}
		}
		catch (WebException e)
		{
			var response = e.Response as HttpWebResponse;
			Finish(null, response != null ? ((int)response.StatusCode + " " + response.StatusDescription) : e.Message);
		}
		catch (Exception e)
		{
			Finish(null, e.Message);
		}
	}

	void Finish(byte[] bytes, string error)
	{
		_bytes = bytes;
		_error = error;
		_is_done = true;
		if (error != null)
			Log.LogError("WWWLoader failed, url:{0}, error:{1}", _url, error);
	}

	public string Url { get { return _url; } }
	public bool IsDone { get { return _is_done; } }
	public bool HasError { get { return _is_done && _error != null; } }
	public string Error { get { return _error; } }
	public byte[] Bytes { get { return _bytes; } }

	public string Text
	{
		get
		{
			if (_text == null && _bytes != null)
			{
				int start = (_bytes.Length >= 3 && _bytes[0] == 0xef && _bytes[1] == 0xbb && _bytes[2] == 0xbf) ? 3 : 0;
				_text = System.Text.Encoding.UTF8.GetString(_bytes, start, _bytes.Length - start);
			}
			return _text;
		}
	}

	public void Dispose()
	{
		_request = null;
	}

	// ---- url ----

	static int _ver_seed;

	/// <summary>相对路径加上资源地址, 再加时间戳参数避开缓存 (配置文件每次都要取最新的)</summary>
	public static string GetVersionedUrl(string url)
	{
		if (!url.Contains("://"))
			url = Config.res_url + url;
		string ver = DateTime.UtcNow.Ticks.ToString() + (_ver_seed++);
		return AddParam(url, "t", ver);
	}

	/// <summary>rel_url + rel_pathname, 带上文件版本 (版本不变时可以用缓存)</summary>
	public static string GetVersionedUrl(string rel_url, string rel_pathname, string ver)
	{
		string url = rel_url ?? string.Empty;
		if (url.Length > 0 && !url.EndsWith("/") && !rel_pathname.StartsWith("/"))
			url += "/";
		url += rel_pathname;
		if (string.IsNullOrEmpty(ver))
			return url;
		return AddParam(url, "v", ver);
	}

	static string AddParam(string url, string key, string value)
	{
		return url + (url.Contains("?") ? "&" : "?") + key + "=" + Uri.EscapeDataString(value);
	}
}
