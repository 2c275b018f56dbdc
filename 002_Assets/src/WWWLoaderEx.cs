using System;
using UnityEngine;

/// <summary>
/// GameBase 的下载器: 启动器的 WWWLoader 加上期望大小 (用于进度), 下载优先级, 出错时的详细信息和跟踪日志.
/// ip 不为空时直接连这个 ip (Host 仍为 url 中的域名); form 不为空时 POST.
/// </summary>
public class WWWLoaderEx : IDisposable
{
    public static bool EnableInfo = false;

    static System.Random s_random = new System.Random();

    readonly string _url;
    readonly string _ip;
    readonly int _size;
    readonly float _time_start;
    WWWLoader _loader;
    float _time_done = -1;

    public ThreadPriority Priority;

    public WWWLoaderEx(string url) : this(url, 0, null, null) { }
    public WWWLoaderEx(string url, string ip) : this(url, 0, ip, null) { }
    public WWWLoaderEx(string url, string ip, WWWForm form) : this(url, 0, ip, form) { }
    public WWWLoaderEx(string url, int size) : this(url, size, null, null) { }
    public WWWLoaderEx(string url, int size, string ip) : this(url, size, ip, null) { }

    WWWLoaderEx(string url, int size, string ip, WWWForm form)
    {
        _url = url;
        _ip = ip;
        _size = size;
        _time_start = Time.realtimeSinceStartup;
        Priority = ThreadPriority.Normal;
        if (EnableInfo)
            Log.LogInfo("WWWLoaderEx, url:{0}, ip:{1}, size:{2}, post:{3}", url, ip, size, form != null);
        _loader = new WWWLoader(url, ip, form);
    }

    public string Url { get { return _url; } }

    public bool IsDone
    {
        get
        {
            bool done = _loader == null || _loader.IsDone;
            if (done && _time_done < 0)
            {
                _time_done = Time.realtimeSinceStartup;
                if (EnableInfo)
                    Log.LogInfo("WWWLoaderEx done, url:{0}, error:{1}, bytes:{2}, time:{3:F2}", _url, Error, _loader != null && _loader.Bytes != null ? _loader.Bytes.Length : 0, _time_done - _time_start);
            }
            return done;
        }
    }

    public bool HasError { get { return _loader == null ? true : _loader.HasError; } }
    public string Error { get { return _loader == null ? "disposed" : _loader.Error; } }
    public byte[] Bytes { get { return _loader != null ? _loader.Bytes : null; } }
    public string Text { get { return _loader != null ? _loader.Text : null; } }

    // 出错的详细信息: 地址, 连接的 ip, 错误, 用时
    public string DetailError
    {
        get
        {
            return string.Format("url:{0}, ip:{1}, error:{2}, time:{3:F1}s", _url, _ip, Error, (_time_done >= 0 ? _time_done : Time.realtimeSinceStartup) - _time_start);
        }
    }

    public float GetLoaded()
    {
        if (_loader == null || !_loader.IsDone) return 0;
        var b = _loader.Bytes;
        return b != null ? b.Length : 0;
    }

    public float GetTotal()
    {
        if (_size > 0) return _size;
        return GetLoaded();
    }

    public string GetWWWDumpInfo()
    {
        return string.Format("[www] {0}, done:{1}, size:{2}", DetailError, _loader != null && _loader.IsDone, _size);
    }

    public void Dispose()
    {
        if (_loader != null)
        {
            _loader.Dispose();
            _loader = null;
        }
    }

    /// <summary>
    /// basepath + rel_pathname, 远程地址带上文件版本 (版本不变时可以用缓存); 本地文件 (file://, jar:) 不带
    /// </summary>
    public static string GetVersionedUrl(string basepath, string rel_pathname, string version_str)
    {
        if (basepath != null && !basepath.StartsWith("http"))
            return WWWLoader.GetVersionedUrl(basepath, rel_pathname, null);
        return WWWLoader.GetVersionedUrl(basepath, rel_pathname, version_str);
    }

    // 随机的版本号 (避开缓存, 也用作通信加密的随机键)
    public static int GetRandowVersion()
    {
        lock (s_random)
            return s_random.Next(1, int.MaxValue);
    }
}
