/*
 * Downloads the files of a lost list into the local cache in batches, run as a coroutine. Init
 * counts the files and sums their sizes. Load2Cache then keeps up to BatchCount WWWLoaderEx
 * downloads running, refills each free slot from the list, writes finished bytes through
 * CacheManager.UpdateToCache and exposes progress through the IProgress members. Entries that are
 * not remote or are no longer lost in CacheManager are marked cached without a download. Errors
 * are kept in LastError and do not stop the batch; the loop ends when no slot has work left or
 * when Skip has been called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


namespace resource
{
    /// <summary>
    /// 负责根据FileInfo构造文件并存放到Cache中
    /// </summary>
    public class CacheLoader : IProgress
    {
        /// <summary>
        /// Number of parallel download slots; it is read once when Load2Cache starts.
        /// </summary>
        public int BatchCount = 10;
        List<FileInfo> _lost_list;
        int _lost_num;
        int _lost_size;

        int _loaded_num;
        int _loaded_size;

        string _last_error;

        bool _is_done;
        bool _skip;

        /// <summary>
        /// 跳过更新, 用于开发模式下的调试, 不用重新构造资源库
        /// </summary>
        public void Skip()
        {
            _skip = true;
        }

        /// <summary>
        /// Bytes of finished files plus bytes already received by in-flight downloads, as last
        /// computed by Load2Cache.
        /// </summary>
        public float GetLoaded()
        {
            return _loaded_size;
        }

        /// <summary>
        /// Total bytes of the list given to Init, including entries that are later skipped as
        /// already cached.
        /// </summary>
        public float GetTotal()
        {
            return _lost_size;
        }
        

        public bool IsDone
        {
            get { return _is_done; }
        }

        /// <summary>
        /// Set by any failed download or cache write and cleared only when Load2Cache restarts, so
        /// one failure keeps HasError true even if later files succeed.
        /// </summary>
        public bool HasError
        {
            get { return !string.IsNullOrEmpty(_last_error); }
        }

        public string LastError
        {
            get { return _last_error; }
        }

        class LoadInfo
        {
            public WWWLoaderEx loader;
            public FileInfo file_info;
        }

        public void Init(List<FileInfo> lost_list)
        {
            _lost_list = lost_list;
            _lost_num = 0;
            _lost_size = 0;
            foreach (FileInfo info in lost_list)
            {
                _lost_num++;
                _lost_size += info.size;
            }
        }

        public IEnumerator Load2Cache()
        {
            Log.LogInfo("Load2Cache, lost_num:{0}, lost_size:{1:N0}", _lost_num, _lost_size);
            _loaded_num = 0;
            _loaded_size = 0;
            _last_error = null;
            // Hands Task.SetLeave the callback that sets IsDone and logs completion.
            Task.SetLeave(() =>
            {
                _is_done = true;
                Log.LogInfo("Load2Cache, done");
            });
            int idx = 0;
            // idx is shared across calls, so each entry is visited once. Entries with a non-http
            // basepath, or already gone from the lost map, are marked cached and skipped. Once
            // CacheManager records an IOException no new download starts, and the loop ends after
            // the in-flight ones finish.
            Func<FileInfo> nextInfo = () =>
            {
                if (CacheManager.IOExceptionError != null) return null;
                while(idx < _lost_num)
                {
                    FileInfo info = _lost_list[idx++];
                    if (info.basepath.StartsWith("http") && CacheManager.IsLosted(info.rel_pathname))
                    {
                        return info;
                    }
                    CacheManager.MarkAsCached(info);
                }
                return null;
            };
            LoadInfo[] _loaders;
            int batch_num;
            int batch_size = 0;
            // Only the first three failures go to the phase report: FAIL_LIMIT-- > 0 is true for
            // 3, 2 and 1, then false. Every download error is still logged.
            int MAX_ERR_NUM = 3;
            batch_num = BatchCount;
            _loaders = new LoadInfo[batch_num];
            float do_log_time = 0;
            float start_time = Time.time;
            string platform_ip = BaseApp.GetPlatform_ResIp();
            int FAIL_LIMIT = MAX_ERR_NUM;
            while(!_skip)
            {
                int byte_processed = 0;
                bool has_work = false;
                int fetch_num = 0;
                // Each pass fills empty slots and then collects finished loaders; a slot freed
                // here is refilled on the next frame's pass.
                for (int i = 0; i < batch_num; i++)
                {
                    LoadInfo info = _loaders[i];
                    if (info == null)
                    {
                        FileInfo fileinfo = nextInfo(); ;
                        if (fileinfo != null)
                        {
                            string url = fileinfo.GetDownloadUrl();
                            info = new LoadInfo();
                            info.loader = new WWWLoaderEx(url, fileinfo.size, platform_ip);
                            info.file_info = fileinfo;
                            _loaders[i] = info;
                        }
                    }
                    if (info == null)
                        continue;

                    WWWLoaderEx loader = info.loader;
                    FileInfo file_info = info.file_info;
                    has_work = true;
                    if (loader.IsDone)
                    {
                        _loaded_num++;
                        // Failed downloads still count toward the loaded number and size, so
                        // progress reaches the total even when errors occur.
                        batch_size += file_info.size;
                        if (loader.HasError)
                        {
                            _last_error = loader.DetailError;
                            if (FAIL_LIMIT-- > 0)
                            {
                                BaseMM.report.ReportPhase(GamePhase.Check_Lost_Res, "error: " + _last_error);
                            }
                            Log.LogError("LoadUpdate error, error:{0}", _last_error);
                        }
                        else
                        {
                            bool ok = CacheManager.UpdateToCache(file_info.rel_pathname, loader.Bytes);
                            if (!ok)
                            {
                                _last_error = "UpdateToCache failed:" + CacheManager.UpdateToCache_Error;
                                if(FAIL_LIMIT-- > 0)
                                {
                                    BaseMM.report.ReportPhase(GamePhase.Check_Lost_Res, "error: " + _last_error);
                                }
                            }
                        }
                        loader.Dispose();
                        _loaders[i] = null;
                    }
                    else
                    {
                        byte_processed += (int)loader.GetLoaded();
                        fetch_num ++;
                    }
                }
                // Example: two finished files of 100 and 200 bytes plus an in-flight loader at 50
                // bytes give 350.
                _loaded_size = batch_size + byte_processed;
                float cur_time = Time.time;
                // do_log_time starts at 0, so the first pass logs; after that it logs at most once
                // every 30 seconds.
                if (cur_time > do_log_time)
                {
                    do_log_time = cur_time + 30;
                    string state = string.Format("time:{0}, num:{1}/{2}, size:{3}/{4}",
                        cur_time - start_time, _loaded_num, _lost_num, _loaded_size, _lost_size);
                    Log.LogInfo("Load2Cache, {0}", state);
                    BaseMM.report.ReportPhase(GamePhase.Check_Lost_Res, "state: " + state);
                }

                // Ends once every slot is empty and nextInfo has nothing left to hand out.
                if (!has_work) {
                    break;
                }
                yield return null;
            }
        }
    }


}
