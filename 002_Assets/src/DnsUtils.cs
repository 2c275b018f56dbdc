using System;
using System.Net;

/// <summary>
/// 解析 url 的域名得到的 ip (下载出错时记录用)
/// </summary>
public static class DnsUtils
{
    public static string GetIpsFromUrl(string url)
    {
        try
        {
            var uri = new Uri(url);
            if (uri.IsFile) return "";
            IPAddress ip;
            if (IPAddress.TryParse(uri.Host, out ip)) return uri.Host;
            var addrs = Dns.GetHostAddresses(uri.Host);
            return string.Join(",", Array.ConvertAll(addrs, x => x.ToString()));
        }
        catch (Exception e)
        {
            return "error:" + e.Message;
        }
    }
}
