/*
 * Keeps a list of download items for UI dependencies and preloads them step by step. CheckLoad
 * goes through the list, starts each item that has not begun loading, and yields frame by frame
 * until it leaves the Downloading state. For loaded items under data/ui/, it reads the names
 * listed in the item's "deps" text asset, loads each named object asynchronously, and stores it in
 * the UIBundle2 cache. CollectResUse passes reference-use collection on to every item.
 * GetPreloadInfos builds preload entries from the same "deps" lookup.
 */
using System.Collections.Generic;

namespace mygui2
{
	/// <summary>
	///  它负责记录该资源被程序段使用的情况
	/// </summary>
    class PreloadResPack : global::ResPack
    {
        /// <summary>
        /// Items whose loading and reference use this pack drives; CheckLoad and CollectResUse both
        /// walk it in list order.
        /// </summary>
        List<resource.DownloadItem> _ui_deps = new List<resource.DownloadItem>();


        public PreloadResPack()
    		:base(false)
        {
        }

        // collect reference count info
		public void CollectResUse(resource.ResUseInfo info)
		{
            foreach (var item in _ui_deps)
            {
                item.CollectResUse(info);
            }
		}

        /// <summary>
        /// Yields null while waiting, so a caller that steps it once per frame loads items one
        /// after another in list order.
        /// </summary>
        public System.Collections.IEnumerator CheckLoad()
        {
            foreach (var item in _ui_deps)
            {
                // Only items in the None state are handled; items already loading or loaded are
                // skipped, including their caching step.
                if (item.Status == resource.ResLoadState.None)
                {
                    item.preloadBundle = true;
                    item.BeginLoad(null);

                    // If BeginLoad finishes without entering Downloading, this loop is skipped and
                    // no frame is yielded.
                    while (item.Status == resource.ResLoadState.Downloading)
                    {
                        yield return null;
                    }

                    if (item.Status == resource.ResLoadState.Loaded)
                    {
                        if (item.RelPathname.StartsWith("data/ui/"))
                        {
                            var names = GetDepNames(item);
                            // Moves to the next item when there is no deps asset, it is empty, or
                            // it has no names key.
                            if (names == null)
                                continue;

                            foreach (var njd in names)
                            {
                                // Skipped because "deps" is the text asset read by GetDepNames,
                                // not a GameObject.
                                if (njd == "deps")
                                    continue;

                                var wload = item.BeginLoadObjAsync(njd);

                                // Polls the async request until its progress reaches exactly 1.
                                while (wload.progress != 1)
                                {
                                    yield return null;
                                }

                                // Caches the loaded prefab itself, keyed by bundle base name and
                                // object name; if the cast fails, null is stored.
                                resource.UIBundle2.AddToCache(item.BaseName, njd, wload.asset as UnityEngine.GameObject);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads synchronously and caches an instantiated copy; nothing is cached when the object
        /// is missing or is not a GameObject.
        /// </summary>
        static void AddToCache(resource.DownloadItem item, string name)
        {
            var pfb = item.LoadObj(name) as UnityEngine.GameObject;

            if (pfb != null)
            {
                var go = UnityEngine.Object.Instantiate(pfb) as UnityEngine.GameObject;
                resource.UIBundle2.AddToCache(item.BaseName, name, go);
            }
        }

        static string[] GetDepNames(resource.DownloadItem item)
        {
            var ta = item.LoadObj("deps") as UnityEngine.TextAsset;

            if (ta != null)
            {
                var cfg = ta.text;
                if (!string.IsNullOrEmpty(cfg))
                {
                    string wcfg;
                    var dct = global::TextParser.ParseIni(ta.text);

                    if (dct.TryGetValue("names", out wcfg))
                    {
                        // For example, "a,b,deps" yields ["a","b","deps"]; entries are not
                        // trimmed.
                        var names = wcfg.Split(',');
                        return names;
                    }
                }
            }

            // Returned when the asset is missing or empty, or when it lacks a names key.
            return null;
        }





        /// <summary>
        /// icons/ items add one Texture2D named "main", and data/ui/ items add one GameObject per
        /// deps name. atlas/ items and any other paths add nothing.
        /// </summary>
        static void GetPreloadInfos(resource.DownloadItem item, List<resource.PreloadInfo> infos)
        {
            var path = item.RelPathname;

            if (path.StartsWith("atlas/"))
            {
            }
            else if (path.StartsWith("icons/"))
            {
                infos.Add(new resource.PreloadInfo() { name = "main", type = typeof(UnityEngine.Texture2D) });
            }
            else if (path.StartsWith("data/ui/"))
            {
                var names = GetDepNames(item);

                foreach (var name in names)
                {
                    if (name == "deps")
                        continue;

                    infos.Add(new resource.PreloadInfo() { name = name, type = typeof(UnityEngine.GameObject) });
                }
            }
        }
    }
}
