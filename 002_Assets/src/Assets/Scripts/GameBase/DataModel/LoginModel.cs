/*
 * Drives the login flow's server data. GetServerinfo downloads the server page index, the notice
 * and the last-used server, then shows the enter panel. SendGetServerList fetches and caches
 * per-page server lists, and SendLogin records the account and raises LoginSuccessEvent. The
 * per-account list of servers that hold a role lives in RoleServerDic and RoleServerList;
 * _GetMyserverInfo, AddCurLogininfo and LoadRoleServerConf update them together, and
 * SaveRoleServerConf writes them to a local file named after the player id. Network work runs as
 * coroutines that poll WWWLoaderEx each frame, and callers learn of results through the four
 * events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public class LoginModel : Model
{
    /// <summary>
    /// Supplies the urlargs appended to every request, plus the ShowEnterPanel and Start callbacks
    /// used when a fetch ends.
    /// </summary>
    public LoginControl control;
    /// <summary>
    /// Page metadata from the last successful GetServerinfo response; reset to null at the start of
    /// each call.
    /// </summary>
    public ServerInfo server_Pageinfo;
    /// <summary>
    /// Server looked up from the id saved under LastServeridKey; stays null when no id is saved or
    /// the page info carried an error.
    /// </summary>
    public ServerInfoRegion last_Server;
    /// <summary>
    /// Set only by SelectServer; AddCurLogininfo copies its server fields from here, so it must be
    /// set first.
    /// </summary>
    public ServerInfoRegion cur_server;
    /// <summary>
    /// Set by SendLogin; SendGetMyserver does nothing while it is null, and AddCurLogininfo reads
    /// its pid.
    /// </summary>
    public AccountInfoRegion account_info;

    /// <summary>
    /// One entry per numbered server page built by GetServerinfo, with an optional special page
    /// appended last.
    /// </summary>
    public List<ServerPageinfo> ServerPageList = new List<ServerPageinfo>();
    /// <summary>
    /// Keyed by server_id; it holds the same objects as RoleServerList, so a change made through
    /// one is seen through the other.
    /// </summary>
    public Dictionary<string, RoleServerInfo> RoleServerDic = new Dictionary<string,RoleServerInfo>();
    public List<RoleServerInfo> RoleServerList = new List<RoleServerInfo>();

    public event Action LoginSuccessEvent;
    public event Action OnGetServerList;
    public event Action OnSelectServerUpdate;
    public event Action OnRoleServerUpdate;

    public IEnumerator GetServerinfo()
    {
        // Clearing server_list drops cached page lists, so every page is fetched again after this
        // reload.
        last_Server = null;
        server_Pageinfo = null;
        server_list.Clear();
        ServerPageList.Clear();

        PlatformInfo pi = MM.game_loader.model.platform;

        BaseMM.report.ReportPhase(GamePhase.Get_Server_List);

        // 公告信息
        notice_info = new LoginNoticeInfo();

        string url = string.Format(pi.servlist_url + "?type=servinfo&{0}", control.urlargs);
        string host = BaseApp.GetPlatform_ServerListIp();
        Log.LogInfo("get server list:{0}", url);

        BaseMM.big_loading.SetLoadingTitle(Lang.GetString("loading_get_server_list"));
        WWWLoaderEx loader = new WWWLoaderEx(url, host);
        // Polls once per frame until the download finishes, with or without an error.
        while (!loader.IsDone)
        {
            yield return null;
        }

        if (loader.HasError == false)
        {
            Log.LogInfo("server info:{0}", loader.Text);
            Hashtable serverinfotab = MiniJSON.JsonDecode(loader.Text) as Hashtable;

            server_Pageinfo = new ServerInfo();

            server_Pageinfo.recent = ConvertUtils.ChangeType4Hashtable<ServerInfoRegion>(serverinfotab["recent"]);
            server_Pageinfo.per_num = (int)serverinfotab["per_num"];
            server_Pageinfo.total_num = (int)serverinfotab["total_num"];
            server_Pageinfo.err_msg = (string)serverinfotab["err_msg"];
            server_Pageinfo.start_index = (int)serverinfotab["start_index"];
            // A non-empty err_msg ends the coroutine after showing the enter panel, leaving the
            // page list empty and last_Server null.
            if (server_Pageinfo.err_msg != "")
            {
                Log.LogError("pageinfo err:{0}", server_Pageinfo.err_msg);
                control.ShowEnterPanel();
                yield break;
            }

            #region 保存公告
            notice_info = new LoginNoticeInfo();
            notice_info.title = HashtableUtils.GetString(serverinfotab, "notice_title");
            notice_info.text = HashtableUtils.GetString(serverinfotab, "notice_desc");
            notice_info.time = HashtableUtils.GetInt(serverinfotab, "notice_begin_time");
            #endregion

            #region 根据后台传来的分页信息生成分页数据
            int per_num = server_Pageinfo.per_num;
            int total_num = server_Pageinfo.total_num;
            // per_num must be nonzero. Pages round up: per_num 20, total_num 45 gives 45/20 = 2,
            // plus 1 for the remainder 5, so 3 pages.
            int num = total_num / per_num;
            if (total_num % per_num > 0)
            {
                num++;
            }
            for (int i = 0; i < num; i++)
            {
                ServerPageinfo pinfo = new ServerPageinfo();
                // With start_index 1 and per_num 20, page i=1 starts at 21 and ends at 40.
                int startindex = i * per_num + server_Pageinfo.start_index;
                int endindex = (i + 1) * per_num + server_Pageinfo.start_index - 1;
                // Clamps the last page to the final server index: page i=2 would end at 60, so it
                // is cut to 45 + 1 - 1 = 45, giving "S41-S45".
                if (endindex > total_num + server_Pageinfo.start_index - 1)
                {
                    endindex = total_num + server_Pageinfo.start_index - 1;
                }
                pinfo.startindex = startindex;
                pinfo.endindex = endindex;
                pinfo.pageindex = i + 1;
                pinfo.pagename = string.Format("S{0}-S{1}", startindex, endindex);
                this.ServerPageList.Add(pinfo);
            }

            //特殊服
            if (serverinfotab.ContainsKey("special_pageid"))
            {
                // The special page carries only a server-chosen index and a name; its start and
                // end indices stay at their defaults.
                ServerPageinfo pinfo = new ServerPageinfo();
                pinfo.pageindex = HashtableUtils.GetInt(serverinfotab, "special_pageid");
                pinfo.pagename = HashtableUtils.GetString(serverinfotab, "special_name");
                this.ServerPageList.Add(pinfo);
            }

            #endregion
        }
        else
        {
            // Passes control.Start to the error display and stops, so the enter panel is not shown
            // on this path.
            BaseApp.ShowLoadError("get serverlist", control.Start, loader, GamePhase.Get_Server_List);
            yield break;
        }


        //取出最后登陆的服务器
        string lastSelectServerId = MyPlayerPrefs.GetString(LoginModel.LastServeridKey, "0");
        // "0" is the default returned when nothing is saved, so it means there is no last server
        // to fetch.
        if (lastSelectServerId != "0")
        {
            Log.LogInfo("get last server:{0}", lastSelectServerId);
            url = string.Format(pi.servlist_url + "?server_id={0}&{1}", lastSelectServerId, control.urlargs);
            loader = new WWWLoaderEx(url,host);
            while (!loader.IsDone)
            {
                yield return null;
            }

            if (loader.HasError == false)
            {
                Log.LogInfo("get last server:{0}", loader.Text);
                // This response is a single server object rather than a page list.
                last_Server = ParseServerinfo<ServerInfoRegion>(loader.Text);
            }
            else
            {
                BaseApp.ShowLoadError("get last server", control.Start, loader, GamePhase.Get_Server_List);
                yield break;
            }
        }else
        {
            Log.LogInfo("last server is null");
        }
        // Reached whether or not a last server was found.
        control.ShowEnterPanel();
    }

    /// <summary>
    /// Written by SaveLastServer and read on the next GetServerinfo and by GetLastServerid.
    /// </summary>
    public const string LastServeridKey = "lastserverid";

    /// <summary>
    /// Starts the download of the servers where this account has roles; it needs SendLogin to have
    /// run first.
    /// </summary>
    public void SendGetMyserver()
    {
        if (this.account_info == null)
        {
            Log.LogInfo("accout info is null");
            return;
        }

        Log.LogInfo("SendGetMyserver pid:{0}", account_info.pid);
        Task.Run(_GetMyserverInfo(account_info.pid, account_info.region_token));
    }

    /// <summary>
    /// Stored as the first int32 of the role-server file. LoadRoleServerConf rejects any file whose
    /// value differs, so a change to the record layout in the save or load code needs a new number.
    /// </summary>
    public const int version_num = 4;

    /// <summary>
    /// Merges the server's role list into RoleServerDic and RoleServerList, saves the file and then
    /// raises OnRoleServerUpdate.
    /// </summary>
    IEnumerator _GetMyserverInfo(string pid,string token)
    {
        string url = string.Format(BaseApp.GetPlatform_CharacterInfoUrl() + "?type=servinfo&pid={0}&{1}", pid, control.urlargs);
        string host = BaseApp.GetPlatform_ServerListIp();
        Log.LogInfo("url:{0}", url);

        WWWLoaderEx loader = new WWWLoaderEx(url, host);
        while (!loader.IsDone)
        {
            yield return null;
        }

        if (loader.HasError == false)
        {
            Log.LogInfo("GetMyserverList, text:{0}", loader.Text);

            Hashtable serverinfotab = MiniJSON.JsonDecode(loader.Text) as Hashtable;
            int new_flag = HashtableUtils.GetInt(serverinfotab, "is_new");
            ArrayList serverarr = HashtableUtils.GetArrayList(serverinfotab, "serverinfo");

            // A missing serverinfo array ends the coroutine without saving or raising the event.
            if (serverarr == null)
            {
                Log.LogInfo("serverarr is null");
                yield break;
            }

            // When is_new is 1, the response replaces the whole list, and servers it omits are
            // dropped.
            if (new_flag == 1)
            {
                Log.LogInfo("belive server");
                RoleServerList.Clear();
                foreach (Hashtable tab in serverarr)
                {
                    RoleServerInfo info = ConvertUtils.ChangeType4Hashtable<RoleServerInfo>(tab);
                    RoleServerInfo temp;
                    // Reuses a known object. Its server fields are overwritten, but level, prof
                    // and gender stay as saved, because they are not copied.
                    if (RoleServerDic.TryGetValue(info.server_id, out temp))
                    {
                        temp.id = info.id;
                        temp.server_id = info.server_id;
                        temp.title = info.title;
                        temp.login_ip = info.login_ip;
                        temp.login_url = info.login_url;
                        temp.report_url = info.report_url;
                        temp.hot = info.hot;
                        temp.open_flag = info.open_flag;
                        temp.is_recent = info.is_recent;
                        Log.LogInfo("copy to old info");
                        RoleServerList.Add(temp);
                    }
                    else
                    {
                        Log.LogInfo("is new info");
                        RoleServerList.Add(info);
                    }
                }
                // Rebuilds the dictionary from the new list. If an id repeats, the later entry
                // wins in the dictionary while the list keeps both.
                RoleServerDic.Clear();
                for (int i = 0; i < RoleServerList.Count; i++)
                {
                    LoginModel.PrintStruct<RoleServerInfo>(RoleServerList[i]);
                    if (RoleServerDic.ContainsKey(RoleServerList[i].server_id))
                        RoleServerDic[RoleServerList[i].server_id] = RoleServerList[i];
                    else RoleServerDic.Add(RoleServerList[i].server_id, RoleServerList[i]);
                }
            }
            else
            {
                // Otherwise only unknown server ids are added; known entries are left untouched
                // and none are removed.
                Log.LogInfo("belive my servernum,only add");
                foreach (Hashtable tab in serverarr)
                {
                    RoleServerInfo info = ConvertUtils.ChangeType4Hashtable<RoleServerInfo>(tab);
                    RoleServerInfo temp;
                    if (RoleServerDic.TryGetValue(info.server_id, out temp))
                    {
                        Log.LogInfo("copy to old info");
                    }
                    else
                    {
                        Log.LogInfo("is new info");
                        RoleServerList.Add(info);
                        RoleServerDic.Add(info.server_id, info);
                    }
                }
            }

            Log.LogInfo("server num:{0}", RoleServerList.Count);
            // Saves after either branch, even when nothing changed.
            SaveRoleServerConf(pid);
        }
        else
        {
            // On failure the coroutine ends with no save and no event.
            AppLoader.ShowLoadError(control.Start);
            yield break;
        }

        if(this.OnRoleServerUpdate != null) this.OnRoleServerUpdate();
    }

    /// <summary>
    /// Cache of downloaded server lists keyed by page index; GetServerinfo clears it.
    /// </summary>
    public Dictionary<int, List<ServerInfoRegion>> server_list = new Dictionary<int, List<ServerInfoRegion>>();
    public void SendGetServerList(int pageindex)
    {
        // A cached page raises OnGetServerList at once without a request; otherwise the page is
        // downloaded and cached first.
        if (server_list.ContainsKey(pageindex))
        {
            if (this.OnGetServerList != null) this.OnGetServerList();
        }
        else
            Task.Run(_GetServerList(pageindex));
    }

    IEnumerator _GetServerList(int pageindex)
    {
        PlatformInfo pi = MM.game_loader.model.platform;
        Log.AddTempLog("pi:" + pi);
        string url = string.Format(pi.servlist_url + "?pageid={0}&{1}", pageindex,control.urlargs);
        string host = BaseApp.GetPlatform_ServerListIp();
        Log.LogInfo("url:{0}", url);

        WWWLoaderEx loader = new WWWLoaderEx(url, host);
        while (!loader.IsDone)
        {
            yield return null;
        }

        if (loader.HasError == false)
        {
            Log.LogInfo("ParseServerList, text:{0}", loader.Text);
            // Stores the parsed list under its page index, replacing any earlier entry.
            server_list[pageindex] = ParseServerList(loader.Text);
        }
        else
        {
            AppLoader.ShowLoadError(control.Start);
            yield break;
        }

        if (this.OnGetServerList != null) this.OnGetServerList();
    }

    public void SelectServer(ServerInfoRegion server)
    {
        Log.LogInfo("select server");
        this.cur_server = server;
        if (this.OnSelectServerUpdate != null) OnSelectServerUpdate();
    }    

    /// <summary>
    /// The saved id is what GetServerinfo fetches as last_Server next time.
    /// </summary>
    public void SaveLastServer(string serverid)
    {
        MyPlayerPrefs.SetString(LastServeridKey, serverid);
    }

    string GetLastServerid()
    {
        return MyPlayerPrefs.GetString(LastServeridKey,"0");
    }

    /// <summary>
    /// Does no network call; it stores the token and pid that later requests and the role file use,
    /// then reports success.
    /// </summary>
    public void SendLogin(string account, string token,string pid)
    {
        account_info = new AccountInfoRegion();
        account_info.account = account;
        account_info.pid = pid;
        account_info.region_token = token;

        SaveLastAccount(account);

        if (this.LoginSuccessEvent != null) this.LoginSuccessEvent();
    }

    void SaveLastAccount(string account)
    {
        MyPlayerPrefs.SetString("account", account);
    }

    public string GetLastAccount()
    {
        // Returns null when no account has been saved.
        return MyPlayerPrefs.GetString("account",null);
    }





    /// <summary>
    /// Expects the text to decode to a JSON array of objects, each converted to one
    /// ServerInfoRegion.
    /// </summary>
    static List<ServerInfoRegion> ParseServerList(string str)
    {
        List<ServerInfoRegion> list = new List<ServerInfoRegion>();
        ArrayList tlist = MiniJSON.JsonDecode(str) as ArrayList;
        foreach (Hashtable tab in tlist)
        {
            ServerInfoRegion info = ConvertUtils.ChangeType4Hashtable<ServerInfoRegion>(tab);
            list.Add(info);
        }
        return list;
    }

    /// <summary>
    /// Expects the text to decode to a single JSON object converted to T.
    /// </summary>
    static T ParseServerinfo<T>(string str)
    {
        Hashtable serverinfotab = MiniJSON.JsonDecode(str) as Hashtable;
        T server = ConvertUtils.ChangeType4Hashtable<T>(serverinfotab);
        return server;
    }

    /// <summary>
    /// Records the role just played on cur_server and saves the file if anything changed.
    /// </summary>
    public void AddCurLogininfo(int level,int prof,int gender)
    {
        RoleServerInfo info = new RoleServerInfo();

        info.id = cur_server.id;
        info.server_id = cur_server.server_id;
        info.title = cur_server.title;
        info.login_url = cur_server.login_url;
        info.login_ip = cur_server.login_ip;
        info.report_url = cur_server.report_url;
        info.hot = cur_server.hot;
        info.is_recent = cur_server.is_recent;
        info.open_flag = 1;

        info.level = level;
        info.prof = prof;
        info.gender = gender;

        RoleServerInfo temp;
        // A known server is updated only when the new level is strictly higher; for example, a
        // saved level 30 against a new 25 returns without saving. Only level, prof and gender
        // change on the existing entry.
        if (RoleServerDic.TryGetValue(cur_server.server_id, out temp))
        {
            if (temp.level < info.level)
            {
                temp.level = level;
                temp.prof = prof;
                temp.gender = gender;
                Log.LogInfo("update new info,level:{0} prof;{1} gender:{2}", level, prof, gender);
            }
            else
            {
                return;
            }
        }
        else
        {
            Log.LogInfo("save new info,level:{0} prof;{1} gender:{2}", level, prof, gender);
            // New entries go into both collections, with open_flag forced to 1.
            RoleServerDic.Add(cur_server.server_id, info);
            RoleServerList.Add(info);
        }

        // Needs account_info to be set; the file name comes from its pid.
        SaveRoleServerConf(this.account_info.pid);
    }

    /// <summary>
    /// Clears both collections first, so a false return leaves them empty.
    /// </summary>
    public bool LoadRoleServerConf(string playerid)
    {
        RoleServerDic.Clear();
        RoleServerList.Clear();
        string path = Path.Combine(App.GetLocalSavePath(),"roleserver-" + playerid);
        if (File.Exists(path))
        {
            Log.LogInfo("load from path:{0}", path);
            byte[] buffer = File.ReadAllBytes(path);
            // The file is stored compressed, so it is expanded before reading.
            byte[] outputArray = ZipUtils.DecompressFast(buffer);
            MemoryStream _stream = new MemoryStream(outputArray, false);
            BinaryReader _reader = new BinaryReader(_stream);

            // Layout: version int32, record count int32, then one record per server.
            int version = _reader.ReadInt32();
            if (LoginModel.version_num != version)
            {
                Log.LogInfo("version not match");
                return false;
            }

            int num = _reader.ReadInt32();

            // Field order must match SaveRoleServerConf exactly. Add throws on a repeated
            // server_id; the save writes from the dictionary, so its keys are unique.
            for (int i = 0; i < num; i++)
            {
                RoleServerInfo info = new RoleServerInfo();
                info.id = _reader.ReadInt32();
                info.server_id = _reader.ReadString();
                info.title = _reader.ReadString();
                info.login_url = _reader.ReadString();
                info.report_url = _reader.ReadString();
                info.hot = _reader.ReadInt32();
                info.is_recent = _reader.ReadInt32();
                info.level = _reader.ReadInt32();
                info.prof = _reader.ReadInt32();
                info.gender = _reader.ReadInt32();
                info.login_ip = _reader.ReadString();
                info.open_flag = _reader.ReadInt32();

                RoleServerDic.Add(info.server_id, info);
                RoleServerList.Add(info);

                LoginModel.PrintStruct<RoleServerInfo>(info);
            }

            Log.LogInfo("get servernum{0}", RoleServerDic.Count);
            return true;
        }
        else
        {
            Log.LogInfo("login config file is lose");
            return false;
        }
    }

    /// <summary>
    /// Logs the value's ToString, then every public field and every public property as name:value;
    /// pairs, using the static type T rather than the runtime type.
    /// </summary>
    public static void PrintStruct<T>(T info)
    {
        StringBuilder sb = new StringBuilder();
        Type type = typeof(T);

        sb.Append(info.ToString());
        sb.Append("\n");
        foreach (FieldInfo field in type.GetFields())
        {
            sb.Append(field.Name);
            sb.Append(":");
            sb.Append(field.GetValue(info));
            sb.Append(";");
        }

        foreach (PropertyInfo property in type.GetProperties())
        {
            sb.Append(property.Name);
            sb.Append(":");
            sb.Append(property.GetValue(info, null));
            sb.Append(";");
        }

        Log.LogInfo(sb.ToString());
    }

    /// <summary>
    /// Writes RoleServerDic, not RoleServerList, in the field order LoadRoleServerConf reads.
    /// BinaryWriter.Write(string) throws on null, so each string field must be set.
    /// </summary>
    public void SaveRoleServerConf(string playerid)
    {
        StringBuilder sb = new StringBuilder();
        string path = Path.Combine(App.GetLocalSavePath(), "roleserver-" + playerid);
        Log.LogInfo("save to path:{0} num:{1}", path, RoleServerDic.Count);

        MemoryStream _stream = new MemoryStream();
        BinaryWriter _writer = new BinaryWriter(_stream);

        _writer.Write(LoginModel.version_num);
        _writer.Write(RoleServerDic.Count);

        foreach (KeyValuePair<string, RoleServerInfo> info in RoleServerDic)
        {
            _writer.Write(info.Value.id);
            _writer.Write(info.Value.server_id);
            _writer.Write(info.Value.title);
            _writer.Write(info.Value.login_url);
            _writer.Write(info.Value.report_url);
            _writer.Write(info.Value.hot);
            _writer.Write(info.Value.is_recent);
            _writer.Write(info.Value.level);
            _writer.Write(info.Value.prof);
            _writer.Write(info.Value.gender);
            _writer.Write(info.Value.login_ip);
            _writer.Write(info.Value.open_flag);

            LoginModel.PrintStruct<RoleServerInfo>(info.Value);
        }

        byte[] buffer = _stream.GetBuffer();
        byte[] outputArray = ZipUtils.DecompressFast(buffer);
        File.WriteAllBytes(path, outputArray);
    }

    /// <summary>
    /// Notice shown at login; reset when GetServerinfo starts and filled from its response.
    /// </summary>
    public LoginNoticeInfo notice_info;
}
