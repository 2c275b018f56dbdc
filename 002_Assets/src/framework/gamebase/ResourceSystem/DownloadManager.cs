/*
 * Schedules every DownloadItem from a static queue. GetDownload finds an item by relative path in
 * a weak cache, or creates one, and queues it while unfinished. Init starts Loop, which calls
 * Update every frame. Update steps queued items in list order, under separate caps for remote
 * items whose file is still loading and for local work. Finished items leave the queue, and
 * ProcessDone records totals and errors before EndLoading fires the callbacks. Per-frame counters
 * are reset at the start of each Update, so readers see the last frame's figures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace resource {
    public static class DownloadManager
    {

        /// <summary>
        /// Weak values let items no one references be collected; HasDestroy is checked as well
        /// because ClearAll leaves destroyed items in place.
        /// </summary>
        static WeakDictionary<string, DownloadItem> _cache = new WeakDictionary<string, DownloadItem>();
        static List<DownloadItem> _loading_list = new List<DownloadItem>();
        static bool _need_sort = false;
        public static int totalItems = 0;
        public static int totalSize = 0;
        public static int maxLoadingRemote = 10;
        public static int maxLoadingLocal = 30;
        /// <summary>
        /// Counts consecutive frames in which no item was stepped; it returns to 0 on any frame
        /// with work.
        /// </summary>
        public static int idleCount = 0;
        /// <summary>
        /// Counts items created since the last Update; IsTooManyNewItemsThisFrame reports 10 or
        /// more.
        /// </summary>
        public static int newItemsThisFrame = 0;
        /// <summary>
        /// Nothing here resets it, so it stays set after the first failure for GetLoadErrorDetail.
        /// </summary>
        public static bool hasError = false;
        public static string LastErrorUrl = null;
        public static string LastErrorMsg = null;

        public static void Init()
        {
            Task.Run(Loop());
        }

        static int _loading_remote_count = 0;
        static int _loading_local_count = 0;
        static int _loading_wait_count = 0;
        public static int GetLoadingRemoteCount()
        {
            return _loading_remote_count;
        }
        public static int GetLoadingLocalCount()
        {
            return _loading_local_count;
        }
        public static int GetLoadingWaitCount()
        {
            return _loading_wait_count;
        }

        public static bool IsTooManyNewItemsThisFrame
        {
            get
            {
                return (newItemsThisFrame >= 10);
            }
        }

        public static int GetLoading1Count()
        {
            return _loading_remote_count;
        }

        public static int GetLoading2Count()
        {
            return _loading_local_count;
        }

        public static void SetPriorityChanged()
        {
            _need_sort = true;
        }

        /// <summary>
        /// Moving the item to index 0 lets it take a slot first in the next Update; items not in
        /// the queue are ignored.
        /// </summary>
        public static void Speedup(DownloadItem item)
        {
            if (_loading_list.Remove(item))
            {
                _loading_list.Insert(0, item);
            }
        }

        public static string GetLoadErrorDetail()
        {
            return (hasError ? string.Format("Load Error, url:{0}\nmsg:{1}", LastErrorUrl, LastErrorMsg) : "");
        }

        /// <summary>
        /// An unknown name starting with "http" gets a made-up FileInfo flagged dynamic, so its
        /// bytes can become a texture. Any other unknown name returns a new lost item that is never
        /// cached or queued. The http cache lookup by name is tried first and skipped if it finds a
        /// live item.
        /// </summary>
        public static DownloadItem GetDownload(string name, bool is_fastest = false)
        {
            DownloadItem item = null;
            FileInfo info = FileManager.FindFileInfo(name);
            if (info == null)
            {
                if (name.StartsWith("http"))
                {
                    item = _cache.Get(name);
                    if (item == null || item.HasDestroy)
                    {
                        info = new FileInfo();
                        info.basepath = "";
                        info.rel_pathname = name;
                        info.is_dynamic_added = true; //force download as res type!!!
                    }
                }
                else
                {
                    Log.LogError("Can't find FileInfo, name:{0}", name);
                    return new DownloadItem(name);
                }
            }

            if (item == null || item.HasDestroy)
            {
                item = _cache.Get(info.rel_pathname);
                if (item == null || item.HasDestroy)
                {
                    NameList.Add(info.rel_pathname);
                    item = new DownloadItem(info, is_fastest);
                    _cache.Add(info.rel_pathname, item);
                    newItemsThisFrame++;
                }
            }
            // An item can already be done on return from its constructor, for example after a
            // failed lost-type check, so it is queued only when unfinished.
            if (!item.IsDone && !_loading_list.Contains(item))
            {
                _loading_list.Add(item);
            }

            return item;
        }

        public static void RemoveCache(DownloadItem item)
        {
            _cache.Remove(item.info.rel_pathname);
        }

        /// <summary>
        /// Exceptions go to MyExpception.HandleException; any it does not handle are rethrown,
        /// which ends this coroutine.
        /// </summary>
        static IEnumerator Loop()
        {
            while (true)
            {
                try
                {
                    Update();
                    BaseBundle.UpdateLoading();
                }
                catch (System.Exception execption)
                {
                    if (!MyExpception.HandleException(execption))
                    {
                        throw;
                    }
                }
                yield return null;
            }
        }

        static void Update()
        {
            _loading_remote_count = 0;
            _loading_local_count = 0;
            _loading_wait_count = 0;

            newItemsThisFrame = 0;
            if (_need_sort)
            {
                _need_sort = false;
            }

            for (int i = 0; i < _loading_list.Count; i++)
            {
                DownloadItem item = _loading_list[i];
                // An item counts as remote only until its file bytes arrive, so later bundle
                // creation uses a local slot. With 12 remote items at the head and
                // maxLoadingRemote 10, the first 10 are stepped and the other 2 add to the wait
                // count.
                if (item.IsRemote && !item.HasLoadFile)
                { //network loading
                    if (_loading_remote_count >= maxLoadingRemote)
                    {
                        _loading_wait_count++;
                        continue;
                    }

                    _loading_remote_count++;
                }
                else
                { //local loading
                    if (_loading_local_count >= maxLoadingLocal)
                    {
                        _loading_wait_count++;
                        continue;
                    }

                    _loading_local_count++;
                }
                item.UpdateLoading();
                if (item.IsDone)
                {
                    _loading_list.Remove(item);
                    // Stepping back keeps the loop from skipping the item that moved into this
                    // index.
                    i--;
                    ProcessDone(item);
                }
            }

            int c2 = _loading_local_count + _loading_remote_count;
            idleCount = c2 > 0 ? 0 : idleCount + 1;
        }

        static void Trace(string state, DownloadItem item)
        {
        }

        static void ProcessDone(DownloadItem item)
        {
            totalItems++;
            if (item.HasError)
            {
                hasError = true;
                LastErrorUrl = item.Url;
                LastErrorMsg = item.Error;
                Log.LogError("Load Error, url: {0}, ips:{1}, err:{2}", item.Url, DnsUtils.GetIpsFromUrl(item.Url), item.Error);
            }
            else
            {
                // Only successful items count, adding the final byte length that LoadingProc sets.
                totalSize += (int)item.GetTotal();
            }
            item.EndLoading();
        }

        /// <summary>
        /// The queue is emptied first, then every cached item is destroyed; pending callbacks are
        /// dropped without firing.
        /// </summary>
        public static void CancelAll()
        {
            _loading_list.Clear();
            List<DownloadItem> all = DebugGetAllDownloads();
            foreach (DownloadItem item in all)
            {
                item.ClearAll();
            }
        }

        public static List<DownloadItem> DebugGetAllDownloads()
        {
            return _cache.GetAllValues();
        }

        public static void DumpItems(StringBuilder sb, string prefix)
        {
            sb.AppendFormat("{0}DumpItems:\n", prefix);
            List<DownloadItem> all = _cache.GetAllValues();
            foreach (DownloadItem item in all)
            {
                sb.AppendFormat("{0}  {1}\n", prefix, item.ToString());
            }
        }

        /// <summary>
        /// The loading and waiting counts come from the last Update, not a fresh pass.
        /// </summary>
        public static void DebugGetDownloadInfo(out int numItems, out int num_remote, out int num_local, out int num_wait)
        {
            List<DownloadItem> all = DebugGetAllDownloads();
            numItems = all.Count;
            num_remote = _loading_remote_count;
            num_local = _loading_local_count;
            num_wait = _loading_wait_count;
        }

        /// <summary>
        /// Each newly created item's relative path is added, into a list built with a size of 1000.
        /// </summary>
        public static MaxSizeList<string> NameList = new MaxSizeList<string>(1000);

    }
}
