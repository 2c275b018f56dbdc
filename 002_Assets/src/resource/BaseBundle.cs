using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace resource
{
    /// <summary>
    /// 资源集合 (一个 prefab/界面/场景/声音及其依赖): 收集要下载的项 (CollectAllItems, 或协程 CollectSubItems),
    /// 全部下载完成后 IsDone, 调 OnLoadDone; Build 生成对象 (除 _always_build 外只生成一次).
    /// 所有未完成的集合由 UpdateLoading (DownloadManager 每帧调用) 推进.
    /// </summary>
    public abstract class BaseBundle : IProgress
    {
        static List<BaseBundle> s_loading = new List<BaseBundle>();

        protected string _config;
        protected bool _is_fastest;
        protected bool _always_build;

        // 使用者的标记 (如场景中已根据该集合创建过对象)
        public int state;

        List<DownloadItem> _items = new List<DownloadItem>();
        bool _collected;
        bool _sub_done;
        bool _is_done;
        string _error;
        DownloadItem _error_item;
        Task _sub_task;
        Object _obj;

        /// <param name="load_sync">true: 立即开始收集子项 (CollectSubItems); false: 在下一次 UpdateLoading 时.
        /// 同步的项 (CollectAllItems) 总是立即收集: 使用者创建后即读取 (如 DynTexture 读 SingleBundle.item)</param>
        protected BaseBundle(string config, bool is_fastest, bool load_sync)
        {
            _config = config;
            _is_fastest = is_fastest;
            s_loading.Add(this);
            if (!CollectAllItems())
                _error = "CollectAllItems failed";
            if (load_sync)
                StartCollect();
        }

        public string Config { get { return _config; } }
        public string Name { get { return _config; } }
        public bool IsDone { get { return _is_done; } }
        public bool HasError { get { return _error != null; } }
        public string Error { get { return _error; } }
        // 第一个出错的下载项
        public DownloadItem ErrorItem { get { return _error_item; } }
        public List<DownloadItem> AllItems { get { return _items; } }

        public override string ToString()
        {
            return string.Format("{0}({1})", GetType().Name, _config);
        }

        // ---- 子类 ----

        /// <summary>
        /// 同步收集下载项 (AddDownload), 返回 false 表示出错
        /// </summary>
        protected virtual bool CollectAllItems() { return true; }

        /// <summary>
        /// 需要先读一部分资源才能知道依赖时, 用协程收集
        /// </summary>
        protected virtual IEnumerator CollectSubItems() { return null; }

        protected virtual void OnLoadDone() { }
        protected virtual void OnSpeedUp() { }
        protected abstract Object OnBuild();

        protected DownloadItem AddDownload(string name)
        {
            DownloadItem item = DownloadManager.GetDownload(name, _is_fastest);
            _items.Add(item);
            return item;
        }

        protected void StopSubItems()
        {
            if (_sub_task != null)
            {
                _sub_task.Stop();
                _sub_task = null;
            }
        }

        // ---- 使用 ----

        public Object Build()
        {
            if (!_is_done)
            {
                Log.LogError("Build, not done! bundle:{0}", this);
                return null;
            }
            if (_error != null)
                return null;
            if (_always_build)
                return OnBuild();
            if (_obj == null)
                _obj = OnBuild();
            return _obj;
        }

        public void Speedup()
        {
            if (_is_fastest) return;
            _is_fastest = true;
            foreach (var item in _items)
            {
                if (!item.IsDone)
                    DownloadManager.Speedup(item);
            }
            OnSpeedUp();
        }

        public virtual void CollectResUse(ResUseInfo info)
        {
            foreach (var item in _items)
                item.CollectResUse(info);
        }

        public virtual float GetTotal()
        {
            float total = 0;
            foreach (var item in _items) total += item.GetTotal();
            return total;
        }

        public virtual float GetLoaded()
        {
            float loaded = 0;
            foreach (var item in _items) loaded += item.GetLoaded();
            return loaded;
        }

        // ---- 加载 ----

        void StartCollect()
        {
            _collected = true;
            IEnumerator sub = CollectSubItems();
            if (sub == null)
            {
                _sub_done = true;
            }
            else
            {
                _sub_task = new Task(true);
                _sub_task.Start(RunSubItems(sub));
            }
        }

        IEnumerator RunSubItems(IEnumerator sub)
        {
            yield return Task.Call(sub);
            _sub_done = true;
            _sub_task = null;
        }

        bool UpdateSelf()
        {
            if (!_collected)
                StartCollect();
            if (!_sub_done)
                return false;
            for (int i = 0; i < _items.Count; i++)
            {
                if (!_items[i].IsDone)
                    return false;
            }
            foreach (var item in _items)
            {
                if (item.HasError && _error == null)
                {
                    _error = item.RelPathname + ": " + item.Error;
                    _error_item = item;
                }
            }
            _is_done = true;
            if (_error != null)
                Log.LogError("Bundle load error, bundle:{0}, error:{1}", this, _error);
            OnLoadDone();
            return true;
        }

        public static void UpdateLoading()
        {
            for (int i = 0; i < s_loading.Count; i++)
            {
                BaseBundle b = s_loading[i];
                bool done;
                try
                {
                    done = b.UpdateSelf();
                }
                catch (System.Exception e)
                {
                    Log.LogError("BaseBundle.UpdateLoading, bundle:{0}, e:{1}", b, e);
                    b._error = e.Message;
                    b._is_done = true;
                    done = true;
                }
                if (done)
                {
                    s_loading.RemoveAt(i);
                    i--;
                }
            }
        }

        public static int LoadingCount { get { return s_loading.Count; } }
    }
}
