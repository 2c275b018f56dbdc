using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace resource
{
    /// <summary>
    /// 一个 prefab 的资源集合: 主资源 (assetbundle) 中的文字资源 "deps" (每行 key=v1,v2) 列出依赖,
    /// 子类在 ParseDepends 中加入依赖项. Build 实例化主对象.
    /// </summary>
    public class PrefabBundle : BaseBundle
    {
        public static uint clear_mask = 0;

        protected DownloadItem _item;
        protected Dictionary<string, string> _deps = new Dictionary<string, string>();
        protected Dictionary<string, DownloadItem> _dep_items = new Dictionary<string, DownloadItem>();

        // 加载完后是否初始化主对象模板 (隐藏并按 clear_mask 清除组件); 场景中的 prefab 自己处理
        public bool NeedInitGo = true;

        public PrefabBundle(string config, bool is_fastest) : base(config, is_fastest, false)
        {
        }

        /// <summary>
        /// prefab 路径 -> 资源名 (小写的文件名, 在文件列表中按短名查找)
        /// </summary>
        public static string GetResName(string res_id)
        {
            if (string.IsNullOrEmpty(res_id)) return res_id;
            return Path.GetFileNameWithoutExtension(res_id).ToLower();
        }

        protected override IEnumerator CollectSubItems()
        {
            _item = AddDownload(_config);
            while (!_item.IsDone)
                yield return null;
            if (_item.HasError)
                yield break;
            ReadDeps();
            ParseDepends();
        }

        void ReadDeps()
        {
            var ta = _item.LoadObj("deps") as TextAsset;
            if (ta == null) return;
            foreach (var raw in ta.text.Split('\n'))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (eq > 0)
                    _deps[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        protected virtual void ParseDepends() { }

        protected void AddDependItem(string name, string rel_pathname)
        {
            if (!_dep_items.ContainsKey(name))
                _dep_items[name] = AddDownload(rel_pathname);
        }

        protected override void OnLoadDone()
        {
            if (NeedInitGo && _item != null && !_item.HasError && _item.IsAssetBundle && _item.MainObj != null)
                _item.InitMainGo(clear_mask);
        }

        protected override Object OnBuild()
        {
            if (_item == null || _item.HasError)
                return null;
            var tpl = _item.MainObj as GameObject;
            if (tpl == null)
            {
                Log.LogError("PrefabBundle.Build, no main object, config:{0}", _config);
                return null;
            }
            var go = Object.Instantiate(tpl) as GameObject;
            go.name = tpl.name;
            return go;
        }
    }
}
