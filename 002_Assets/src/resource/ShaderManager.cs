/*
 * Keeps a name-to-Shader map that material code reads through Find. Init fills it with the
 * built-in names in sdr_names via Shader.Find, skipping and logging any that are missing.
 * AddShaders later adds or overwrites entries with shaders from a downloaded item. Find first
 * rewrites a requested name through ChangeName, which depends on CanUseCutout, and returns null
 * with an error log when the name is absent. GetOpenGLVersion caches a short version string parsed
 * from the device version.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


namespace resource { 
public static class ShaderManager
{
    /// <summary>
    /// Init looks up only these names; other shaders enter the map through AddShaders.
    /// </summary>
    static readonly string[] sdr_names = new string[]{
        "Mobile/Diffuse",
        "Mobile/Diffuse (Double Side)",
        "Mobile/Particles/Multiply",
        "Mobile/Particles/Alpha Blended", //黑色抗锯齿。。。
        "Mobile/Particles/Additive",
        "Mobile/Particles/Additive Offset",
        "Mobile/Particles/VertexLit Blended",
        "Particles/Additive", // 带冲撞光不带释放光
        "Transparent/VertexLit",  // 带载入光及冲撞光的半透明
        "Transparent/ZTest (Double Side)",
        "Transparent/Diffuse",
        "Transparent/Diffuse (Double Side)",
        "Transparent/Cutout/VertexLit",
        "Transparent/Cutout/Diffuse",
        "Transparent/Cutout/Diffuse (Double Side)",
        "Seltenor/Terrain/FirstPass",
        "Seltenor/Terrain/FirstPass2",
        "Seltenor/Terrain/FirstPass3",
        "Unlit/Texture",
        "Unlit/Texture-Color",
        "Unlit/Transparent Cutout",
        "Unlit/Transparent",
        "UV Anim Add",
        "Anim GUI",
        "XShield",
        "XRay",
        "obvelor/illum_nofog",
        "HeatDistort",
        "TestBed/Dissolve/Dissolve Diffuse",
        "Lines/Colored Blended",
    };

    static Dictionary<string, Shader> sdr_map = new Dictionary<string, Shader>();

    public static void Init()
    {
        foreach(var name in sdr_names) {
            var shader = Shader.Find(name);
            if(shader == null) {
                Log.LogError("ShaderManage.Init, lost shader:{0}", name);
                continue;
            }
            // Add throws on an existing key, so Init must run once and before AddShaders stores
            // any of these names.
            sdr_map.Add(name, shader);
        }
    }

    public static void AddShaders(DownloadItem item)
    {

        // The item is also kept in BundleManager's shared list alongside shared texture items.
        BundleManager.AddShareItem(item);

        // 记录到_share_texs中
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("AddShaders, rel_pathname:{0}\n", item.RelPathname);

        foreach(var obj in item.AllObjs) {
            var sdr = obj as Shader;
            if (sdr != null) {
                if(!sdr.isSupported) {
                    // In the editor an unsupported bundled shader is replaced with the local one
                    // of the same name. On devices it is kept and stored anyway, only logged.
                    if(Application.isEditor) {
                        string sdr_name = sdr.name;
                        sdr = Shader.Find(sdr_name);
                        if(sdr == null) {
                            Log.LogError("AddShaders, cant repair shader! name:{0}, rel_pathname:{1}", sdr_name, item.RelPathname);
                            continue;
                        }
                    } else {
                        Log.LogError("AddShaders, shader not support! name:{0}, rel_pathname:{1}", sdr.name, item.RelPathname);
                    }
                }
                // The indexer overwrites, so a bundled shader replaces the one Init found under
                // the same name.
                sdr_map[sdr.name] = sdr;
                sb.AppendFormat("  {0}, is_support:{1}\n", sdr, sdr.isSupported);
            }
        }
        Log.LogInfo(sb.ToString());
    }

    public static Shader Find(string name, bool change_name = true)
    {
        if (change_name) {
            // Pass change_name false to look up the exact name without remapping.
            name = ChangeName(name);
        }

        Shader shader;
        if(sdr_map.TryGetValue(name, out shader)) {
            return shader;  
        } else {
            Log.LogError("Lost shader name:{0}", name);
            return null;
        }
    }

    public static Material CreateMaterial(string sdr_name)
    {
        Shader sdr  = Find(sdr_name);
        Material mtl = new Material(sdr);
        // HideAndDontSave keeps the material out of the hierarchy and out of unused-asset
        // unloading, so the caller must destroy it.
        mtl.hideFlags = HideFlags.HideAndDontSave;
        return mtl;
    }

    // 是否能使用cutout，如果不能，则用ztest代替
    // adreno 205；GeForce GT 520M；其他？
    public static bool CanUseCutout {
        get {
            // 小米2S能看全身水手; adreno 205；
            // ios平台也用不了
            // nVidia GeForce 9500M GT; 9600M GT; Quadro FX 3500M;
            if(SystemInfo.graphicsDeviceName.Equals("adreno 205"))
                return false;

            return true;
        }
    }

    static string _opengl_ver = null;


    // 获取opengl版本
    public static string GetOpenGLVersion()
    {
        // The device string is parsed once and the result is cached for later calls.
        if(_opengl_ver == null) {
            // string OpenGL ES 2.0V@66.0 AU@04.06.01 (CL@5432)"
            // string OpenGL ES 3.0 APPLE-2.1 [2.20.11]"
            // string OpenGL ES 2.0 APPLE-1.4.26"
            // string NVIDIA Tegra 0.0 NVIDIA 12.6MR1 NVIDIA
            string ver = SystemInfo.graphicsDeviceVersion;
            string tag = "OpenGL ES ";
            int st = ver.IndexOf(tag);
            if(st >= 0) {
                // Takes the three characters after the tag: "OpenGL ES 3.0 APPLE-2.1 [2.20.11]"
                // gives "3.0". A string without the tag, e.g. "NVIDIA Tegra …", becomes "0.0
                // NVIDIA Tegra …".
                _opengl_ver = ver.Substring(st + tag.Length, 3);
            } else {
                _opengl_ver = "0.0 " + ver;
            }
        }

        return _opengl_ver;
    }

    // 如果shader是这些shader，那么当unity生成了SetPropertyBlock的Material后，就无法unload该资源了，会导致下层render crash
    // 因此要特殊处理，做专门的归还Material。上层只需要调用EffectBundle.GetMaterial即可
    public static bool IsPropertyBlockModifyMaterial(Shader sdr)
    {
        string name = sdr.name;
        // Compares the exact shader name; only these two names return true.
        return name == "Transparent/ZTest (Double Side)"
            || name == "Transparent/Cutout/VertexLit"
            ;
    }


    static string ChangeName(string name)
    {
        // Names not matched by any branch are returned unchanged.
        if(name == "Diffuse") {
            name = "Mobile/Diffuse";    // 默认使用Mobile/Diffuse
        } else if (name.StartsWith("Particles")) {
            if (name == "Particles/Additive (Soft)") {
                name = "Mobile/Particles/Additive";
            } else if (name == "Particles/Alpha Blended") {
                name = "Mobile/Particles/Alpha Blended";
            }
        } else if (name.StartsWith("Transparent")) {
            if(name == "Transparent/Cutout/VertexLit" || 
               name == "Transparent/Cutout/Diffuse" || 
               name == "Transparent/Cutout/Diffuse (Double Side)" || 
               name == "Transparent/ZTest (Double Side)"
               ) 
            {
                // With cutout available, "Transparent/ZTest (Double Side)" becomes
                // "Transparent/Cutout/Diffuse (Double Side)" and "Transparent/Cutout/VertexLit"
                // becomes "Transparent/Cutout/Diffuse". Without it, all four names become
                // "Transparent/ZTest (Double Side)".
                if (CanUseCutout) {
                    if (name.Contains("(Double Side)")) {
                        name = "Transparent/Cutout/Diffuse (Double Side)";
                    } else {
                        name = "Transparent/Cutout/Diffuse";
                    }
                } else {
                    name = "Transparent/ZTest (Double Side)";
                }
            }
        } else if(name == "Mobile/Unlit (Supports Lightmap)") {
            name = "Mobile/Diffuse";
        }

        return name;
    }
}
}
