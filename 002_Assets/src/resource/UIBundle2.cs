/*
 * Defines two bundle loaders. SingleBundle downloads the one item named by its config and returns
 * that item's main object. UIBundle2 loads a UI prefab bundle in stages. ParseDepends queues the
 * atlas and icon bundles named in the deps table. OnLoadDone registers those bundles with
 * UIResPool, then preloads the objects listed under "names" and unloads the asset bundle. OnBuild
 * then builds the "main" object. Built UI objects can be kept in a static GameObjectCache that
 * AddToCache creates on first use. The cache is keyed by config and name, so BuildByName and
 * Unload can reuse instances instead of creating and destroying them.
 */
using System;
using UnityEngine;
using mygui2;
namespace resource {
    public class SingleBundle : BaseBundle {
        public DownloadItem item;
        public SingleBundle(string config, bool is_fastest) : base(config, is_fastest, false)
        {
        }

        protected override bool CollectAllItems() {
            item = AddDownload(_config);
            return true;
        }

        protected override UnityEngine.Object OnBuild() {
            UnityEngine.Object asset = item.MainObj;
            return asset;
        }
    }


    public class UIBundle2 : PrefabBundle {
        private const string CACHE_KEY_PREFIX = "ui_cache_";
        private string[] _dep_atlas;
        private string[] _dep_texs;
        private static GameObjectCache _cache = null;
        private static string _current_bundle_config;
        public static string CurrentBundleConfig {
            get { return _current_bundle_config; }
            private set { _current_bundle_config = value; }
        }

        public UIBundle2(string config, bool is_fastest) : base(config, is_fastest) {
            _always_build = true;
        }

        protected override void ParseDepends() {
            ParseAndAddDeps("atlas", ref _dep_atlas, "atlas/");
            ParseAndAddDeps("texs", ref _dep_texs, "icons/");
        }
        /// <summary>
        /// Splits the comma-separated value under key into arr and queues each entry as prefix +
        /// name + ".ab". For example, atlas "common,font" adds atlas/common.ab and atlas/font.ab.
        /// If the key is absent, arr stays null, which OnLoadDone checks.
        /// </summary>
        private void ParseAndAddDeps(string key, ref string[] arr, string prefix) {
            string text;
            if (_deps.TryGetValue(key, out text)) {
                arr = text.Split(',');
                foreach (string name in arr) {
                    AddDependItem(name, prefix + name + ".ab");
                }
            }
        }
        protected override void OnLoadDone() {
            base.OnLoadDone();

            // NGUI1 UILabel没有预先的字体文件, NGUI会从依赖列表加载, 需要提前加载字体atlas, 有额外开销
            if (_dep_atlas != null) {
                foreach(string name in _dep_atlas) {
                    // Looks up the dependency item queued under this name by ParseAndAddDeps.
                    DownloadItem item = _dep_items[name];
                    UIResPool.AddAtlas(item);
                }
            }
            // 界面一些资源是需要icon图集里的贴图的
            if (_dep_texs != null) {
                foreach(string name in _dep_texs) {
                    DownloadItem item = _dep_items[name];
                    UIResPool.AddTexture(item);
                }
            }

            // NGUI2中, 需要提前加载依赖需要字体
            string names;
            if (_deps.TryGetValue("names", out names)) {
                string[] array = names.Split(',');
                foreach (string name in array) {
                    _item.LoadObj(name);
                }
                // 释放assetbundle占用的空间, 字体数据已经在上一步读到新创建的对象中
                _item.UnloadAssetbundle();
            }
        }

        protected override UnityEngine.Object OnBuild() {
            // CurrentBundleConfig holds this bundle's config only while BuildByName runs and is
            // reset to null afterwards.
            CurrentBundleConfig = _config;
            UnityEngine.GameObject go = BuildByName("main");
            // Overrides the "main" name that BuildByName gave the object with the config string.
            go.name = _config;
            CurrentBundleConfig = null;
            return go;
        }

        /// <summary>
        /// Reuses a cached instance for this config and name if there is one; otherwise it loads
        /// and instantiates the named asset. It returns null if the asset cannot be loaded. Either
        /// way, the object is renamed to name and has its resources reloaded through UIResPool.
        /// </summary>
        public UnityEngine.GameObject BuildByName(string name) {
            GameObject go = GetFromCache(_config, name);
            if (go == null) {
                UnityEngine.Object asset = _item.LoadObj(name);
                if (asset == null) {
                    Log.LogError("BuildByName, cant load! config:{0}, name:{1}", _config, name);
                    return null;
                }
                go = UnityEngine.Object.Instantiate(asset) as GameObject;
                // Only freshly instantiated objects set the Arabic resize flag; cached ones skip
                // it.
                if (BuilderConfig.lang_id == "ar") {
                    UIResPool.NeedResizeArabic = true;
                }
            }
            go.name = name;
            UIResPool.instance.ReloadResource(go);
            return go;
        }

        /// <summary>
        /// Cache用到的key
        /// </summary>
        private static string GetCacheKey(string config, string name) {
            // For example, config "bag" and name "main" give "ui_cache_bag/main".
            return CACHE_KEY_PREFIX + config + '/' + name;
        }
        private static bool IsCacheKey(string key) {
            return key != null && key.StartsWith(CACHE_KEY_PREFIX);
        }

        public static void AddToCache(string config, string name, GameObject go) {
            if (_cache == null) {
                // The cache is created lazily here, so GetFromCache returns null until something
                // has been added.
                _cache = new GameObjectCache("UIBundle", 5, 1, 10, 1, true, true);
                _cache.OnDestroyEvent += OnDestroy;
            }
            string cache_key = GetCacheKey(config, name);
            // The object needs a UIState component; its creator field stores the cache key, which
            // Unload uses to recognise the object as cacheable.
            UnityEngine.EventSystems.UIState state = go.GetComponent<UnityEngine.EventSystems.UIState>();
            state.creator = cache_key;
            go.name = cache_key;
            _cache.Add(cache_key, go);
        }
        private static GameObject GetFromCache(string config, string name) {
            if (_cache == null) return null;
            string cache_key = GetCacheKey(config, name);
            GameObject go = _cache.Get(cache_key);
            return go;
        }
        public static void Unload(UnityEngine.GameObject go) {
            if (go != null) {
                ItemCache.instance.FreeNestItems(go);
                UnityEngine.EventSystems.UIState state = go.GetComponent<UnityEngine.EventSystems.UIState>();
                if (state != null) {
                    string creator = state.creator;
                    // Objects tagged by AddToCache go back into the cache under their key after
                    // ClearTmpGo, instead of being destroyed.
                    if (IsCacheKey(creator)) {
                        UnityEngine.EventSystems.UIState.ClearTmpGo(go);
                        go.name = creator;
                        _cache.Add(creator, go);
                        return;
                    }
                }
                // Non-cached objects clear their ItemCache entries before destruction; OnDestroy
                // is also the cache's own destroy callback.
                OnDestroy(go);
                UnityEngine.Object.Destroy(go);
            }
        }

        private static void OnDestroy(GameObject go) {
            string creator = GetItemCreator(go);
            if (creator != null) {
                ItemCache.instance.ClearByCreator(creator);
            }
        }

        private static string GetItemCreator(GameObject go) {
            string name = go.name;
            // Strips the three-character "ui_" prefix, so "ui_cache_bag/main" yields creator
            // "cache_bag/main". Names without the prefix return null, and OnDestroy then clears
            // nothing.
            if (name.StartsWith("ui_")) {
                return name.Substring(3);
            }
            return null;
        }
    }
}
