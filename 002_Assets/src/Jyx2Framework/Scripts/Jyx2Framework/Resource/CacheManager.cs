/*
 * Tracks which files named in a remote file list already have a usable copy in a local cache
 * directory and which must still be fetched. InitCache reads filelist.txt from that directory.
 * BuildCacheList then sorts each remote entry into a cached map or a lost map, using that list and
 * an optional extra list. Fetched bytes pass through UpdateToCache, which writes them under the
 * cache directory, moves the entry from lost to cached and appends a line to filelist.txt, while
 * ReportCacheError moves a cached entry back to lost. All state is static and shared, so InitCache
 * must run before any method that reads the maps, and RemoveExpiredAssets depends on the valid
 * flags that BuildCacheList sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace resource
{
    /// <summary>
    /// 缓存管理
    /// </summary>
    public static class CacheManager
    {
        /// <summary>
        /// Filled lazily by GetAssetPath and reset to null by ClearCache; most methods read this
        /// field directly, so GetAssetPath or InitCache must have run first.
        /// </summary>
        private static string _asset_path;
        public static string GetAssetPath()
        {
            if (_asset_path == null)
                _asset_path = App.GetAssetPath();
            return _asset_path;
        }

        /// <summary>
        /// 路径 => filelist数据
        /// </summary>
        private static Dictionary<string, FileInfo> _cached_map;
        /// <summary>
        /// Remote entries with no version-matching local copy, keyed by relative path; filled by
        /// BuildCacheList and drained by MarkAsCached and UpdateToCache.
        /// </summary>
        private static Dictionary<string, FileInfo> _losted_map;
        /// <summary>
        /// Parsed contents of filelist.txt, keyed by relative path; RemoveExpiredAssets rewrites
        /// the file from this map.
        /// </summary>
        private static Dictionary<string, FileInfo> _local_filelist;
        /// <summary>
        /// Second source of usable copies, consulted only when the local list has no match;
        /// InitCache sets it to null, so SetExtraFilelist must come after InitCache and before
        /// BuildCacheList to have any effect.
        /// </summary>
        private static Dictionary<string, FileInfo> _extra_filelist;

        /// <summary>
        /// Cleared at the start of each UpdateToCache call, so it only describes the most recent
        /// failed call.
        /// </summary>
        public static string UpdateToCache_Error = null;
        /// <summary>
        /// Not cleared in this class, so it keeps the last IOException message until another one
        /// replaces it.
        /// </summary>
        public static string IOExceptionError = null;

        /// <summary>
        /// 清除所有已缓存文件
        /// </summary>
        public static void ClearCache()
        {
            Log.LogGameState("CacheManager.ClearCache");
            string asset_path = GetAssetPath();
            if (Directory.Exists(asset_path))
            {
                // The recursive delete also removes filelist.txt, so the next InitCache starts
                // with an empty local list.
                Directory.Delete(asset_path, true);
            }
            // Resetting the field makes GetAssetPath fetch the path again.
            _asset_path = null;
            GetAssetPath();

            // With the maps set to null, InitCache must run again before any lookup.
            _cached_map = null;
            _losted_map = null;
            _local_filelist = null;
            _extra_filelist = null;
        }

        /// <summary>
        /// 初始化缓存目录
        /// </summary>
        public static void InitCache()
        {
            GetAssetPath();

            _cached_map = new Dictionary<string, FileInfo>();
            _losted_map = new Dictionary<string, FileInfo>();
            _local_filelist = new Dictionary<string, FileInfo>();

            string fname = GetLocalFilelistName();
            if (File.Exists(fname))
            {
                string basepath = "file:///" + _asset_path;
                string text = File.ReadAllText(fname);
                try
                {
                    // A null parse result is turned into an exception, so both failure modes go
                    // through the same catch.
                    _local_filelist = FileListUtils.ParseFilelist(basepath, text, null) ?? throw new Exception("parse line failed"); // 父目录应该是不会错的
                }
                catch (Exception e)
                {
                    Log.LogError("InitCache, 本地 filelist 错误, fname:{0}, err:{1}", fname, e.Message);
                    // A bad list is emptied and deleted, so every remote file becomes lost and is
                    // fetched again.
                    _local_filelist.Clear();
                    File.Delete(fname);
                }
            }

            _extra_filelist = null;

            Log.LogGameState("CacheManager.InitCache, local_files:{0}", _local_filelist.Count);
        }

        public static void SetExtraFilelist(Dictionary<string, FileInfo> filelist) {
            _extra_filelist = filelist;
        }

        /// <summary>
        /// 移除过时的缓存
        /// </summary>
        public static void RemoveExpiredAssets()
        {
            // Keys are collected first, because removing entries from a dictionary while
            // enumerating it throws.
            List<string> remove_keys = new List<string>();
            foreach (var item in _local_filelist)
            {
                // Only entries that BuildCacheList marked valid (a version match with the remote
                // list) survive.
                if (!item.Value.valid) // 非新的文件, 需要删除
                {
                    remove_keys.Add(item.Key);
                }
            }
            Log.LogGameState("RemoveExpiredLocalFiles, count:{0}", remove_keys.Count);
            if (remove_keys.Count == 0)
                return;
            foreach (var key in remove_keys)
            {
                _local_filelist.Remove(key);
                string to_delete_name = Path.Combine(_asset_path, key);
                // The entry leaves the list either way, but its file is deleted only if its path
                // resolves inside the cache directory.
                if (IsInAssetPath(to_delete_name))
                    File.Delete(to_delete_name);
            }

            // Unlike UpdateToCache, which appends, this rewrites the whole list from the map.
            string local_filelist = GetLocalFilelistName();
            string text = FileListUtils.SaveLocalFilelist(_local_filelist);
            File.WriteAllText(local_filelist, text);
        }

        /// <summary>
        /// 将远端filelist和本地filelist进行合并
        /// 确定哪些可以使用缓存文件, 缺少哪些文件
        /// </summary>
        /// <param name="remote_filelist"></param>
        public static void BuildCacheList(Dictionary<string, FileInfo> remote_filelist)
        {
            // Example: remote a.ab at v2, local a.ab at v1, extra a.ab at v2. The local entry
            // fails the version check, the extra entry matches, and the extra copy goes into the
            // cached map. If neither matches, the remote entry goes into the lost map.
            foreach (FileInfo file_info in remote_filelist.Values)
            {
                FileInfo info;
                if (_local_filelist.TryGetValue(file_info.rel_pathname, out info)) {
                    if (file_info.IsVersionMatch(info)) {
                        info.valid = true;
                        // The matched local entry is stored, not the remote one.
                        _cached_map[file_info.rel_pathname] = info;
                        continue;
                    }
                }
                if (_extra_filelist != null) {
                    if (_extra_filelist.TryGetValue(file_info.rel_pathname, out info)) {
                        if (file_info.IsVersionMatch(info)) {
                            info.valid = true;
                            _cached_map[file_info.rel_pathname] = info;
                            continue;
                        }
                    }
                }
                // The maps are not cleared here, so a second call keeps entries from the first,
                // and indexer assignment lets a repeated path overwrite rather than throw.
                _losted_map[file_info.rel_pathname] = file_info;
            }
            Log.LogGameState("BuildCacheList, cached:{0}, losted:{1}", _cached_map.Count, _losted_map.Count);
        }

        public static string GetCachedUrl(string rel_pathname)
        {
            FileInfo info;
            // Only cached paths resolve; lost or unknown paths give null.
            if (_cached_map.TryGetValue(rel_pathname, out info)) {
                return info.GetDownloadUrl();
            }
            else {
                if (!UnityEngine.Application.isEditor)
                {
                    Log.LogError("GetCachedUrl failed! rel_pathname:{0}", rel_pathname);
                }
              return null;
            }
        }

        public static void MarkAsCached(FileInfo info) {
            // Nothing changes unless the path is currently lost.
            if (_losted_map.Remove(info.rel_pathname))
            {
                info.valid = true;
                info.lost_type = LostType.None;
                _cached_map[info.rel_pathname] = info;
            }
        }

        /// <summary>
        /// 更新到缓存目录
        /// </summary>
        /// <param name="rel_pathname"></param>
        /// <param name="bytes">已检查过, 这里不再检查</param>
        public static bool UpdateToCache(string rel_pathname, byte[] bytes)
        {
            UpdateToCache_Error = null;
            FileInfo info = null;
            // A path not in the lost map falls through to return true with nothing written, so
            // saving an already-saved file again does nothing.
            if (_losted_map.TryGetValue(rel_pathname, out info)) {
                // An entry whose base path does not start with "http" returns true with no write,
                // and it stays in the lost map.
                if (!info.basepath.StartsWith("http")) return true;

                // File size is the only check made here on the bytes.
                if (bytes.Length != info.size) {
                    UpdateToCache_Error = string.Format("size not match, rel_pathname:{0} remote:{1:N0}, local:{2:N0}",
                        rel_pathname, bytes.Length, info.size);
                    return false;
                }
                Log.LogGameState("UpdateToCache, save: {0}", rel_pathname);

                string fname = Path.Combine(_asset_path, info.rel_pathname);
                // Rejects relative paths such as "../x" that would resolve outside the cache
                // directory.
                if (!IsInAssetPath(fname)) {
                    UpdateToCache_Error = string.Format("invalid rel_pathname:{0}", rel_pathname);
                    return false;
                }
                CheckDirectory(fname);
                try
                {
                    File.WriteAllBytes(fname, bytes);
                }
                catch (Exception e)
                {
                    // An IOException message, for example about too little free space, is also
                    // kept in IOExceptionError.
                    BaseMM.big_loading.SetErrorTitle(e.Message);
                    UpdateToCache_Error = string.Format("WriteAllBytes failed. rel_pathname:{0} msg:{1}", rel_pathname, e.Message);
                    if (e is IOException)
                    {
                        // java.io.IOException: Error retrieving info for data dir: 150.0 MB of available space needed.
                        IOExceptionError = e.Message;
                    }
                    return false;
                }
                // The entry is rebased onto the cache directory so that later URLs point at the
                // saved file.
                info.basepath = "file:///" + _asset_path;
                info.valid = true;
                info.lost_type = LostType.None;
                _losted_map.Remove(rel_pathname);
                _cached_map[rel_pathname] = info;
                _local_filelist[rel_pathname] = info;

                // 不全部写入文件里了
                fname = GetLocalFilelistName();
                // One line is appended per saved file, so the list grows until RemoveExpiredAssets
                // rewrites it.
                string text = FileListUtils.FormatLine(info.rel_pathname, info.version_str, info.size);
                File.AppendAllText(fname, text);
            }
            return true;
        }

        public static void InvalidCache(FileInfo info) {
            string fname = GetLocalFilelistName();
            // Appends a line with version string "0" for this path; the in-memory maps stay
            // unchanged.
            string text = FileListUtils.FormatLine(info.rel_pathname, "0", info.size);
            File.AppendAllText(fname, text);
        }

        public static bool ReportCacheError(FileInfo info)
        {
            // Moves the entry from cached back to lost so it can be fetched again; returns false
            // if it was not cached.
            if (_cached_map.ContainsKey(info.rel_pathname)) {
                _cached_map.Remove(info.rel_pathname);
                _losted_map.Add(info.rel_pathname, info);
                return true;
            }
            return false;
        }

        private static bool IsInAssetPath(string pathname) {
            // A null or empty cache path falls back to the current directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(_asset_path) ? "." : _asset_path);
            // The trailing separator stops "/cache" from matching "/cache2/x". The ordinal
            // comparison is case-sensitive.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(pathname);
            return full.StartsWith(root, StringComparison.Ordinal);
        }

        public static void CheckDirectory(string pathname) {
            // Parent directories are created before WriteAllBytes, which needs them to exist.
            string dir = Path.GetDirectoryName(pathname);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// 返回取得的丢弃文件, 服务器上和劵商配好的对比文件会有出入
        /// 取得丢弃文件, 自行处理, 或者准备切换到备用文件
        /// </summary>
        /// <param name="res_ver">策划配表用的版本，0为取全部</param>
        public static List<FileInfo> GetLostedFiles(uint res_ver, int want_pv, bool set_lost_type)
        {
            // Zero becomes the largest value, so the ResVer check below never fires.
            if (res_ver == 0)
                res_ver = uint.MaxValue; // app要求取所有
            List<FileInfo> list = new List<FileInfo>();
            foreach (FileInfo info in _losted_map.Values)
            {
                LostType type;
                string msg;
                // The preview check runs first, so an entry that fails both checks is labelled
                // PreviewVer.
                if (BaseApp.IsOutOfPreview(want_pv, info.pv)) {
                    type = LostType.PreviewVer;
                    msg = string.Format("预览版号不匹配, 期望:{0}, 资源:{1}", want_pv, info.pv);
                }else if (info.res_ver > res_ver) {
                    type = LostType.ResVer;
                    msg = string.Format("策划版号不匹配, 期望:{0}, 资源:{1}", res_ver, info.res_ver);
                }
                else {
                    type = LostType.NotLoad;
                    msg = "未加载";
                }
                // Labels are written only when asked, but the list is built the same way either
                // way.
                if (set_lost_type) {
                    info.lost_type = type;
                    info.lost_msg = msg;
                }

                // 得下跳应该继续检查预览版或资源版本
                if (type == LostType.NotLoad)
                {
                    // Only NotLoad entries are returned; version mismatches are only labelled.
                    list.Add(info);
                }
            }
            return list;
        }

        public static bool IsCached(string rel_pathname)
        {
            return _cached_map.ContainsKey(rel_pathname);
        }

        public static bool IsLosted(string rel_pathname)
        {
            return _losted_map.ContainsKey(rel_pathname);
        }

        /// <summary>
        /// One line per lost entry, in the dictionary's enumeration order.
        /// </summary>
        public static string DumpLost()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("DumpLost:");
            foreach(var kv in _losted_map)
            {
                sb.AppendLine(kv.Value.ToString());
            }
            return sb.ToString();
        }

        public static int GetLostNum()
        {
            return _losted_map.Count;
        }

        public static int GetCachedNum() {
            return _cached_map.Count;
        }

        public static string GetLocalFilelistName()
        {
            // Path.Combine throws on a null path, so this needs _asset_path to be set first.
            return Path.Combine(_asset_path, "filelist.txt");
        }
    }
    
}
