/*
 * Collects a set of named resources to load as one unit and reports completion through IsDone.
 * Each name is sorted by its file path into a prefab bundle, a UI bundle or a single download
 * item. One name list de-duplicates across all three kinds. When every item and bundle is done,
 * the first IsDone check that sees it calls the OnLoaded hook and caches the result, so subclasses
 * react once to a finished pack.
 */
using System.Collections.Generic;
using resource;
using mygui2;

public class ResPack
{
    protected List<DownloadItem> _items = new List<DownloadItem>();

    // 包含该ResPack所管理的PrefabBundle和UIBundle，但不包含其依赖
    protected List<PrefabBundle> _prefab_bundles = new List<PrefabBundle>();

    private List<string> _names = new List<string>();
    private bool _is_fastest;
    private bool _is_done;

    public List<DownloadItem> AllItems { get { return _items; } }
    public List<PrefabBundle> AllBundles { get { return _prefab_bundles; } }

    public ResPack(bool is_fastest)
    {
        _is_fastest = is_fastest;
    }

    public void CollectResUse(ResUseInfo info)
    {
        foreach(var item in _items)
        {
            item.CollectResUse(info);
        }
        foreach(var item in _prefab_bundles)
        {
            item.CollectResUse(info);
        }
    }

    /// <summary>
    /// Searches only single items, so names that were added as bundles return null.
    /// </summary>
    public DownloadItem GetItem(string name)
    {
        foreach(var item in _items)
        {
            if (item.BaseName == name) return item;
        }
        return null;
    }

    public List<string> GetNames()
    {
        return _names;
    }

    public void AddItems(params string[] names)
    {
        if (names == null) return;
        foreach (string name in names)
        {
            // Names with no file info are skipped and are not recorded in the name list.
            var info = FileManager.FindFileInfo(name);
            if (info == null)
            {
                continue;
            }
            // Examples: prefab/a.ab or scenes/b.ab become prefab bundles, and data/ui/c.ab or
            // share_data/ui/d.ab become UI bundles. Any other .ab path, such as atlas/e.ab, or a
            // non-.ab file becomes a single download item.
            if (info.rel_pathname.EndsWith(".ab"))
            {
                if (info.rel_pathname.StartsWith("prefab/") || info.rel_pathname.StartsWith("scenes/"))
                {
                    AddPrefab(name);
                }
                else if (info.rel_pathname.StartsWith("data/ui/") || info.rel_pathname.StartsWith("share_data/ui/"))
                {
                    AddUI(name);
                }
                else
                {
                    AddSingle(name);
                }
            }
            else
            {
                AddSingle(name);
            }
        }
    }

    public void AddPrefab(string name)
    {
        if (_names.Contains(name)) return;
        _names.Add(name);
        var bundle = BundleManager.GetBundle<PrefabBundle>(name, _is_fastest);
        _prefab_bundles.Add(bundle);
    }

    public void AddUI(string name)
    {
        if (_names.Contains(name)) return;
        _names.Add(name);
        var bundle = BundleManager.GetBundle<UIBundle2>(name, _is_fastest);
        _prefab_bundles.Add(bundle);
    }

    public void AddSingle(string name)
    {
        if (_names.Contains(name)) return;
        _names.Add(name);
        var item = DownloadManager.GetDownload(name, _is_fastest);
        _items.Add(item);
    }

    public void AddAudio(int sound_id)
    {
        string name = AudioBundle.GetResName(sound_id);
        AddSingle(name);
    }

    /// <summary>
    /// Once _is_done is set, CheckDone and OnLoaded do not run again.
    /// </summary>
    public bool IsDone { get { return _is_done || CheckDone(); } }
    private bool CheckDone()
    {
        if (!DownloadHelper.IsAllDone(_items)) return false;
        if (!DownloadHelper.IsAllDone(_prefab_bundles)) return false;

        OnLoaded();
        return _is_done = true;
    }

    protected virtual void OnLoaded() { }
}
