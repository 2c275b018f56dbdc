using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace resource
{
    public class FileList
    {
        /// <summary>
        /// 文件名, 基于 BuilderConfig.lang_id 和 tex_quality(中英版贴图分辨率不一样)
        /// </summary>
        public static string Filename = null;

        /// <summary>
        /// 根据项目资源格式直接引用 xx.$fmt 其实是引用 xx.fx
        /// </summary>
        public static StringDictionary Formats = null;

        /// <summary>
        /// 设置文件名
        /// </summary>
        /// <param name="tex_quality"> 1: 高清  2: 非高清 </param>
        public static void SetQuality(int tex_quality)
        {
            // Only SetQuality stores the name in Filename; GetFilename just computes it.
            Filename = GetFilename(tex_quality);
            Log.LogInfo("FileList.SetQuality, lang_id:{0}, tex_quality:{1}, fname:{2}", BuilderConfig.lang_id, tex_quality, Filename);
        }

        public static string GetFilename(int tex_quality)
        {
            // With lang_id "cn" and quality 1 the result is "filelist.txt". With lang_id "en" and
            // quality 2 it is "filelist--len-q2.txt".
            string name_format = GetNameFormat(BuilderConfig.lang_id, tex_quality);
            string fname = "filelist" + name_format + ".txt";
            return fname;
        }


        /// <summary>
        /// 获得当前文件版本对应的文件列表的名字格式
        /// </summary>
        /// <returns>filelist + name_format + ".txt"</returns>
        static string GetNameFormat(string lang_id, int tex_quality)
        {
            // Any tex_quality other than 1 counts as non-HD. The "cn" non-HD suffix is "--q2",
            // while other languages append "-q2" after the language part.
            if (lang_id == "cn")
                if (tex_quality == 1)
                    return "";
                else
                    return "--q2";
            else
                if (tex_quality == 1)
                    return "--l" + lang_id;
                else
                    return "--l" + lang_id + "-q2";
        }

        /// <summary>
        /// Reset to false at the start of each Parse and set true only when ParseFilelist returns
        /// null.
        /// </summary>
        public bool HasError { get; private set; }

        /// <summary>
        /// Primary index keyed by each entry's relative path. Count, FindFiles, GetAllFiles and
        /// Dump read only this map. A repeated key in a later Parse overwrites the earlier entry
        /// without being reported as a duplicate.
        /// </summary>
        public Dictionary<string, FileInfo> rel_pathname_map = new Dictionary<string, FileInfo>();
        /// <summary>
        /// Holds only entries whose fmts is non-null and that pass the Formats check in Parse.
        /// </summary>
        Dictionary<string, FileInfo> uni_pathname_map = new Dictionary<string, FileInfo>();
        /// <summary>
        /// Bundle lookup by base name without extension, filled only for .ab and .gz entries.
        /// </summary>
        Dictionary<string, FileInfo> short_name_map = new Dictionary<string, FileInfo>();
        /// <summary>
        /// Keyed by basename + ext, with no directory, so files with the same name in different
        /// folders collide here.
        /// </summary>
        Dictionary<string, FileInfo> fname_map = new Dictionary<string, FileInfo>();


        /// <summary>
        /// 内部是否存在 Key 重复的问题
        /// </summary>
        bool _has_same_key = false;


        /// <summary>
        /// 解析 text 中的文件列表
        /// </summary>
        /// <param name="base_path">文件列表所在的目录</param>
        /// <param name="skip_prefix">要略过的文件前缀</param>
        public IEnumerator Parse(string base_path, string text, string skip_prefix)
        {
            HasError = false;
            // A null result means the text could not be parsed. The maps keep whatever they held
            // before.
            Dictionary<string, FileInfo> tmp_rel_pathname_map = FileListUtils.ParseFilelist(base_path, text, skip_prefix);
            if (tmp_rel_pathname_map == null)
            {
                HasError = true;
                yield break;
            }

            // The report header is always built, but the report is logged only if AddToMap found a
            // duplicate key.
            _has_same_key = false;
            var sb = new StringBuilder();
            sb.AppendFormat("检测到资源重复:\n");

            int c = 0;
            // 轮流添加, 在此期间一定要限制, 否则游戏自动启动时会卡住
            foreach (var info in tmp_rel_pathname_map.Values)
            {
                // ~ 自身
                string fpath = info.rel_pathname;
                // This is written before the Formats filter, so an entry rejected below can still
                // be found by its relative path.
                this.rel_pathname_map[fpath] = info;

                // ~ .format
                string fmts = info.fmts;
                if (fmts != null)
                {
                    if (Formats != null)
                    {
                        bool is_valid = true;
                        // For every Formats key found as a substring of fmts, the mapped value
                        // must also appear in fmts. For example, with Formats {"a" -> "b"}, fmts
                        // "a,b" passes and fmts "a" is rejected.
                        foreach (var x in Formats.Keys)
                        {
                            string key = (string)x;
                            if (fmts.Contains(key))
                            {
                                string val = Formats[key];
                                if (!fmts.Contains(val))
                                {
                                    is_valid = false;
                                    break;
                                }
                            }
                        }

                        // Skipping here also leaves the entry out of fname_map and short_name_map,
                        // and it does not advance the batch counter.
                        if (!is_valid) continue;
                    }

                    // material/ab/mat/pss.mat 到 material/pss.mat
                    string dir = fpath.Substring(0, fpath.LastIndexOf('/') + 1);
                    // Keeps the directory up to and including the last '/' and swaps the file name
                    // for basename + ext. When the path has no '/', LastIndexOf returns -1, so dir
                    // is empty.
                    string nice_fpath = dir + info.basename + info.ext;
                    AddToMap(uni_pathname_map, nice_fpath, info, sb);
                }

                // ~ 单独名字
                {
                    // Every entry that gets past the Formats filter lands here, whatever its
                    // extension.
                    string key = info.basename + info.ext;
                    AddToMap(fname_map, key, info, sb);
                }

                // ~ .ab .gz
                if (info.ext == ".ab" || info.ext == ".gz")
                {
                    // AB 是根据名字加载的, 保存名字和全路径的对应关系
                    string key = info.basename;
                    // Only .ab and .gz entries reach this map. A.ab and A.gz both map to key "A",
                    // and the second one is reported as a duplicate.
                    AddToMap(short_name_map, key, info, sb);
                }

                // 时间限制
                if (++c > 100)
                {
                    // Counting restarts after the 101st entry, and the frame-time check runs only
                    // then. Yielding null hands control back so a coroutine runner can continue on
                    // a later frame.
                    c = 0;
                    if (FrameTime.IsFrameTimeout)
                        yield return null;
                }
            }

            if (this._has_same_key)
            {
                // Duplicates are only logged and do not set HasError, so Parse still counts as
                // successful.
                Log.LogError(sb.ToString());
            }
        }

        private bool AddToMap(Dictionary<string, FileInfo> map, string key, FileInfo info, StringBuilder sb)
        {
            FileInfo old;
            // The first entry stored under a key wins. A later one is recorded in the report and
            // dropped. Callers ignore the return value.
            if (map.TryGetValue(key, out old))
            {
                _has_same_key = true;

                sb.AppendFormat("  key:{0}, 位置1: {1}, 位置2: {2}\n", key, old.rel_pathname, info.rel_pathname);
                return false;
            }
            else
            {
                map.Add(key, info);
                return true;
            }
        }

        /// <summary>
        /// (仅仅用在 Editor)
        /// 因为需求需要在两个文件之间切换 res all all -nl, 因此旧的文件列表仍然保留, 增加新的列表
        /// </summary>
        public void Merge(FileList other)
        {
            // Unlike AddToMap, Merge overwrites existing keys with the other list's entries, so
            // the newest list wins and no duplicate is reported.
            foreach (var x in other.rel_pathname_map)
            {
                rel_pathname_map[x.Key] = x.Value;
            }

            foreach (var x in other.uni_pathname_map)
            {
                uni_pathname_map[x.Key] = x.Value;
            }

            foreach (var x in other.short_name_map)
            {
                short_name_map[x.Key] = x.Value;
            }

            foreach (var x in other.fname_map)
            {
                fname_map[x.Key] = x.Value;
            }
        }

        /// <summary>
        /// (仅用在 Editor)
        /// </summary>
        public void SetAllPv(int pv)
        {
            // Changes the FileInfo objects reachable through rel_pathname_map. The other maps
            // share those same objects for entries added by Parse.
            foreach (var x in this.rel_pathname_map.Values)
            {
                x.pv = pv;
            }
        }

        /// <summary>
        /// (仅用在 Editor)
        /// </summary>
        /// <param name="rel_pathname"></param>
        public void Remove(string rel_pathname)
        {
            // Only the primary map loses the entry. GetFileInfo can still find it through the
            // format-path, short-name or file-name maps.
            rel_pathname_map.Remove(rel_pathname);
        }


        /// <summary>
        /// 导出所有的 key
        /// </summary>
        public string Dump()
        {
            // uni_pathname_map is not included in this output.
            var sb = new StringBuilder();

            sb.AppendFormat("FileList.Dump\n");

            sb.AppendFormat("  rel_pathname_map\n");
            foreach (var x in rel_pathname_map)
            {
                sb.AppendLine(string.Format("    {0} -> {1}", x.Key, x.Value.rel_pathname));
            }

            sb.AppendFormat("  fname_map\n");
            foreach (var x in fname_map)
            {
                sb.AppendLine(string.Format("    {0} -> {1}", x.Key, x.Value.rel_pathname));
            }

            sb.AppendFormat("  short_name_map\n");
            foreach (var x in short_name_map)
            {
                sb.AppendLine(string.Format("    {0} -> {1}", x.Key, x.Value.rel_pathname));
            }

            return sb.ToString();
        }


        public FileInfo GetFileInfo(string name)
        {
            FileInfo info = null;
            // Lookup order is relative path, then format-resolved path, then short bundle name,
            // then bare file name. The first map that holds the key decides the result.
            if (rel_pathname_map.TryGetValue(name, out info))
                return info;
            if (uni_pathname_map.TryGetValue(name, out info))
                return info;
            if (short_name_map.TryGetValue(name, out info))
                return info;
            if (fname_map.TryGetValue(name, out info))
                return info;

            return null;
        }

        /// <summary>
        /// 找到指定前缀的资源
        /// </summary>
        public IEnumerable<FileInfo> FindFiles(string prefix)
        {
            // Results come in dictionary order and are not sorted. An empty prefix yields every
            // entry.
            foreach (var x in rel_pathname_map)
            {
                if (x.Key.StartsWith(prefix))
                    yield return x.Value;
            }
        }

        /// <summary>
        /// 枚举所有的 info
        /// </summary>
        public IEnumerable<FileInfo> GetAllFiles()
        {
            foreach (var x in rel_pathname_map)
            {
                yield return x.Value;
            }
        }

        /// <summary>
        /// 包含的文件数量
        /// </summary>
        public int Count { get { return rel_pathname_map.Count; } }
    }


    public static class FileManager
    {
        public const string BUNDLE_POSTFIX = ".ab";   // assetbundle 的后缀 (IsAssetBundle)

        public static void SetFilelist(FileList fl, bool append)
        {
            // Merging happens only when a list already exists. Otherwise, even with append set,
            // the given list replaces the stored one.
            if (append && _filelist != null)
            {
                _filelist.Merge(fl);
            }
            else
            {
                _filelist = fl;
            }
        }

        public static FileInfo FindFileInfo(string name)
        {
            // Returns null for an unknown name.
            return _filelist.GetFileInfo(name);
        }

        public static FileList GetFileList() { return _filelist; }

        // 是否存在资源信息
        public static bool HasFileInfo(string name)
        {
            return (_filelist.GetFileInfo(name) != null);
        }

        // URL 可能建议源信息
        // 如果 is_fastest == true, 那么可能是 Load 方式
        public static LoadingConfig GetLoadConfig(FileInfo info, bool is_fastest)
        {
            string rel_pathname = info.rel_pathname;
            // A cached URL takes priority. The download URL is used only when the cache has
            // nothing for this path.
            string url = CacheManager.GetCachedUrl(info.rel_pathname);
            if (url == null)
            {
                url = info.GetDownloadUrl();
            }

            // 是不是AB
            bool is_ab;
            bool is_compress;
            // IsAssetBundle as written sets only is_ab, so is_compress always comes back false.
            IsAssetBundle(info.rel_pathname, out is_ab, out is_compress);

            // 是不是支持直接读取
            bool support_file_sync = IsSupportLoadFileSync(url);

            // 是不是要用同步
            bool is_load = support_file_sync && (is_fastest == true) && IsLoadFileSync(rel_pathname);

            // 是不是远程
            bool is_remote = url.StartsWith("http");

            var ret = new LoadingConfig
            {
                is_ab = is_ab,
                is_compress = is_compress,
                is_remote = is_remote,
                url = url,
                support_file_sync = support_file_sync,
                load_file_sync = is_load,
            };

            // Asynchronous bundle loading is requested only for bundles whose caller did not ask
            // for the fastest path.
            if (is_ab)
            {
                if (!is_fastest)
                {
                    ret.load_ab_async = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 是不是 assetbundle
        /// </summary>
        public static void IsAssetBundle(string pathname, out bool is_ab, out bool is_compress)
        {
            // Path.GetExtension keeps the leading dot, and the comparison is case-sensitive, so
            // "x.AB" is not treated as a bundle.
            is_ab = is_compress = false;

            // ~ .ab
            string ext = System.IO.Path.GetExtension(pathname);
            if (ext == ".ab")
            {
                is_ab = true;
            }

            // ~ 特殊后缀, 视为 AB
            else if (ext == ".sdr")
            {
                is_ab = true;
            }
            else if (ext == ".ani")
            {
                is_ab = true;
            }
            else if (ext == ".mesh")
            {
                is_ab = true;
            }
            else if (ext == ".mat")
            {
                is_ab = true;
            }
            else if (ext == ".tex")
            {
                is_ab = true;
            }
            else if (ext == ".lm")
            {
                is_ab = true;
            }
        }

        /// <summary>
        /// 如何使用自己的 DLL 读取文件 -- App/AndroidSDK.sync_jar_file_sync = $IsLoadFileSync
        /// </summary>
        public static bool UseJarSync = true;

        // 同步文件
        public static bool IsLoadAllFileSync = true;
        /// <summary>
        /// The animation and image flags are consulted only when IsLoadAllFileSync is false.
        /// </summary>
        public static bool IsLoadAllAnimSync = false;
        public static bool IsLoadAllImageSync = false;
        

        public static bool DumpUnDone = false;

        /// <summary>
        /// 是否支持文件直接读取
        /// 必须是 StreamingAsset 目录下的资源才支持
        /// </summary>
        public static bool IsSupportLoadFileSync(string url)
        {
            // file:///E:/Assetbundles/iOS/pc/filelist.txt
            // jar:file:///android_asset/lua/design_config.lua
            bool ret = url.StartsWith("file:///") || 
                (UseJarSync && url.StartsWith("jar:file:///"));
            // An http URL, or a jar URL while UseJarSync is false, returns false.
            return ret;
            
        }
        /// <summary>
        /// 检查 rel_pathname 同步加载的资源
        /// </summary>
        public static bool IsLoadFileSync(string rel_pathname)
        {
            // IsLoadAllFileSync defaults to true, so by default every path is loaded synchronously
            // and the rules below are skipped.
            if (IsLoadAllFileSync)
                return true;

            // ~ 动画

            if (rel_pathname.StartsWith("animat/"))
            {
                // Under animat/, only .ani files load synchronously, and only with
                // IsLoadAllAnimSync on.
                if (IsLoadAllAnimSync)
                {
                    if (rel_pathname.EndsWith(".ani"))
                    {
                        return true;
                    }
                }

                return false;
            }

            // ~ icon
            else if (rel_pathname.StartsWith("icons/"))
            {
                // 大图
                if (IsLoadAllImageSync)
                {
                    return true;
                }

                // ~ 所有和背景相关的
                if (rel_pathname.StartsWith("icons/bg_loading"))
                {
                    // Under icons/, a path starting with bg_loading loads synchronously even when
                    // IsLoadAllImageSync is off.
                    return true;
                }
                

                return false;
            }



            // ~ 其他文件, 不同步加载
            return false;
        }

        /// <summary>
        /// 编辑器重构时想在游戏外部加载 res/ ab/ 下面的文件, 就不能使用 www 来加载 game 下面
        /// 的资源, 因为  file:///res/ui.x 会被自动切换为 HTML_Temp/...._unpack.../ui.x
        /// </summary>
        public static bool IsValidUrl(string url)
        {
            // Accepts any scheme prefix, including plain "file:" and "jar:" forms that
            // ReadAllBytes does not handle.
            return  url.StartsWith("http") ||
                    url.StartsWith("file:") ||
                    url.StartsWith("jar:");
        }

        /// <summary>
        /// 尝试同步装包, 然后读取和报错
        /// 
        /// 在 Android 中, jar:file:///android_asset/path
        ///      在 App.java 中, 要对应写入 local_assets/assets/path 文件
        /// </summary>
        public static byte[] ReadAllBytes(string url, string rel_pathname, bool raise_error)
        {
            // ~ 使用 file 方式
            string fname = null;
            byte[] buffer = null;
            if (url.StartsWith("file:///"))
            {
                fname = url.Substring(8);
                if (System.IO.File.Exists(fname))
                {
                    buffer = System.IO.File.ReadAllBytes(fname);
                }
            }

            // ~ 使用 jar 方式
            else if (url.StartsWith("jar:file:///"))
            {
                // jar:file:///android_asset/lua/misc/Common.lua
                fname = "local_assets/" + rel_pathname;
                // The path comes from rel_pathname rather than from the URL. For example,
                // "lua/misc/Common.lua" becomes "local_assets/lua/misc/Common.lua".
                buffer = App.sdk.getBytes(fname);
            }


            // Any other URL scheme also reaches this point with a null buffer. It is logged only
            // when raise_error is set, and null is returned either way.
            if (raise_error && buffer == null)
            {
                Log.LogError("ReadAllBytes 失败, 未知的 url:{0}, fname:{1}", url, fname);
            }

            return buffer;
        }

        /// <summary>
        /// 不会去解析 N+1,... 那样的格式
        /// </summary>
        public static bool IsFileExist(string url, string rel_pathname)
        {
            string fname;

            // ~ 使用 file 方式
            if (url.StartsWith("file:///"))
            {
                fname = url.Substring(8);
                return System.IO.File.Exists(fname);
            }

            // ~ 使用 jar 方式
            else if (url.StartsWith("jar:file:///"))
            {
                // jar:file:///android_asset/lua/misc/Common.lua
                fname = "local_assets/" + rel_pathname;
                // Uses the same local_assets/ prefix as ReadAllBytes and asks the SDK whether that
                // asset exists.
                return App.sdk.CallSDKFuncBool("IsAssertExit", fname);
            }

            else
                return false;
        }


        /// <summary>
        /// The single shared list. It stays null until SetFilelist is called.
        /// </summary>
        static FileList _filelist = null;
    }

    /// <summary>
    /// Pairs a name with a System.Type and is carried in LoadingConfig.preload.
    /// </summary>
    public class PreloadInfo
    {
        public string name;
        public System.Type type;
    }

    /// <summary>
    /// GetLoadConfig fills every field except preload.
    /// </summary>
    public class LoadingConfig
    {
        /// <summary>
        /// 是 AssetBundle 类型
        /// </summary>
        public bool is_ab;

        /// <summary>
        /// 是经过压缩的AssetBundle
        /// </summary>
        public bool is_compress;

        /// <summary>
        /// 是不是远程的
        /// </summary>
        public bool is_remote;

        /// <summary>
        /// 建议的加载 URL
        /// </summary>
        public string url;

        /// <summary>
        /// 是否支持同步装载
        /// </summary>
        public bool support_file_sync;

        /// <summary>
        /// 是否同步装载
        /// </summary>
        public bool load_file_sync;

        /// <summary>
        /// 是否异步装载AB
        /// </summary>
        public bool load_ab_async;

        public PreloadInfo preload;
    }
}
