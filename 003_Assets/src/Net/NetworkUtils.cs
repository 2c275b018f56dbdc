namespace Net
{
    /// <summary>
    /// 网络工具
    /// </summary>
    public static class NetworkUtils
    {
        // 选出要连接的地址: ips 为逗号或分号分隔的 IP 列表, 取第一个; 没有时用域名
        public static string GetBestIp(string host, string ips)
        {
            if (!string.IsNullOrEmpty(ips))
            {
                foreach (string ip in ips.Split(',', ';'))
                {
                    string s = ip.Trim();
                    if (s.Length > 0)
                        return s;
                }
            }
            return host;
        }
    }
}
