/*
 * Data holders for account verification, server list paging, per-server entries (with a subtype
 * adding role details), contact entries and the proxy connection record. ServerInfoProxy turns its
 * untyped contact ArrayList into typed ServerContactInfo objects on demand, converting each
 * Hashtable entry through ConvertUtils and caching the result.
 */
using System.Collections.Generic;

public class AccountInfoRegion
{
    public int err_id;
    public string err_msg;
    public string account;
    public string pid;
    public string region_token; //区服验证码
}

//////////////////// server list

public class ServerInfo
{
    public int total_num = 0;
    public int per_num = 0;
    public string err_msg = "";
    public int start_index = 1;
    public ServerInfoRegion recent = null;
}

public class ServerPageinfo
{
    public int startindex = 0;
    public int endindex = 0;
    public int pageindex = 0;
    public string pagename = "";
}

public class ServerInfoRegion
{
    public int id = 0;
    public string server_id = "";
    public string title = "";
    public string login_url = "";
    public string login_ip = "";
    public string report_url = "";
    public int hot = 0;
    public int is_recent = 0;
    public int open_flag = 1;	//是否开服  2 维护   3 合服提示
}

public class RoleServerInfo : ServerInfoRegion
{
    public int level = 0;
    public string nick = "";
    public int prof = 1; //所属职业
    public int gender = 1; //性别
}

public class ServerContactInfo
{
    public string type; //qq msn mail link
    public string name; //qq msn mail display_name
    public string url;  //qq就是qq号 msn 就是邮箱设置, 链接是url,邮件为空
    public string img_id; //图片url
    public bool is_sdk = false;
}

public class ServerInfoProxy
{
    public int err_id;
    public string err_msg;
    public string account;
    public int pid;
    public uint upid;
    public int aid;
    public int voucher_aid;

    public int config_aid { get { return voucher_aid; } } //平台的版本目录不能用,要用采集上来的渠道号
    /// <summary>
    /// proxy_aid reads aid while config_aid reads voucher_aid, so the two values can differ.
    /// </summary>
    public int proxy_aid { get { return aid; } }

    public int product_id;
    public string token;
    public string proxy_host;
    public string proxy_ips;
    public int port;
    public System.Collections.ArrayList contact;

    public string data_path;
    public string code_ver;
    public string res_ver;

    public override string ToString()
    {
        return string.Format("account:{0}, pid:{1}, product_id:{2}, aid:{3}, proxy_host:{4}, proxy_ips:{5}, port:{6}, data_path:{7}",
            account, pid, product_id, aid, proxy_host, proxy_ips, port, data_path);
    }

    /// <summary>
    /// Stays null until the first GetContactList call; after that the same list is returned, even
    /// if contact is later replaced or edited.
    /// </summary>
    private List<ServerContactInfo> _contact_list;
    public List<ServerContactInfo> GetContactList()
    {
        if (_contact_list == null)
        {
            _contact_list = new List<ServerContactInfo>();
            // A null contact yields an empty list, which is cached as well, so contact assigned
            // afterwards is never read.
            if (contact != null)
            {
                ServerContactInfo info;
                // foreach casts each element to Hashtable, so any other element type throws
                // InvalidCastException out of this call.
                foreach (System.Collections.Hashtable node in contact)
                {
                    info = ConvertUtils.ChangeType4Hashtable<ServerContactInfo>(node);
                    _contact_list.Add(info);
                }
            }
        }
        return _contact_list;
    }
}
