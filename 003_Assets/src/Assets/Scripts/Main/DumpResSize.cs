/*
 * Builds a size report of packed resources as a dependency graph. Dump walks the file list as a
 * coroutine and turns animation groups, prefabs, scenes and loose textures or animations into
 * ResInfo nodes, stored in s_res_maps by path. Prefabs and scenes are loaded to read their
 * dependency lists, and each dependency is linked as a child through AddChild. Once the walk ends,
 * every node gathers its transitive dependencies and sums their sizes. SaveFiles then writes a
 * full tab-separated table and a grouped short listing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using UnityEngine;

internal static partial class DumpResSize
{
    /// <summary>
    /// Counted as a texture suffix alongside ConstString.TEXTURE_POSTFIX when UpdateDepSize splits
    /// out texture totals.
    /// </summary>
    private const string TEXTURE_ALT_POSTFIX = ".tex";

    /// <summary>
    /// The numeric order matters: the short listing in SaveFiles sorts by it, so Scene entries come
    /// first and Single entries last.
    /// </summary>
    private enum ResType
    {
        Scene,
        Animat,
        Prefab,
        Single,
    }
    private partial class ResInfo
    {
        public string rel_pathname;
        public ResType type;

        public int self_size;

        /// <summary>
        /// Direct parents and direct children; AddChild always fills both sides together, so the
        /// two lists mirror each other.
        /// </summary>
        public List<ResInfo> up_items;
        public List<ResInfo> down_items;
        /// <summary>
        /// Every transitive descendant keyed by path, excluding the node itself; a descendant
        /// reached by several routes appears once.
        /// </summary>
        public Dictionary<string, ResInfo> dep_items;

        private int _dep_size;
        private int _dep_count;
        private int _dep_tex_size;
        private int _dep_tex_count;
        private int _dep_ani_size;
        private int _dep_ani_count;
        /// <summary>
        /// Sum of self_size over descendants that have exactly one direct parent, see
        /// UpdateDepSize.
        /// </summary>
        private int _uni_dep_size;

        /// <summary>
        /// One entry per AddChild call, so a child linked twice to the same parent gives a count of
        /// 2.
        /// </summary>
        public int ref_count { get { return up_items.Count; } }

        public ResInfo(string rel_pathname, ResType type)
            : this(rel_pathname, type, 0) { }

        public void AddChild(ResInfo info)
        {
            down_items.Add(info);
            info.up_items.Add(this);
        }

        /// <summary>
        /// Reads down_items, so it must run after all AddChild links are in place; Dump calls it
        /// only after the file walk ends.
        /// </summary>
        public void UpdateDepItems()
        {
            dep_items = new Dictionary<string, ResInfo>();
            AddDepItems(this, false);
        }
        /// <summary>
        /// Recurses depth-first, writing every visited node into the root's map; the root passes
        /// false so it does not list itself.
        /// </summary>
        private void AddDepItems(ResInfo root, bool add_self)
        {
            if (add_self)
                root.dep_items[this.rel_pathname] = this;

            foreach (var v in down_items)
                v.AddDepItems(root, true);
        }

        /// <summary>
        /// Needs dep_items from UpdateDepItems, or the loop dereferences null.
        /// </summary>
        public void UpdateDepSize()
        {
            _dep_size = 0;
            _dep_count = 0;
            _dep_tex_size = 0;
            _dep_tex_count = 0;
            _dep_ani_size = 0;
            _dep_ani_count = 0;
            _uni_dep_size = 0;

            foreach (var v in dep_items.Values)
            {
                _dep_size += v.self_size;
                _dep_count += 1;
                // A path can match both the texture and animation tests; each test adds to its own
                // totals independently.
                if (v.rel_pathname.EndsWith(ConstString.TEXTURE_POSTFIX) ||
                    v.rel_pathname.EndsWith(TEXTURE_ALT_POSTFIX))
                {
                    _dep_tex_size += v.self_size;
                    _dep_tex_count += 1;
                }
                if (v.rel_pathname.EndsWith(ConstString.ANIMATION_POSTFIX))
                {
                    _dep_ani_size += v.self_size;
                    _dep_ani_count += 1;
                }
                // This checks direct parents only. With scene -> prefab -> texture, where the
                // texture's one parent is the prefab, the texture still counts in the scene's
                // unique size.
                if (v.up_items.Count == 1)
                    _uni_dep_size += v.self_size;
            }
            return;
        }

        public static string GetHeadLine()
        {
            // The twelve columns match GetBodyLine in order; total_size is self plus dep, and
            // uni_total_size is self plus uni_dep.
            return "rel_pathname\ttype\tref_count\tself_size\tdep_size\ttotal_size\tuni_dep_size\tuni_total_size\ttex_size\ttex_count\tani_size\tani_count";
        }

        public string GetBodyLine()
        {
            return string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}",
                rel_pathname, type, ref_count, self_size, _dep_size, self_size + _dep_size,
                _uni_dep_size, self_size + _uni_dep_size, _dep_tex_size, _dep_tex_count,
                _dep_ani_size, _dep_ani_count);
        }

        public string GetShortString()
        {
            // Five columns matching the header written by SaveFiles for the short listing.
            return string.Format("{0}\t{1}\t{2}\t{3}\t{4}",
                rel_pathname, ref_count, self_size, _dep_size, self_size + _dep_size);
        }
    }

    /// <summary>
    /// Keyed by file path, or by the underscore prefix for animation groups; rebuilt at the start
    /// of each Dump.
    /// </summary>
    private static Dictionary<string, ResInfo> s_res_maps;
    /// <summary>
    /// Carries a result out of the prefab coroutine, since an IEnumerator cannot return a value;
    /// CreateScene reads it right after waiting.
    /// </summary>
    private static ResInfo _last_prefab;
    private static ResInfo _last_scene;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IEnumerator Dump()
    {
        s_res_maps = new Dictionary<string, ResInfo>();

        Log.LogInfo("DumpResSize");

        var file_list = resource.FileManager.GetFileList();
        int n = 0;
        int len = file_list.Count;

        System.Console.WriteLine("DumpResSize total {0} files", len);

        foreach (var info in file_list.rel_pathname_map.Values)
        {
            var rel_pathname = info.rel_pathname;
            // The logged index starts at 0 because n is post-incremented.
            Log.LogInfo("DumpResSize ({0}/{1}) - {2}", n++, len, rel_pathname);
            if (rel_pathname.StartsWith(ConstString.ANIMATION_PATH))
            {
                // Groups animation files by everything before the first underscore, folder prefix
                // included, so "anim/hero_run" and "anim/hero_idle" share the group "anim/hero".
                var idx = rel_pathname.IndexOf('_');
                var anim_name = rel_pathname.Substring(0, idx);
                var anim = GetOrCreateAnim(anim_name);
                // Other file kinds under the animation folder get no node at all.
                if (rel_pathname.EndsWith(ConstString.ANIMATION_POSTFIX) ||
                    rel_pathname.EndsWith(ConstString.TEXTURE_POSTFIX) ||
                    rel_pathname.EndsWith(ConstString.AUDIO_POSTFIX))
                {
                    var info2 = GetOrCreateSingle(info);
                    anim.AddChild(info2);
                }
            }
            else if (rel_pathname.StartsWith(ConstString.PREFAB_PATH) || 
                rel_pathname.StartsWith(ConstString.UI_PATH))
            {
                if (rel_pathname.EndsWith(ConstString.PREFAB_POSTFIX))
                {
                    // Waits for the prefab coroutine to finish loading and linking before the walk
                    // moves to the next file.
                    yield return Task.Call(GetOrCreatePrefab(info)); 
                }
                else if (rel_pathname.EndsWith(ConstString.TEXTURE_POSTFIX) ||
                    rel_pathname.EndsWith(ConstString.ANIMATION_POSTFIX))
                {
                    // Loose textures and animations are registered with no parent, so they show a
                    // ref_count of 0 unless some prefab or scene later links them.
                    GetOrCreateSingle(info);
                }
            }
            else if (rel_pathname.StartsWith(ConstString.SCENE_PATH))
            {
                if (rel_pathname.EndsWith(ConstString.SCENE_POSTFIX))
                {
                    yield return Task.Call(CreateScene(info));
                }
                else if (rel_pathname.EndsWith(ConstString.TEXTURE_POSTFIX) ||
                    rel_pathname.EndsWith(ConstString.ANIMATION_POSTFIX))
                {
                    GetOrCreateSingle(info);
                }
            }
            // Yields once per file so the walk spreads across frames.
            yield return null;
        }

        // All dependency sets are built first, then all sizes, and each node's sizes read only its
        // own dependency set.
        foreach (var value in s_res_maps.Values)
        {
            value.UpdateDepItems();
        }

        foreach (var value in s_res_maps.Values)
        {
            value.UpdateDepSize();
        }

        SaveFiles();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SaveFiles()
    {
        var sb = new StringBuilder();
        sb.AppendFormat("{0}\n", ResInfo.GetHeadLine());
        var vs = s_res_maps.Values.ToList();
        // string.Compare is culture-sensitive, so this order may differ from ordinal path order.
        vs.Sort((a, b) => string.Compare(a.rel_pathname, b.rel_pathname));
        foreach (var v in vs)
        {
            sb.AppendFormat("{0}\n", v.GetBodyLine());
        }
        File.WriteAllText(ConstString.DUMP_RES_SIZE_PATH, sb.ToString());
        Log.LogInfo("DumpResSize save to {0}", ConstString.DUMP_RES_SIZE_PATH);

        // Reorders the name-sorted list by enum value: Scene, Animat, Prefab, Single.
        SortUtils.InsertionSort(vs, (a, b) => a.type - b.type);
        // Clears the builder so it can be reused for the second file.
        sb.Length = 0;
        sb.AppendFormat("rel_pathname\tref_count\tself_size\tdep_size\ttotal_size\n");
        foreach (var v in vs)
        {
            sb.AppendFormat("{0}\n", v.GetShortString());
            var raw_items = v.dep_items.Values.ToList();
            // Lists each node's dependencies largest first, indented by one space under their
            // owner.
            raw_items.Sort((a, b) => b.self_size - a.self_size);
            foreach (var item in raw_items)
            {
                sb.AppendFormat(" {0}\n", item.GetShortString());
            }
        }
        File.WriteAllText(ConstString.DUMP_RES_SIZE_SHORT_PATH, sb.ToString());
        Log.LogInfo("DumpResSize save to {0}", ConstString.DUMP_RES_SIZE_SHORT_PATH);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static ResInfo GetOrCreateAnim(object anim_name)
    {
        ResInfo info;
        if (!s_res_maps.TryGetValue((string)anim_name, out info))
        {
            info = new ResInfo((string)anim_name, ResType.Animat);
            s_res_maps.Add((string)anim_name, info);
        }
        return info;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static IEnumerator GetOrCreatePrefab(object info)
    {
        // The cast of info happens only when the returned iterator first runs, not when this
        // method is called.
        return _GetOrCreatePrefab();

        IEnumerator _GetOrCreatePrefab()
        {
            var finfo = (resource.FileInfo)info;
            ResInfo prefab_res;
            // Known prefabs skip the download and only update _last_prefab.
            if (!s_res_maps.TryGetValue(finfo.rel_pathname, out prefab_res))
            {
                // Registered before the wait, so a second request for the same path returns at
                // once instead of loading again.
                prefab_res = new ResInfo(finfo, ResType.Prefab);
                s_res_maps.Add(finfo.rel_pathname, prefab_res);
                var download = resource.DownloadManager.GetDownload(finfo.rel_pathname, true);
                while (!download.IsDone)
                {
                    yield return null;
                }
                // Dependencies are read from a text asset named "Dep" inside the bundle; without
                // it the prefab gets no children.
                var text = download.LoadObj("Dep") as TextAsset;
                if (text)
                {
                    var text_text = text.text;
                    if (!string.IsNullOrEmpty(text_text))
                    {
                        var data = TextParser.ParseIni(text_text);
                        foreach (var kv in data)
                        {
                            // Entries whose key ends with this suffix are skipped.
                            if (kv.Key.EndsWith(ConstString.EXTRACT_FILEINFO_PREFIX))
                                continue;
                            // Removes every occurrence of the bundle suffix so the value can be
                            // looked up as a file path.
                            var assetbundle_hashvalue = kv.Value.Replace(resource.FileManager.BUNDLE_POSTFIX, null);
                            var dep = assetbundle_hashvalue;
                            var dep_finfo = resource.FileManager.FindFileInfo(dep);
                            if (dep_finfo != null)
                            {
                                // Always links through GetOrCreateSingle, which returns an
                                // existing node of any type, or creates one as Single.
                                var dep_res = GetOrCreateSingle(dep_finfo);
                                prefab_res.AddChild(dep_res);
                            }
                        }
                    }
                }
            }
            _last_prefab = prefab_res;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static IEnumerator CreateScene(object info)
    {
        return _CreateScene();

        IEnumerator _CreateScene()
        {
            var finfo = (resource.FileInfo)info;
            var scene_res = new ResInfo(finfo, ResType.Scene);
            // Adds without a lookup, so the scene's path must not already be in the map or
            // Dictionary.Add throws.
            s_res_maps.Add(finfo.rel_pathname, scene_res);
            var scene_name = System.IO.Path.GetFileNameWithoutExtension(finfo.rel_pathname);
            // Takes the digits before the first underscore of the file name, e.g. "12_forest"
            // gives 12 and the path RESOURCE_PATH + "12.ab".
            var res_idx = int.Parse(scene_name.Substring(0, scene_name.IndexOf('_')));
            var res_pathname = $"{ConstString.RESOURCE_PATH}{res_idx}.ab";
            var scb2 = new resource.SceneBundle2(scene_name, true);
            // Set to true when that numbered resource file is absent from the file list.
            scb2.dont_load_mask = resource.FileManager.FindFileInfo(res_pathname) == null;
            while (!scb2.IsDone)
            {
                yield return null;
            }
            var dep_names = new List<string>();
            scb2.GetDependRes(dep_names);
            foreach (var dep_name in dep_names)
            {
                var dep_finfo = resource.FileManager.FindFileInfo(dep_name);
                if (dep_finfo == null)
                    continue;
                if (dep_finfo.rel_pathname.EndsWith(ConstString.PREFAB_POSTFIX))
                {
                    // _last_prefab is read on the next line, once Task.Call has waited for the
                    // prefab coroutine, which sets it on every path.
                    yield return Task.Call(GetOrCreatePrefab(dep_finfo));
                    scene_res.AddChild(_last_prefab);
                }
                else
                {
                    var dep = GetOrCreateSingle(dep_finfo);
                    scene_res.AddChild(dep);
                }
            }
            // Destroyed only after GetDependRes has copied the names into the list.
            scb2.Destroy();
            _last_scene = scene_res;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static ResInfo GetOrCreateSingle(object info)
    {
        ResInfo res_info;
        // Returns any existing node for the path, whatever its type, so a file already added as a
        // prefab keeps that type.
        if (!s_res_maps.TryGetValue(((resource.FileInfo)info).rel_pathname, out res_info))
        {
            res_info = new ResInfo((resource.FileInfo)info, ResType.Single);
            s_res_maps.Add(((resource.FileInfo)info).rel_pathname, res_info);
        }
        return res_info;
    }
}
