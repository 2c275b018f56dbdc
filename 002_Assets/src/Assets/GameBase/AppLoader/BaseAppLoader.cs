/*
 * Prepares game assets at startup and while the game runs, all as coroutines over shared static
 * state. InitCache seeds CacheManager from a filelist bundled under streaming assets.
 * UpdateShareAssets then fetches or reuses the cached share filelist and registers it with
 * FileManager and CacheManager. It next downloads missing files through CheckLostRes and queues
 * the shared data for parsing. UpdatePrivateAssets does the same for one private directory and
 * compares it against share_dir, so it belongs after the share step. LoadFileList hands its result
 * back through static fields, because a coroutine returns no value.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using resource;
using FileInfo = resource.FileInfo;

/// <summary>
/// Every member is static, so all coroutines here read and write the same directories, filelists
/// and flags for the life of the process.
/// </summary>
public static class BaseAppLoader
{
    
    #region -- filelist -#

    /// <summary>
    /// if use new self filelist.zip, that is applied to more dirs(mods).
    /// </summary>
    public static bool use_new_filelist = false;


    /// <summary>
    /// share assets dir
    /// </summary>
    public static string share_dir = null;

    /// <summary>
    /// private assets dir
    /// </summary>
    public static string private_dir = null;

    // version info
    public static RemoteIniFile remote_version_info1 = null;
    /// <summary>
    /// Replaced by a new RemoteIniFile each time UpdatePrivateAssets gets past its directory
    /// checks.
    /// </summary>
    public static RemoteIniFile remote_version_info2 = null;

    /// <summary>
    /// These two fields are the output of LoadFileList: callers read them right after Task.Call
    /// returns, and a null _loaded_filelist means the load failed.
    /// </summary>
    private static string _loaded_filelist = null;
    private static string _filelist_error = null;
    /// <summary>
    /// Created on first use and reused by every LoadAndParseDatas call, so data items from separate
    /// calls go to the same parse thread.
    /// </summary>
    private static ParseDataThread _parse_thread = null;

    public static bool CheckResHasError = false;
    /// <summary>
    /// After the user accepts one download prompt, later CheckLostRes runs in the same process skip
    /// both prompts.
    /// </summary>
    private static bool has_confirm_update_res = false;

    private static FileList _share_filelist = null;
    /// <summary>
    /// Set only after a private filelist fully loads and checks; later calls compare the remote
    /// filelist version against it.
    /// </summary>
    private static string _private_filelist_version_num = null;

    /// <summary>
    /// Reads the first readable filelist from the bundled local_assets folder and records which one
    /// was found as the texture quality. On the first launch of a new build it writes that quality
    /// into the config, then always initialises CacheManager.
    /// </summary>
    internal static IEnumerator InitCache()
    { 
        //String assets path 
        string local_ver = BuilderConfig.local_version;
        string basepath = GetLocalAssetsPath();
        Log.LogGameState("InitCache, local_version:{0}, basepath:{1}", local_ver, basepath);

        int tex_quality = 0;
        Dictionary<string, FileInfo> extra_filelist = null;
        // The index passed here is what becomes tex_quality: the file from GetFilename(1) gives
        // quality 1 and the one from GetFilename(2) gives quality 2.
        string filelist1 = FileList.GetFilename(1);
        string filelist2 = FileList.GetFilename(2);
        string full_filelist = "filelist.txt";
        
        //Filter Other FileName
        List<string> filelist_names = new List<string>();
        filelist_names.Add(filelist1);
        filelist_names.Add(filelist2);
        if (!filelist_names.Contains(full_filelist)) { filelist_names.Add(full_filelist); }
        
        //Try the first two filelists from local_assets
        for (var idx = 0; idx < 2; ++idx)
        {
            string name = filelist_names[idx];
            string url = basepath + name;
            if (FileManager.IsFileExist(url, name))
            {
                byte[] filebytes = FileManager.ReadAllBytes(url, name, false);
                Log.LogGameState("try-load, fname:{0}, url:{1}, bytes:{2}", name, url, filebytes != null ? filebytes.Length : 0);
                if(filebytes != null)
                {
                    string filecontent = Encoding.UTF8.GetString(filebytes);
                    extra_filelist = FileListUtils.ParseFilelist(basepath, filecontent, null);
                    // An empty parse still leaves extra_filelist non-null, so tex_quality stays 0
                    // and the config is left alone. However, the version key is still written and
                    // SetExtraFilelist receives an empty dictionary.
                    if (extra_filelist.Count == 0)
                    {
                        Log.LogError("load local filelist, empty! fname:{0}", name);
                    }
                    else
                    {
                        // Example: if only the second file exists, the first pass finds nothing,
                        // idx is 1 and tex_quality becomes 2.
                        if (idx < 2) tex_quality = (idx + 1); // 1是low, 2是high
                        Log.LogGameState("load local filelist, fname:{0}, count:{1}, tex_quality:{2}",
                            name, extra_filelist.Count, tex_quality);
                    }
                    // The loop stops at the first file that reads back bytes, whether or not it
                    // parsed, so the second file is not tried when the first one exists.
                    break;
                }                    
            }
        }

        bool init_full_app = false;
        if (extra_filelist != null)
        {
            // 第一次启动, version改变时的副包
            var key_full_app_ver = "full_app_ver";
            // The key stores the build version last initialised. A missing key or a different
            // build version marks this as a first launch, and the key is updated at once so the
            // next launch of the same build skips this.
            string full_app_ver = MyPlayerPrefs.GetString(key_full_app_ver, null);
            if (full_app_ver != local_ver)
            {
                Log.LogGameState("init full app");
                init_full_app = true;
                MyPlayerPrefs.SetString(key_full_app_ver, local_ver);
                Log.LogGameState("init full app done");
            }

            //force reset game config to the local texture quality
            if (init_full_app && tex_quality != 0)
            {
                App.config.tex_quality = tex_quality;
                App.config.SaveConfig();
            }
        }

        //use local cache files 
        CacheManager.InitCache();

        // first enter app, set extra_filelist
        if (extra_filelist != null)
        {
            // This runs after CacheManager.InitCache and on every launch where a local filelist
            // was read, not only on a first launch.
            CacheManager.SetExtraFilelist(extra_filelist);
        }

        Log.LogGameState("InitCache, done!");
        // The coroutine never yields a frame, so it finishes entirely within its first step.
        yield break;
    }
    #endregion

    public static bool use_new_panel = false;

    #region -- utils -#

    private static string GetLocalAssetsPath()
    {
        var path = Path.Combine(Application.streamingAssetsPath, "local_assets/");
        if (!path.Contains("://")) { path = "file:///" + path; }
        return path;
    }

    /// <summary>
    /// Stores version "0" under the key "type-filename", so the next LoadFileList with that key
    /// sees a mismatch (unless the remote version is also "0") and downloads again.
    /// </summary>
    private static void SetFileListDirty(string type)
    {
        string filelist_name = FileList.Filename;
        string key = type + "-" + filelist_name;
        var local_vi = AppLoader.local_version_info;
        local_vi.SetFlistVer(key, "0");
    }

    /// <summary>
    /// load filelist from remote / local
    /// </summary>
    static IEnumerator LoadFileList(RemoteIniFile remote_vi, string dir_name, bool raise_error)
    {
        // Cleared first so a failed call never leaves the previous call's filelist for the caller
        // to read.
        _loaded_filelist = null;
        _filelist_error = null;

        var fname = FileList.Filename;
        var local_vi = AppLoader.local_version_info;
        string flist_key = dir_name + "-" + fname;//store filelist key
        string cache_flist_path = Path.Combine(CacheManager.GetAssetPath(), flist_key);

        //get remote url
        string remote_ver = remote_vi.GetFlistVer();
        string local_ver = local_vi.GetFlistVer(flist_key);
        if (Application.isEditor)
        {
            Log.LogGameState("编辑器模式, 重新下载 filelist");
            // In the editor the stored version is discarded, which forces a download every time.
            local_ver = null;
        }
        Log.LogInfo("LoadFileList, dir:{0}, fname:{1}, local_version:{2}, remote_version:{3}",
            dir_name, fname, local_ver, remote_ver);

        string filelist_content = null;
        //if have local filelist
        if (File.Exists(cache_flist_path) && local_ver != null && local_ver == remote_ver)
        {
            Log.LogInfo("Load local filelist, pathname:{0}", cache_flist_path);
            filelist_content = File.ReadAllText(cache_flist_path);
        }   else//need to download from remote
        {
            string flist_ab_ip = BaseApp.GetPlatform_ResIp();
            string remote_url = Config.PrivateAssetbundlesUrl(dir_name);
            string remote_filelist_url = WWWLoaderEx.GetVersionedUrl(remote_url, fname, remote_ver);

            Log.LogInfo("Load remote filelist, url:{0}", remote_filelist_url);

            var www_ex = new WWWLoaderEx(remote_filelist_url, 0, flist_ab_ip);
            // Polls the loader once per frame until it finishes.
            while (true)
            {
                if (www_ex.IsDone) { break; }
                yield return null;
            }
            if (www_ex.HasError)
            {
                // raise_error only controls logging; _filelist_error is set either way.
                // UpdatePrivateAssets passes false, so its failures are not logged here.
                if (raise_error) { Log.LogError("Can not load filelist, url:{0}, error:{1}", remote_filelist_url, www_ex.Error); }
                _filelist_error = www_ex.DetailError;
                yield break;
            }

            // save & parse to _loaded_filelist
            Log.LogInfo("Load complete, save filelist & version, pathname:{0}", cache_flist_path);
            filelist_content = DecompressFilelist(www_ex);
            www_ex.Dispose();

            // The file is written before its version is stored, so if the write throws, no version
            // is recorded and the next call downloads again.
            File.WriteAllText(cache_flist_path, filelist_content);
            local_vi.SetFlistVer(flist_key, remote_ver);
        }
        _loaded_filelist = filelist_content;
    }

    //if it is already unzip, then return it.
    static string DecompressFilelist(WWWLoaderEx loader)
    {
        byte[] data = loader.Bytes;
        bool is_gzip = false;
        // Empty data skips the loop and is returned as an empty string.
        int end = Mathf.Min(1024, data.Length);
        for (var idx = 0; idx < end; ++idx)
        {
            byte c = data[idx];
            if (c == '\r' || c == '\n') { continue; }
            if (c >= 32 && c <= 126) { continue; }
            is_gzip = true;
            break;
        }
        if (is_gzip)
        {
            data = ZipUtils.Decompress2(data);
        }
        return Encoding.UTF8.GetString(data);
    }

    /// <summary>
    /// Requests every name through DownloadManager with one shared callback. Asset bundles go
    /// straight to parse_asset, and any other item's bytes are queued on the parse thread with
    /// parse_data. Once all downloads report done, the state name is queued last with null data.
    /// Parsing may still be running when this coroutine ends; completion is tracked through
    /// LoadDataState under that state name.
    /// </summary>
    public static IEnumerator LoadAndParseDatas(List<string> names,
        ParseDataHandler parse_data, ParseAssetHandler parse_asset, string state)
    {
        Log.LogGameState("LoadAndParseDatas, state:{0}, names:{1}", state, StringUtils.FormatList<string>(names));

        if(_parse_thread == null) _parse_thread = new ParseDataThread();
        ItemLoadedCallback handler = delegate(DownloadItem item)
        {
            //Bundle 
            if (item.IsAssetBundle)
            {
                Log.LogGameState("parse item:" + item.BaseName);
                parse_asset(item);
            }   else
            {
                _parse_thread.Add(item.RelPathname, item.Bytes, parse_data); 
            }
        };

        //StartAndCheck
        List<DownloadItem> www_list = new List<DownloadItem>();
        foreach (var name in names)
        {
            var www = DownloadManager.GetDownload(name, true);

            // Every item gets the same handler, so which parser runs depends only on whether the
            // item is an asset bundle.
            www.SetCallback(handler);

            www_list.Add(www);
        }

        //WAIT UNTILL Filish..
        while (true)
        {
            if (DownloadHelper.IsAllDone(www_list)) { break; }
            yield return 100;
        }
        // Queued after every item's bytes, so _SetParseState receives the state name with null
        // data and marks it loaded.
        _parse_thread.Add(state, null, _SetParseState);
        //OVER
    }

    /// <summary>
    /// for wait parse state(at last of data list)
    /// </summary>
    private static void _SetParseState(string name, byte[] data)
    {
        LoadDataState.SetLoaded(name);
    }

    #endregion

    #region -- lost res -#

    /// <summary>
    /// True only when UpdateShareAssets reaches its end; every early exit leaves it false.
    /// </summary>
    internal static bool InitSharedAssetsOK
    {
        get;
        private set;
    }

    /// <summary>
    /// Collects the files missing for the resource version and preview version and may ask the user
    /// to confirm the download size. It then starts a CacheLoader, drives the big loading bar and
    /// polls until the loader is done. The outcome is reported only through CheckResHasError, which
    /// every caller checks afterwards.
    /// </summary>
    static IEnumerator CheckLostRes(string res_ver, uint res_ver2)
    {
        // Reset so the flag reflects this run only.
        CheckResHasError = false;
        BaseMM.report.ReportPhase(GamePhase.Check_Lost_Res); //TRACK FLOW.

        int want_pv = BaseApp.PreviewVersion;
        Log.LogInfo("CheckLostRes, res_ver:{0}=>{1}, want_pv:{2}", res_ver, res_ver2, want_pv);
        List<FileInfo> lost_list = CacheManager.GetLostedFiles(res_ver2, want_pv, true);
        CacheLoader loadder = new CacheLoader();
        loadder.Init(lost_list);

        // is mobile_nwt
        //Current loading new version(shows MB of size.)
         
        if (!Application.isEditor && App.sdk.GetNetType() == NetType.mobile_nwt && !has_confirm_update_res)
        {
            // Bytes to megabytes: 1,572,864 bytes gives 1.5, shown as "1.5M".
            float loadder_total = (loadder.GetTotal() / 1024f / 1024f);

            // Totals under 0.001 MB, about 1 KB, start without asking.
            if (loadder_total >= 0.001f)
            {
                string mb = string.Format("{0:0.###}M", loadder_total);
                string msg = LocalLang.GetLang("txt_update_res", mb);
                var alert_popup = SimpleAlert.Show(msg,LocalLang.GetLang("btn_cancel"), LocalLang.GetLang("btn_ok"));
                while (alert_popup.IsShow){ yield return null; }

                // 2r is _cancel, 3r is _ok
                if (alert_popup.Result == 2)
                {
                    // Cancelling quits the application and also sets CheckResHasError, so the
                    // calling coroutine stops instead of going on.
                    CheckResHasError = true;
                    Application.Quit();
                    yield break;
                }
                has_confirm_update_res = true;
            }
        }

        // For these region flags the prompt also shows on Wi-Fi and in the editor, unless the
        // mobile prompt above was already accepted.
        if (BaseApp.IsJP||BaseApp.Isth||BaseApp.isvn||BaseApp.istvcn||BaseApp.IsEurope)
        {
            if (!has_confirm_update_res)
            {
                float loadder_total = (loadder.GetTotal() / 1024f / 1024f);

                if (loadder_total >= 0.001f)
                {
                    string mb = string.Format("{0:0.###}M", loadder_total);
                    string msg = LocalLang.GetLang("vntxt_update_res", mb);
                    var alert_popup = SimpleAlert.Show(msg, LocalLang.GetLang("btn_cancel"), LocalLang.GetLang("btn_ok"));
                    while (alert_popup.IsShow) { yield return null; }

                    // 2r is _cancel, 3r is _ok
                    if (alert_popup.Result == 2)
                    {
                        CheckResHasError = true;
                        Application.Quit();
                        yield break;
                    }
                    has_confirm_update_res = true;
                }
            }
        }
        // start load
        Task.Run(loadder.Load2Cache());

        // is editor, create skip button
        if (Application.isEditor)
        {
            // Editor-only button whose action is loadder.Skip; Task.SetLeave hides it when this
            // task ends.
            var skip_btn = SimpleAlert.Show(LocalLang.GetLang("stat_check_res_update"), "Enter Game",
                loadder.Skip);
            Task.SetLeave(skip_btn.Hide);
        }

        // Prograss bar
        var progress_formater = new ProgressFormater(
            (float cur, float max) =>
            {
                cur = cur / 1024f / 1024f;
                max = max / 1024f / 1024f;
                float rate = (float)cur * 100f / (float)max;
                if (BuilderConfig.is_app_store)
                {
                    if (BaseApp.IsJP || BaseApp.Isth || BaseApp.isvn || BaseApp.istvcn || BaseApp.IsEurope)
                    {
                        return string.Format("{0:N2}/{1:N2}M ({2:N2}%)", cur, max, rate);
                    }
                    else
                    {
                        return string.Format("({0:N2}%)", rate);
                    }

                }
                else
                {
                    if (BuilderConfig.lang_id == "cn1") { return string.Format("{0:N2}/{1:N2}兆 ({2:N2}%)", cur, max, rate); }
                    else { return string.Format("{0:N2}/{1:N2}M ({2:N2}%)", cur, max, rate); }
                }
            });
        BaseMM.big_loading.SetProgress(loadder, progress_formater);

        // check load of state
        while (true)
        {
            if (loadder.IsDone) { break; }
            yield return 100;
            // An error shows its title while loading goes on; the loop still waits for IsDone
            // before leaving.
            if (loadder.HasError)
            {
                BaseMM.big_loading.SetErrorTitle(loadder.LastError);
                CheckResHasError = true;
            }
        }

        if (loadder.HasError)
        {
            BaseMM.big_loading.SetErrorTitle(loadder.LastError);
            CheckResHasError = true;
            // When CacheManager reports an IO exception, a quit panel is shown and this coroutine
            // then yields forever, so its caller never resumes.
            string exception_title = CacheManager.IOExceptionError;
            if (exception_title != null)
            {
                var popup = new BaseLoader.QuitGamePanel();
                popup.Show("Error:" + exception_title, false);
                while (true)
                {
                    yield return null;
                }
            }
        }
        // Combines errors from the cancel prompt, the loader and the IO check into the reported
        // result.
        bool is_ok = (!CheckResHasError);
        BaseMM.report.ReportPhase(GamePhase.Check_Lost_Res, "is_ok:" + is_ok);

        //Clear progress state
        BaseMM.big_loading.SetProgress(null, null);
        
        Log.LogGameState("CheckLostRes Done, size:{0:N0}, max:{1:N0}",
            Caching.spaceOccupied, Caching.maximumAvailableDiskSpace);
    }

    #endregion

    #region -- UpdateShareAssets -#

    /// <summary>
    /// UpdateShareAssets
    /// </summary>
    internal static IEnumerator UpdateShareAssets(string res_ver)
    {
        // The string resource version is also parsed to a uint, which CacheManager.GetLostedFiles
        // needs.
        uint res_ver2 = FileListUtils.ParseVer(res_ver);

        int want_pv = BaseApp.PreviewVersion;
        Log.LogInfo("UpdateShareAssets, res_ver:{0}=>{1}, pv:{2}", res_ver, res_ver2, want_pv);
        
        InitSharedAssetsOK = false;
        use_new_filelist = false;
        if (use_new_filelist)
        {
        }
        else {
            share_dir = Config.ShareAssetPath; 
            remote_version_info1 = AppLoader.remote_version_info1;
        }
        Log.LogInfo("use_new_filelist:{0}, share_dir:{1}", use_new_filelist, share_dir);

        // load local or remote
        // res_server/filelist.zip
        BaseMM.big_loading.SetLoadingTitle(LocalLang.GetLang("stat_load_filelist"));
        // Task.Call waits for LoadFileList to finish, which is why _loaded_filelist can be read on
        // the next line.
        yield return Task.Call(LoadFileList(remote_version_info1, share_dir, true));
        if (_loaded_filelist == null)
        {
            BaseMM.big_loading.SetErrorTitle("File list loading failed! " + _filelist_error);
            yield break;
        }

        Log.LogInfo("parse filelist, share_dir:{0}", share_dir);

        string dir_prefix = null;
        // Share entries get the "data/" directory prefix unless App.is_test_169 is set.
        if (!App.is_test_169 && !use_new_filelist) dir_prefix = "data/";

        FileList file_list = new FileList();
        var target_url = Config.PrivateAssetbundlesUrl(share_dir);
        yield return Task.Call(file_list.Parse(target_url, _loaded_filelist, dir_prefix));
        Log.LogInfo("ParseFileList, share_dir:{0}, has_eror:{1}, count:{2}", share_dir, file_list.HasError, file_list.Count);
        // A parse error or an empty list marks the cached filelist stale so the next attempt
        // downloads it again.
        if (file_list.HasError || file_list.Count == 0)
        {
            BaseMM.big_loading.SetErrorTitle("parse filelist failed! has_error:" + file_list.HasError + ", count:" + file_list.Count);
            // bad download, delete cache filelist
            SetFileListDirty("share_res");
            yield break;
        }

        // fix for now
        file_list.Remove("share_data/plugins/GameBase.dll.gz");

        // Kept for GetShareDataNames, which reads it once the filelist is in place.
        _share_filelist = file_list;
        FileManager.SetFilelist(file_list, false);
        
        //Font
        var lang_fonts = new List<FileInfo>();//remove by language
        // Matching fonts/ entries are gathered first and then removed, so among fonts only
        // BaseApp.font_name reaches BuildCacheList and the missing-file check.
        foreach (var info in file_list.FindFiles("fonts/"))
        {
            var ff = info;
            if (ff.basename != BaseApp.font_name)
            {
                lang_fonts.Add(ff);
            }
        }
        foreach (var ff in lang_fonts) { file_list.Remove(ff.rel_pathname); }

        //Save 
        CacheManager.BuildCacheList(file_list.rel_pathname_map);

        //Play Backgroud Music
        BaseApp.StartPlayBackSound();
        
        // load font
        if (BaseApp.need_load_font)
        {
            yield return Task.Call(LoadFont());
        }

        // Check out of date Cache Filelist
        BaseMM.big_loading.SetLoadingTitle(LocalLang.GetLang("stat_check_res_update"));
        yield return Task.Call(CheckLostRes(res_ver, res_ver2));

        // A failed or cancelled download stops here, before any shared data is requested.
        if (CheckResHasError)
        {
            yield break;
        }

        // load config & data
        BaseMM.big_loading.SetLoadingTitle(LocalLang.GetLang("stat_load_share_datas"));
        var names = GetShareDataNames();
        //Config
        yield return Task.Call(LoadAndParseDatas(names,
            ParseShareData, ParseShareAsset, "ShareAssets"));

        // Set once downloads finish and their data is queued; parsing of that data is tracked
        // separately through the "ShareAssets" state.
        InitSharedAssetsOK = true;
    }

    /// <summary>
    /// Chooses lang files except any whose path contains local_lang, all share_data/ui/ files, and
    /// three fixed bundles. _share_filelist must already be set by UpdateShareAssets.
    /// </summary>
    private static List<string> GetShareDataNames()
    {
        var list = new List<string>();

        var file_list = _share_filelist;
        foreach (var fi in file_list.FindFiles("share_data/"))
        {
            if (fi.rel_pathname.StartsWith("share_data/lang/"))
            {
                if (fi.rel_pathname.Contains("local_lang")) { continue; }
                list.Add(fi.rel_pathname);
            }   else if (fi.rel_pathname.StartsWith("share_data/ui/"))
            {
                list.Add(fi.rel_pathname);
            }
        }
        list.Add("anim_clip_config.ab");
        //package shaders
        list.Add("packs/shaders.sdr" );

        list.Add("packs/share_texs.ab" );

        return list;
    }

    /// <summary>
    /// Called from the parse thread with the raw downloaded bytes. Content is decompressed to UTF-8
    /// text and routed by path prefix: base_ui ini entries go to the UI language pool, base_lang
    /// text goes to Lang, and anything else is only logged.
    /// </summary>
    private static void ParseShareData(string rel_pathname, byte[] data)
    {
        // 取出解压出来
        string content = ZipUtils.Decompress2(data, Encoding.UTF8);
        if(rel_pathname.StartsWith("share_data/lang/base_ui"))
        {
            Dictionary<string, string> lang_ui = TextParser.ParseIni(content);
            mygui2.UIResPool.AddLang(lang_ui);
        }
        else if (rel_pathname.StartsWith("share_data/lang/base_lang"))
        {
            Lang.LoadString(content);
        }
        else
        {
            Log.LogError("ParseShareData, unknown:{0}", rel_pathname);
        }
    }

    /// <summary>
    /// Dispatches a downloaded bundle by base name to its loader; bundles with other names, such as
    /// the share_data/ui/ entries, get no handling here.
    /// </summary>
    private static void ParseShareAsset(DownloadItem item)
    {
        string base_name = item.BaseName;
        if (base_name == "anim_clip_config")
        {
            // The anim clip config bundle's main object is read as a TextAsset holding ini text.
            string content = (item.MainObj as TextAsset).text;
            var kv_dict = TextParser.ParseIni(content);
            AnimClipConfig.ParseAnimTimeInfo(kv_dict);
        }else if(base_name == "shaders")
        {
            resource.ShaderManager.AddShaders(item);
        }
        else if(base_name == "share_texs")
        {
            resource.BundleManager.AddShareTexs(item);
        }
    }
    
    /// <summary>
    /// Lazy call for load font
    /// </summary>
    /// <returns></returns>
    private static IEnumerator LoadFont()
    {
        // The font bundle is named after BaseApp.font_name, the only font kept in the share
        // filelist.
        string font_url = BaseApp.font_name+".ab";
        Log.LogGameState("Load font, name:{0}", font_url);

        DownloadItem www = DownloadManager.GetDownload(font_url, false);
        while (true)
        {
            if (www.IsDone) { break; }
            yield return null;
        }

        // A missing or non-Font main object only logs an error; startup continues without calling
        // InitFont.
        var font = www.MainObj as Font;
        if (font == null)
            Log.LogError("Cant load font!");
        else
        {
            BaseApp.InitFont(font, true);
            
            // Keeps the font's DownloadItem referenced in a static field once the font is
            // initialised.
            _font_www = www;
        }

        yield break;
    }

    static DownloadItem _font_www = null;
    #endregion

    #region -- Load Private Assets --

    /// <summary>
    /// is wild's private assets init ok.
    /// </summary>
    public static bool InitPrivateAssetsOK { get; private set; }

    /// <summary>
    /// is need restart
    /// </summary>
    public static bool IsNeedRestart { get; private set; }

    /// <summary>
    /// Loads one private directory's filelist, registers it, clears expired cache entries and
    /// downloads missing files. A different directory from an earlier call, or a changed filelist
    /// version after a successful load, sets IsNeedRestart instead of reloading. Asking for the
    /// share directory counts as success at once.
    /// </summary>
    internal static IEnumerator UpdatePrivateAssets(string dir_name, string res_ver)
    {
        InitPrivateAssetsOK = false;
        IsNeedRestart = false;

        uint res_ver2 = FileListUtils.ParseVer(res_ver);

        int want_pv = BaseApp.PreviewVersion;

        BaseMM.big_loading.SetLoadingTitle(Lang.GetString("loading_get_private_filelist"));
        Log.LogInfo("UpdatePrivateAssets, dir_name:{0}, res_ver:{1}=>{2}, pv:{3}", dir_name, res_ver, res_ver2, want_pv);

        // check private dir
        if (private_dir != null)
        {
            if (private_dir != dir_name)
            {
                // restart
                Log.LogError("dir changed! need restart");
                IsNeedRestart = true;
                yield break;
            }
        }
        if (dir_name == share_dir)
        {
            Log.LogInfo("is same dir, pass");
            InitPrivateAssetsOK = true;
            yield break;
        }

        // load private filelist
        // {res_server}/devel_2010/private/_game2/filelist.txt
        RemoteIniFile remote_vi = remote_version_info2 = new RemoteIniFile();
        var game_loader_model = MM.game_loader.model;
        var platform_config = game_loader_model.platform.config;
        remote_vi.Load(dir_name, platform_config);

        string filelist_version_num = remote_vi.GetFlistVer();
        // Example: the first successful load stores version "7". A later call that sees "7"
        // succeeds at once, while "8" asks for a restart.
        if (_private_filelist_version_num != null)
        {
            if (_private_filelist_version_num != filelist_version_num)
            {
                IsNeedRestart = true;
                yield break;
            }
            InitPrivateAssetsOK = true;
            yield break;
        }

        // Set before loading, so even a failed load pins this directory for later calls.
        private_dir = dir_name;
        yield return Task.Call(LoadFileList(remote_vi, dir_name, false));
        if (_loaded_filelist != null)
        {
            // parse
            FileList file_list = new FileList();
            var remote_url = Config.PrivateAssetbundlesUrl(private_dir);
            yield return Task.Call(file_list.Parse(remote_url, _loaded_filelist, null));
            Log.LogGameState("ParseFileList, private_dir:{0}, has_eror:{1}, count:{2}", private_dir, file_list.HasError, file_list.Count);
            if (file_list.HasError || file_list.Count == 0)
            {
                BaseMM.big_loading.SetErrorTitle("parse filelist failed! has_error:" + file_list.HasError + ", count:" + file_list.Count);
                SetFileListDirty(dir_name);
                yield break;
            }

            //set pv
            int pv = BaseApp.PreviewVersion;
            // Every private entry is stamped with the current preview version before being
            // registered.
            file_list.SetAllPv(pv);
            
            FileManager.SetFilelist(file_list, true);
            CacheManager.BuildCacheList(file_list.rel_pathname_map);

            // clean un-load path cache
            CacheManager.RemoveExpiredAssets();

            // check update resource
            BaseMM.big_loading.SetLoadingTitle(Lang.GetString("loading_check_update"));
            yield return Task.Call(CheckLostRes(res_ver, res_ver2));

            if (CheckResHasError)
            {
                yield break;
            }

            InitPrivateAssetsOK = true;
            // Recorded only after every check passes, so a failed run leaves it null and the next
            // call tries a full load again.
            _private_filelist_version_num = filelist_version_num;
        }
    }
    #endregion
    
    /// <summary>
    /// Stops any running preload before starting a new one, so at most one create-role preload task
    /// exists at a time.
    /// </summary>
    public static void PreloadCreateRoleRes(float wait_sec)
    {
        StopLoadCreateRoleRes();
        _preload_create_res = new Task(true);
        _preload_create_res.Start(_PreloadCreateRoleScene(wait_sec));
    }

    public static void StopLoadCreateRoleRes()
    {
        if (_preload_create_res != null)
        {
            _preload_create_res.Stop();
            _preload_create_res = null;
        }
    }
    static Task _preload_create_res = null;

    static IEnumerator _PreloadCreateRoleScene(float wait_sec)
    {
        // Converts wait_sec into the integer wait this coroutine yields: seconds times 1000.
        yield return (int)(wait_sec * 1000);

        string area_id = BuilderConfig.area_id;
        // area_id "cn2" selects one scene name; every other area uses the other.
        var path = area_id == "cn2" ? "1101_xinshoucun" : "101_xinshoucun";

        var scene = resource.BundleManager.GetSceneBundle_Empty(path);
        // Polls until the scene bundle finishes or is no longer alive, whichever comes first.
        while (scene.Alive && (!scene.IsDone))
            yield return 100;
    }


    /// <summary>
    /// True only for ".ab" files whose basename starts with "ui_": "ui_main" with ".ab" is true,
    /// while "ui_main" with ".sdr" is false.
    /// </summary>
    public static bool pv_NeedLoad(FileInfo info)
    {
        if (info.basename.StartsWith("ui_") && info.ext == ".ab")
            return true;
        return false;
    }

    /// <summary>
    /// pv_UpdateRes sets this and waits until it is false again; _CheckBackDownload stops as soon
    /// as it sees it true.
    /// </summary>
    public static bool is_pv_updateres = false;
    public static System.Action<int, bool> event_pv_updateres;

    /// <summary>
    /// Written by _CheckBackDownload while a Wi-Fi download runs and reset to 0 each time that
    /// coroutine starts.
    /// </summary>
    public static float CurrentRate = 0f;

    static PVLoadPanel _pv_load_panel = null;
    /// <summary>
    /// With use_new_panel, the update is handed to event_pv_updateres and the coroutine waits on
    /// is_pv_updateres; with no subscriber it returns at once. Otherwise one PVLoadPanel is reused,
    /// and when it is already showing, its want_pv and cancelable stay unchanged while the
    /// coroutine still waits for it to close.
    /// </summary>
    public static IEnumerator pv_UpdateRes(int pv, bool cancelable)
    {
        if (use_new_panel)
        {
            if (event_pv_updateres != null )
            {
                is_pv_updateres = true;
                event_pv_updateres(pv, cancelable);

                while(is_pv_updateres)
                {
                    yield return 100;
                }

            }
            yield break;
        }
        else
        {
            var panel = _pv_load_panel;
            if (panel == null) panel = _pv_load_panel = new PVLoadPanel();
            if (!panel.IsShow)
            {
                panel.want_pv = pv;
                panel.cancelable = cancelable;
                panel.Show();
            }
            while (panel.IsShow)
            {
                yield return 100;
            }
        }
    }

    /// <summary>
    /// 当游戏没有任何按键动作的时候就在后台下载高清资源
    /// </summary>
    /// <returns></returns>
    public static IEnumerator _CheckBackDownload(int want_pv)
    {
        // Polls once per wait unit of 1000. On Wi-Fi it starts a single CacheLoader for files
        // missing at the server's resource version and then updates CurrentRate. On any other
        // network it skips the loader so a later return to Wi-Fi starts afresh. The loop ends when
        // the loader finishes or pv_UpdateRes begins.
        CacheLoader loader2 = null;
        System.Action skip_func = () =>
        {
            if (loader2 != null)
            {
                loader2.Skip();
                loader2 = null;
            }
        };
        CurrentRate = 0.0f;
        // When the task ends, skip_func stops any loader still running so it does not go on after
        // this coroutine is gone.
        Task.SetLeave(skip_func);

        bool has_download = false;

        while (true)
        {
            if (loader2 != null && loader2.IsDone)
            {
                //Download Complete
                Log.LogError("后台资源下载完成");
                break;
            }

            if (is_pv_updateres)
            {
                break;
            }
            //Check Net State,Never Update Res On Mobile Net
            NetType net_type = App.sdk.GetNetType();
            if (net_type == NetType.wifi)
            {
                if (!has_download)
                {
                    // download -->
                    string server_ver = BaseMM.base_loader.model.server_proxy.res_ver;
                    uint svr_ver = FileListUtils.ParseVer(server_ver);
                    List<FileInfo> infos = CacheManager.GetLostedFiles(svr_ver, want_pv, false);
                    if (loader2 == null) loader2 = new CacheLoader();
                    // BatchCount is set to 1 for this background loader.
                    loader2.BatchCount = 1;
                    loader2.Init(infos);
                    Task.Run(loader2.Load2Cache());
                    has_download = true;
                }
                else
                {
                    //calc rate-of-downloading
                    if (loader2 != null)
                    {
                        // Loaded and total bytes are turned into megabytes before
                        // MathUtils.GetRate computes the rate.
                        float loaded = loader2.GetLoaded() / 1024f / 1024f;
                        float all = loader2.GetTotal() / 1024f / 1024f;
                        float rate = MathUtils.GetRate(loaded, all);
                        CurrentRate = rate;
                        Log.LogGameState("download rate is {0}", CurrentRate);
                    }
                }
            }
            else
            {
                if (has_download)
                {
                    if (loader2 != null)
                    {
                        loader2.Skip();
                        loader2 = null;
                    }
                    // Clearing has_download makes the next Wi-Fi pass rebuild the missing-file
                    // list and start a new loader.
                    has_download = false;
                }
            }
            yield return 1000;
        }
    }
}
