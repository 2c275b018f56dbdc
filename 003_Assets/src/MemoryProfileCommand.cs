/*
 * Builds and logs a text report of every Unity object found in memory, grouped by runtime type
 * with sizes from the profiler. GetMemoryInfo takes the snapshot and sorts types and objects
 * largest first. CollectResUse asks several resource holders to fill a map from URL to the objects
 * they hold, and AddResUse attaches each URL to the matching snapshot entry. The snapshot must
 * exist before AddResUse runs, because that is where each object's refs list is created and looked
 * up.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

internal static class MemoryProfile
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Dump()
    {
        MemInfo info = GetMemoryInfo();
        // The map is gathered after the snapshot, so any object a holder reports must already be
        // among the snapshot's objects, or AddResUse throws and no report is logged.
        resource.ResUseMap map = CollectResUse();

        AddResUse(info, map);

        System.Text.StringBuilder sb;

        sb = new StringBuilder();
        sb.AppendFormat(@"memory info ({0} objects are found, the count includes the duplicated)"
            + "\ntotal size:{1} bytes"
            , info.count
            , info.size
        );

        foreach (TypeInfo type_info in info.types)
        {
            sb.AppendFormat(@"
------------------------------
type:	{0}
count:	{1}
size:	{2} bytes
"
                , type_info.type.Name
                , type_info.objs.Count
                , type_info.size
            );

            // Summary-only types skip the per-object lines, so only large, non-component types are
            // listed in full.
            if (IsSimpleDump(type_info))
                continue;

            foreach (ObjInfo obj in type_info.objs)
            {
                string refs = StringUtils.FormatList(obj.refs);

                sb.AppendFormat(@"  - {0}: {1} bytes"
                    , obj.obj.name
                    , obj.size
                );

                // Texture details go on the same line as the size, and Texture2D or RenderTexture
                // each add one more group.
                UnityEngine.Texture tex = obj.obj as UnityEngine.Texture;

                if (tex != null)
                {
                    sb.AppendFormat(@" ({0}x{1}, AL {2})"
                        , tex.width, tex.height
                        , tex.anisoLevel
                    );

                    UnityEngine.Texture2D tex2d = tex as UnityEngine.Texture2D;

                    if (tex2d != null)
                        sb.AppendFormat(@" (mipmap {0}, format {1})"
                            , tex2d.mipmapCount
                            , tex2d.format
                        );

                    UnityEngine.RenderTexture render_tex = tex as UnityEngine.RenderTexture;

                    if (render_tex != null)
                        sb.AppendFormat(@" (isRenderTex: mip {0}, format {1}, depth {2})"
                            , render_tex.generateMips
                            , render_tex.format
                            , render_tex.depth
                        );
                }

                sb.AppendFormat(@"
    referenced by:
      {0}"
                    , refs
                );
            }
        }

        Log.LogInfo(sb.ToString());
    }

    /// <summary>
    /// True for Component subclasses, for the three listed type names, and for any type whose total
    /// is under 1024*1024 bytes. For example, a type totalling 600000 bytes is summarized, while
    /// one totalling 2000000 bytes is listed object by object. The argument is cast to TypeInfo, so
    /// any other object throws.
    /// </summary>
    static bool IsSimpleDump(System.Object info)
    {
        Type type = ((TypeInfo)info).type;

        bool simple = type.IsSubclassOf(typeof(UnityEngine.Component));

        if (!simple)
        {
            string name = type.Name;
            simple = name == "HashSet`1"
                || name == "AssetDataBase"
                || name == "Hashtable"
                || ((TypeInfo)info).size < 1024 * 1024
                ;
        }

        return simple;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static MemInfo GetMemoryInfo()
    {
        UnityEngine.Object[] objs = Resources.FindObjectsOfTypeAll(typeof(UnityEngine.Object));

        // Grouping uses the exact runtime type, so a subclass forms its own group instead of
        // joining its base type.
        IEnumerable<IGrouping<Type, UnityEngine.Object>> type_group
            = objs.GroupBy(obj => obj.GetType());

        MemInfo mem_info = new MemInfo();
        mem_info.types = new List<TypeInfo>();
        mem_info.size = 0;

        foreach (IGrouping<Type, UnityEngine.Object> grp in type_group)
        {
            TypeInfo type_info = new TypeInfo()
            {
                type = grp.Key,
                objs = new List<ObjInfo>(),
                size = 0,
            };

            foreach (UnityEngine.Object obj in grp)
            {
                ObjInfo obj_info = new ObjInfo()
                {
                    obj = obj,
                    size = Profiler.GetRuntimeMemorySize(obj),
                    refs = new List<string>()
                };

                type_info.objs.Add(obj_info);
                type_info.size += obj_info.size;
            }

            // The comparator b.size - a.size orders largest first, and the same ordering is
            // applied to the types below.
            type_info.objs.Sort((a, b) => b.size - a.size);

            mem_info.types.Add(type_info);
            mem_info.size += type_info.size;
            // The count is summed over all groups and matches the number of objects returned by
            // FindObjectsOfTypeAll.
            mem_info.count += type_info.objs.Count;
        }

        mem_info.types.Sort((a, b) => b.size - a.size);

        return mem_info;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static resource.ResUseMap CollectResUse()
    {
        resource.ResUseMap mem_info = new resource.ResUseMap();

        resource.BundleManager.CollectResUse(mem_info);

        PluginMM.scene.CollectResUse(mem_info);

        mygui2.MyPanel2.CollectResUse(mem_info);

        UIPreloader.CollectResUse(mem_info);
        mygui2.UIResPool.CollectResUse(mem_info);

        return mem_info;
    }

    /// <summary>
    /// Only the group with the same exact runtime type is scanned, and objects match by Unity's ==
    /// operator. Returns null when nothing matches, and each lookup is a linear scan.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static ObjInfo FindObj(System.Object mem_info, System.Object obj)
    {
        Type type = obj.GetType();

        foreach (TypeInfo info in ((MemInfo)mem_info).types)
        {
            if (info.type != type)
                continue;

            foreach (ObjInfo obj_info in info.objs)
                if (obj_info.obj == (UnityEngine.Object)obj)
                    return obj_info;
        }

        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void AddResUse(System.Object mem_info, System.Object map)
    {
        // Each key is a resource URL. The URL is appended to the refs of every object listed under
        // it, so an object held by several resources collects several URLs.
        Dictionary<string, resource.ResUseInfo> dict = ((resource.ResUseMap)map).GetDict();

        foreach (var e in dict)
        {
            string url = e.Key;

            foreach (UnityEngine.Object obj in e.Value.GetObjs())
            {
                ObjInfo obj_info = FindObj(mem_info, obj);

                if (obj_info == null)
                    throw new Exception("Can't find object of resource " + obj);

                obj_info.refs.Add(url);
            }
        }
    }

    /// <summary>
    /// One snapshot entry: the object, its profiler size in bytes, and the URLs that AddResUse
    /// found referencing it.
    /// </summary>
    private class ObjInfo
    {
        public UnityEngine.Object obj;
        public int size;
        public List<string> refs;
    }

    /// <summary>
    /// Holds all objects of one runtime type, sorted largest first, with size as their sum.
    /// </summary>
    private class TypeInfo
    {
        public Type type;
        public List<ObjInfo> objs;
        public int size;
    }

    /// <summary>
    /// The whole snapshot: types sorted by total size, with the object count and byte total across
    /// all of them.
    /// </summary>
    private class MemInfo
    {
        public List<TypeInfo> types;
        public int count;
        public int size;
    }
}
