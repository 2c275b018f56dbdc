/*
 * Loads a scene described by an XML file and builds its GameObjects, lightmaps and optional
 * small-map camera. CollectSubItems drives the load as a coroutine: LoadXml gets a parsed XmlInfo
 * from the static cache or by downloading and parsing it, then the shield mask, prefab bundles,
 * lightmap bundles and small-map texture are requested, and GameObjects are created under a root
 * parked far below the origin as their bundles finish. The Visible setter moves that root to the
 * origin; on the first show it also builds the lightmap table and static batches. Static fog and
 * batching flags are shared by every instance. Destroy calls Unload, which destroys the root and
 * the lightmap entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace resource
{
    // 场景导出工具：×××/调试菜单/UFO场景工具/演示/Export Scene（包含灯光信息）
    public class SceneBundle2 : BaseBundle
    {
		/// <summary>
		/// One per &lt;go&gt; entry, in the same order as XmlInfo.go_infos. Entries that use the
		/// same prefab string share one bundle. The tag is recorded when the object is created, and
		/// EnableLights reads it later.
		/// </summary>
		class GoInst
		{
			public GoInfo info;
			public PrefabBundle bundle;
			public GameObject go;
			public string tag;
		}
		/// <summary>
		/// One per parsed &lt;lightmap&gt; entry, in lm_infos order. Position i becomes
		/// LightmapEntry slot i in InitLightmaps. A bundle is null when its attribute was absent.
		/// </summary>
		class LmInst
		{
			public SingleBundle near_bundle;
			public SingleBundle far_bundle;
		}

        const long MAX_MS_PER_FRAME = 5;

        /// <summary>
        /// Built by the static CreateGo. A missing pos defaults to zero and a missing scale to one.
        /// </summary>
        class GoInfo
            /// 场景里的物件（对应XML里面的<go>节点）
        {
            public string name;
            public string prefab;
            public Vector3 pos;
            public Quaternion rot;
            public Vector3 scale;
            /// <summary>
            /// Null means the attribute was absent, and the prefab's own setting is then left as it
            /// is. The value "0" gives false; any other value gives true.
            /// </summary>
            public bool? mr_enabled;	// MeshRenderer是否可用
            public bool? mc_enabled;	// MeshCollider是否可用

            public string group;	// 例如“SignBoard”
            public CameraInfo camera_info;

            /// <summary>
            /// An axis counts as positive at zero, so a scale of (0, 1, 1) returns true.
            /// </summary>
            public bool IsScalePositive
            {
                get
                {
                    return scale.x >= 0 && scale.y >= 0 && scale.z >= 0;
                }
            }
        }

        class LightmapInfo
        {
            /// <summary>
            /// InitLightmaps places entries by their position in lm_infos, not by this parsed
            /// value.
            /// </summary>
            public int index;   // 场景中的灯光索引（每个 LightmapSetting 对应一个）
            public string near;  // 近灯光图片名
            public string far;   // 远灯光图片名
        }

        class LightmapAttribInfo
        {
            /// <summary>
            /// Looked up in InitLightmaps with the key from GameObjectUtils.GetLightmapKey. The
            /// final renderer index is index plus LightmapEntry.DataStart, so index 2 with
            /// DataStart 5 gives 7.
            /// </summary>
            public string key;  // key 是由 go 的名字拼接起来构成的
            public int index;  // 场景中的灯光索引（与LightmapInfo中的index无关）
            public Vector4 offset;  // 灯光开始所在的位置，取值范围(0,0)到(1,1)
        }

        /// <summary>
        /// Filled from the attributes of an &lt;rs&gt; element. Any attribute that is absent keeps
        /// the C# default, for example a transparent black color or fog off.
        /// </summary>
        class MyRenderSettings
        {
            public bool fog;
            public FogMode fogMode;
            public Color fogColor;
            public float fogDensity;
            public float fogStartDistance;
            public float fogEndDistance;

            public Color ambientLight;

            /// <summary>
            /// Records has_fog even when use_fog turns fog off, so the static flag still tells
            /// whether the scene defines fog. Fog parameters are copied only when fog is set, but
            /// ambient light is always copied.
            /// </summary>
            public void Apply()
            {
                has_fog = fog;
                if (has_fog)
                {
                    RenderSettings.fogMode = fogMode;
                    RenderSettings.fogColor = fogColor;
                    RenderSettings.fogDensity = fogDensity;
                    RenderSettings.fogStartDistance = fogStartDistance;
                    RenderSettings.fogEndDistance = fogEndDistance;
                }

                // With use_fog false and fog true, has_fog becomes true while RenderSettings.fog
                // stays false.
                RenderSettings.fog = use_fog && has_fog;
                RenderSettings.ambientLight = ambientLight;
            }
        }

        /// <summary>
        /// Width and height are in pixels. AddSmallMapCamera divides them by the screen size to get
        /// a viewport rect.
        /// </summary>
        class SmallMapInfo
        {
            public GoInfo go_info;	// 在场景里的Camera的Info
            public int width;
            public int height;
        }

        /// <summary>
        /// A non-zero fov picks a perspective camera. Otherwise the camera is orthographic and uses
        /// size, which is 0 when the attribute is absent.
        /// </summary>
        class CameraInfo
        {
            public float fov;	// fov 和 size 二选一（如果填了fov，就会创建透视效果的摄像机）
            public float size;
        }

        /// <summary>
        /// Parsed once per XML path and shared through s_xml_cache by every instance that loads the
        /// same scene while it stays cached. Instances only read it after parsing.
        /// </summary>
        class XmlInfo
        {
            public string scene_name;

            public List<GoInfo> go_infos = new List<GoInfo>();
            /// <summary>
            /// Holds each distinct prefab string once. Its Count is the prefab term in GetTotal.
            /// </summary>
            public HashSet<string> prefab_names = new HashSet<string>();   // “Character/spider/spider_run.go(MrAAF6B1DABEAA4d85BC2EFC096D5CC5D7)”之类

            public List<LightmapInfo> lm_infos = new List<LightmapInfo>();
            /// <summary>
            /// Filled with Dictionary.Add during parsing, so a repeated key in the XML throws.
            /// </summary>
            public Dictionary<string, LightmapAttribInfo> lm_attribs = new Dictionary<string, LightmapAttribInfo>();
            public MyRenderSettings render_settings = null;

            /// <summary>
            /// Set by each &lt;go&gt; that has camera data plus both width and height, so the last
            /// such element wins.
            /// </summary>
            public SmallMapInfo smap_info = null;
            public CameraInfo camera_info = null;
        }
        // 缓存每个场景的信息（省内存）
        static CachedDictionary<string, XmlInfo> s_xml_cache = new CachedDictionary<string, XmlInfo>(10);



        /// <summary>
        /// Must be set before loading starts. When true, the shield download is skipped, _mask
        /// stays null and GetMapMask returns null.
        /// </summary>
        public bool dont_load_mask = false;
        /// <summary>
        /// When true, CollectSubItems ends once the bundles are requested. No root or GameObjects
        /// are created.
        /// </summary>
        public bool dont_create_go = false;

        /// <summary>
        /// Null until LoadXml succeeds. HasProgress, GetTotal and GetLoaded treat null as "not
        /// parsed yet".
        /// </summary>
        XmlInfo _xml_info;
        /// <summary>
        /// Created on the first show by InitLightmaps, and destroyed in Unload.
        /// </summary>
        LightmapEntry _lm_entry;

        DownloadItem _mask;
        /// <summary>
        /// Index-aligned with _xml_info.go_infos. AddSmallMapCamera depends on this alignment to
        /// find the camera's instance.
        /// </summary>
        List<GoInst> _go_inst;
        List<LmInst> _lm_inst;
        SingleBundle _smap_tex_bundle;
        Camera _smap_camera;
        /// <summary>
        /// Every sub-bundle this scene requested, including lightmaps and the small-map texture.
        /// The wait loop, CollectResUse and OnSpeedUp walk it. A shared prefab appears only once.
        /// </summary>
        List<BaseBundle> _all_bundles;
        /// <summary>
        /// Progress counters read by GetLoaded. Both are reset at the start of each load and in
        /// Unload.
        /// </summary>
        int _num_bundle_loaded = 0;
        int _num_go_created = 0;

        public static bool use_fog = true;     // 是否使用雾效
        public static bool has_fog = false;     // 场景里是否设置了雾效
        public static bool use_batch = true;    // 是否要进行批处理（更新一些材质时需要把该变量设成false）

        /// <summary>
        /// Group nodes sit at local zero under the root, so moving only the root carries every
        /// created object out of view.
        /// </summary>
        private static Vector3 _hidden_pos = new Vector3(0f, -2000f, 0f);
        private static Vector3 _visible_pos = Vector3.zero;

        private GameObject _root;
        /// <summary>
        /// One child of the root per group name, created by GetCombineParent. Each is a candidate
        /// for static batching on the first show.
        /// </summary>
        private List<GameObject> _combine_roots;

        /// <summary>
        /// A scratch list reused by GetCombineChildren. It is cleared before and after use, so it
        /// keeps no references between calls.
        /// </summary>
        static List<MeshFilter> s_mf_list = new List<MeshFilter>();
        
        //检查是否包含碰撞体
        static List<MeshCollider> s_mc_list = null;


        [System.Obsolete("别在用这个了")]
        public SceneBundle2(string config) : this(config, false) { }
        /// <summary>
        /// _alive stays true until Destroy. CollectResUse returns nothing once it is false.
        /// </summary>
        public SceneBundle2(string config, bool is_fastest)
            : base(config, is_fastest, false)
        {
            _alive = true;
        }
        bool _alive;
        public bool Alive { get { return _alive; } }
        /// <summary>
        /// Resets both visibility flags before Unload destroys the root and lightmap entry and
        /// drops every reference.
        /// </summary>
        public void Destroy()
        {
            _alive = false;
            _visible = false;
            _init_show = false;
            Unload();
        }


        bool _visible = false;
        /// <summary>
        /// Becomes true on the first show, so lightmap setup and static batching run only once per
        /// load.
        /// </summary>
        bool _init_show;
        /// <summary>
        /// 设置隐藏和显示
        /// </summary>
        public bool Visible
        {
            get
            {
                return _visible;
            }

            // Does nothing when the value does not change. Every show reapplies render settings,
            // lightmaps and lights, because RenderSettings is global. Hiding turns lightmaps and
            // lights off but leaves render settings as they are.
            set
            {
                if (_visible == value)
                    return;

                _visible = value;
                if (_visible)
                {
                    if (_init_show == false)
                    {
                        _init_show = true;
                        InitLightmaps();

                        // Batching is skipped when use_batch is false or on low-memory devices.
                        // Those objects then stay unbatched for this load, since _init_show is
                        // already set.
                        if (use_batch && !QualityUtils.IsLowMem)
                        {
                            foreach (var root in _combine_roots)
                            {
                                // A group with only one direct child is not passed to
                                // StaticBatchingUtility.Combine.
                                if (root.transform.childCount > 1)
                                {
                                    var children = GetCombineChildren(root);
                                    StaticBatchingUtility.Combine(children, root);
                                }
                            }
                        }
                    }

                    // "显示" 实际上是把 场景 从很远的地方搬到了 Vector3.zero
                    _root.transform.position = _visible_pos;

                    SetRenderSettings();
                    EnableLightmaps(true);
                    EnableLights(true);
                }
                else
                {
                    // "隐藏" 实际上是把 场景 挪到了很远的地方
                    _root.transform.position = _hidden_pos;

                    EnableLightmaps(false);
                    EnableLights(false);
                }
            }
        }

        /// <summary>
        /// Collects the GameObject of every MeshFilter under root, including inactive ones and root
        /// itself. The result has one entry per MeshFilter.
        /// </summary>
        GameObject[] GetCombineChildren(GameObject root)
        {
            List<MeshFilter> list = s_mf_list;
            list.Clear();
            root.GetComponentsInChildren<MeshFilter>(true, list);
            GameObject[] result = new GameObject[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                result[i] = list[i].gameObject;
            }
            list.Clear();
            return result;
        }

        /// <summary>
        /// _lm_entry is null before the first show, and also when the scene has no lightmaps.
        /// </summary>
        void EnableLightmaps(bool bShow)
        {
            if (_lm_entry != null)
                _lm_entry.SetVisible(bShow);
        }

        /// <summary>
        /// Without an &lt;rs&gt; element, fog is turned off and ambient light is set to white.
        /// has_fog keeps whatever the last Apply wrote.
        /// </summary>
        void SetRenderSettings()
        {
            if (_xml_info.render_settings != null)
                _xml_info.render_settings.Apply();
            else
            {
                RenderSettings.fog = false;
                RenderSettings.ambientLight = Color.white;
            }
        }

        /// <summary>
        /// Uses the tag stored in CreateGo rather than reading go.tag again. Unity's bool check
        /// skips objects that have been destroyed.
        /// </summary>
        void EnableLights(bool active)
        {
            for (int i = 0; i < _go_inst.Count; i++)
            {
                var inst = _go_inst[i];
                if (inst.tag == "Light")
                {
                    var go = inst.go;
                    if (go)
                        go.SetActive(active);
                }
            }
        }

        protected override UnityEngine.Object OnBuild()
        {
            // 防止被误清掉
            return _root;
        }

        // 获得场景根节点（需显示场景后才能获得）
        public UnityEngine.GameObject GetRoot()
        {
            return _root;
        }

        /// <summary>
        /// Copies the world position and rotation of a "Main Camera" placed directly under the
        /// root. If none is found, an error is logged and t is left unchanged.
        /// </summary>
        public void SetMainCameraPos(Transform t)
        {
            var go = Find("Main Camera", true);
            if (go != null)
            {
                t.position = go.transform.position;
                t.rotation = go.transform.rotation;
            }
        }

        /// <summary>
        /// Builds a path from the root's name, so name may contain "/" to reach a group child.
        /// GameObject.Find only returns active objects, so lights hidden by CreateGo are not found.
        /// </summary>
        public GameObject Find(string name, bool raise_error)
        {
            var go = GameObject.Find(_root.name + "/" + name);
            if (raise_error && go == null)
                Log.LogError("cant find name:" + name);
            return go;
        }

        /// <summary>
        /// Returns null while the mask is still downloading, when it failed, or when it was never
        /// requested.
        /// </summary>
        public byte[] GetMapMask()
        {
            if (_mask != null && _mask.IsDone && !_mask.HasError)
                return _mask.Bytes;
            return null;
        }

        /// <summary>
        /// Stays false when dont_load_mask prevented the download.
        /// </summary>
        public bool IsMaskDone { get { return _mask != null && _mask.IsDone; } }

        SmallMapInfo smap_info { get { return _xml_info.smap_info; } }
        public bool HasSmallMap
        {
            get { return smap_info != null; }
        }
        /// <summary>
        /// Null until AddSmallMapCamera runs at the end of CollectSubItems.
        /// </summary>
        public Camera GetSmallMapCamera()
        {
            return _smap_camera;
        }
        /// <summary>
        /// Asserts that the scene defines a small map, then builds the texture from the ".tex"
        /// bundle.
        /// </summary>
        public Texture2D GetSmallMapTexture()
        {
            Assert.AssertObj(smap_info, "small_map_info");
            return _smap_tex_bundle.Build() as Texture2D;
        }
        /// <summary>
        /// Finds the instance through the GoInfo's position in go_infos. The Camera already exists
        /// because smap_info is only set on entries that carry fov or size. The rect is anchored
        /// bottom-left, so width 256 on a 1024-pixel-wide screen gives 0.25.
        /// </summary>
        void AddSmallMapCamera()
        {
            var info = smap_info;
            var goinfo = info.go_info;
            int index = _xml_info.go_infos.IndexOf(goinfo);
            var inst = _go_inst[index];
            var go = inst.go;
            var camera = go.GetComponent<Camera>();
            camera.rect = new Rect(0, 0, (float)info.width / Screen.width, (float)info.height / Screen.height);
            _smap_camera = camera;
        }

        /// 这些相机仅当作数据储存，正式用途由 CameraControl 接管
        void AddCamera(GameObject go, CameraInfo info)
        {
            // Added disabled with depth 999, so it renders nothing until other code enables it.
            var camera = go.AddComponent<Camera>();
            camera.enabled = false;
            camera.depth = 999;

            // fov 60 gives a perspective camera with a 60-degree view. Only size 10 gives an
            // orthographic size of 10. When both are given, fov wins.
            if (info.fov != 0f)
            {
                camera.isOrthoGraphic = false;
                camera.fieldOfView = info.fov;
            }
            else
            {
                camera.isOrthoGraphic = true;
                camera.orthographicSize = info.size;
            }
        }

        public override void CollectResUse(ResUseInfo info)
        {
            if (!_alive)
            {   // 这是Bug！
                return;
            }
            // Sub-bundles report their own use first.
            if (_all_bundles != null)
            {
                foreach (BaseBundle item in _all_bundles)
                {
                    item.CollectResUse(info);
                }
            }

            // Then every MeshFilter and SkinnedMeshRenderer under the root, inactive ones
            // included, adds its shared mesh.
            var list = new List<Component>();
            _root.GetComponentsInChildren<Component>(true, list);
            foreach (var c in list)
            {
                var mf = c as MeshFilter;
                if (mf != null)
                {
                    info.AddObj(mf.sharedMesh);
                }
                else
                {
                    var smr = c as SkinnedMeshRenderer;
                    if (smr != null)
                    {
                        info.AddObj(smr.sharedMesh);
                    }
                }
            }
        }

        /// <summary>
        /// Destroying the root also destroys every created GameObject and group node. Counters
        /// return to zero so a new load starts fresh.
        /// </summary>
        void Unload()
        {
            _xml_info = null;
            if (_lm_entry != null)
            {
                _lm_entry.Destroy();
                _lm_entry = null;
            }
            _mask = null;
            _go_inst = null;
            _lm_inst = null;
            _smap_tex_bundle = null;
            _smap_camera = null;
            _all_bundles = null;
            _num_bundle_loaded = 0;
            _num_go_created = 0;
            if (_root)
            {
                UnityEngine.Object.Destroy(_root);
                _root = null;
            }
            _combine_roots = null;
            StopSubItems();
        }

        /// <summary>
        /// Passes the speed-up request on to every sub-bundle that has been requested.
        /// </summary>
        protected override void OnSpeedUp()
        {
            if (_all_bundles != null)
            {
                foreach (BaseBundle item in _all_bundles)
                {
                    item.Speedup();
                }
            }
        }

        // 获得场景以来的资源列表（在编辑器里面有大用处）
        public void GetDependRes(List<string> list)
        {
            string scene = _config.ToLower();   // 这是绝对路径
            if (_mask != null)
            {
                list.Add(_mask.info.rel_pathname);
            }
            string rel;
            foreach (var inst in _go_inst)
            {
                if (inst.info.prefab != null)
                {
                    rel = PrefabBundle.GetResName(inst.info.prefab);
                    if (!list.Contains(rel))
                    {
                        list.Add(rel);
                    }
                }
            }
            foreach (var inst in _xml_info.lm_infos)
            {
                if (inst.near != null)
                {
                    rel = scene + "-" + inst.near + ".lm";
                    list.Add(rel);
                }
                if (inst.far != null)
                {
                    rel = scene + "-" + inst.far + ".lm";
                    list.Add(rel);
                }
            }
            if (_xml_info.smap_info != null)
            {
                rel = scene + ".tex";
                list.Add(rel);
            }
        }

        void LogLoad(string fmt, params object[] args)
        {
        }

        protected override IEnumerator CollectSubItems()
        {
            // The config is lowercased before it is used in any resource name, so "scenes/" plus
            // the lowercased config plus ".xml" is the cache key and download path.
            string scene = _config.ToLower();
            string xml_name = "scenes/" + scene + ".xml";
            LogLoad("load xml:{0}", xml_name);
            // A failed XML download leaves _xml_info null, and the load stops here.
            yield return Task.Call(LoadXml(xml_name));
            if (_xml_info == null)
                yield break;

            if (!dont_load_mask)	// 棋牌游戏里的场景就没有这个 mask
            {
                // The number before the first '_' in the scene name picks the mask, so "101_town"
                // loads "shield/101.shield". A name without '_' or with a non-numeric prefix
                // throws.
                int port = int.Parse(scene.Substring(0, scene.IndexOf('_')));
                string mask_name = "shield/" + port + ".shield";
                LogLoad("load mask:{0}", mask_name);
                _mask = AddDownload(mask_name);
                // Waits for completion whether or not the download fails. GetMapMask checks for
                // the error later.
                while (!_mask.IsDone)
                    yield return null;
            }

            _go_inst = new List<GoInst>();
            _lm_inst = new List<LmInst>();
            _all_bundles = new List<BaseBundle>();
            _num_bundle_loaded = 0;
            _num_go_created = 0;

            LogLoad("load bundles");

            // Maps each prefab string to its bundle so later entries with the same string reuse
            // the bundle instead of requesting it again.
            var prefab_dict = new Dictionary<string, PrefabBundle>();	// 把相同的路径缓存起来
            foreach (var goinfo in _xml_info.go_infos)
            {
                var inst = new GoInst();
                inst.info = goinfo;
                _go_inst.Add(inst);

                if (goinfo.prefab == null)
                    continue;

                if (prefab_dict.TryGetValue(goinfo.prefab, out inst.bundle))
                {
                    continue;
                }
                string res_name = PrefabBundle.GetResName(goinfo.prefab);
                var pfb = BundleManager.GetBundle(res_name, _is_fastest, typeof(PrefabBundle), "ScenePrefabBundle") as PrefabBundle;
                prefab_dict.Add(goinfo.prefab, pfb);
                inst.bundle = pfb;

                // Resetting state to 0 makes the wait loop treat the bundle as not yet used for
                // this scene. The loop sets it to 1 after creating objects.
                pfb.NeedInitGo = false;
                pfb.state = 0;
                _all_bundles.Add(pfb);

                // Without the fastest flag, bundles load one after another. With it, every request
                // is issued at once and the wait loop below catches up.
                if (!_is_fastest)
                {
                    while (!pfb.IsDone)
                        yield return null;
                }

                // Gives the download manager a frame when too many new items were started this
                // frame.
                if (DownloadManager.IsTooManyNewItemsThisFrame)
                {
                    yield return null;
                }
            }

            LogLoad("load lightmaps");
            foreach (var info in _xml_info.lm_infos)
            {
                var inst = new LmInst();
                _lm_inst.Add(inst);

                if (info.near != null)
                {
                    string res_name = scene + "-" + info.near + ".lm";
                    var bundle = BundleManager.GetBundle<SingleBundle>(res_name, _is_fastest);
                    inst.near_bundle = bundle;
                    _all_bundles.Add(inst.near_bundle);
                    if (!_is_fastest)
                    {
                        while (!bundle.IsDone)
                            yield return null;
                    }
                }

                if (info.far != null)
                {
                    string res_name = scene + "-" + info.far + ".lm";
                    var bundle = BundleManager.GetBundle<SingleBundle>(res_name, _is_fastest);
                    inst.far_bundle = bundle;
                    _all_bundles.Add(inst.far_bundle);
                    if (!_is_fastest)
                    {
                        while (!bundle.IsDone)
                            yield return null;
                    }
                }

                if (DownloadManager.IsTooManyNewItemsThisFrame)
                {
                    yield return null;
                }
            }
            if (_xml_info.smap_info != null)
            {
                LogLoad("load small map");
                // Created directly rather than through BundleManager. It is added to _all_bundles,
                // so the wait loop and CollectResUse still see it.
                _smap_tex_bundle = new SingleBundle(scene + ".tex", _is_fastest);
                _all_bundles.Add(_smap_tex_bundle);

                if (!_is_fastest)
                {
                    while (!_smap_tex_bundle.IsDone)
                        yield return null;
                }
            }

            if (dont_create_go)
                yield break;

            // The root is named after the scene's name attribute. Find and SetMainCameraPos build
            // their paths from this name.
            _root = new GameObject(_xml_info.scene_name);
            // 先"隐藏"
            _root.transform.position = _hidden_pos;
            _combine_roots = new List<GameObject>();
            _visible = false;

            LogLoad("wait bundles");

            // Each pass marks every newly finished bundle with state 1, counts it, and creates all
            // instances that use it. Lightmap and texture bundles have no instances, so they are
            // only counted. The loop ends on the first pass that finds every bundle done.
            while (true)
            {
                bool all_done = true;
                foreach (var b in _all_bundles)
                {
                    if (!b.IsDone)
                    {
                        all_done = false;
                        continue;
                    }

                    if (b.state == 1)   // 已经创建过
                        continue;

                    b.state = 1;    // 已完成

                    ++_num_bundle_loaded;
                    bool is_first = true;
                    foreach (var inst in _go_inst)
                    {
                        if (inst.bundle != b)
                            continue;

                        if (inst.go != null)
                            continue;

                        CreateGo(inst, is_first);
                        is_first = false;
                    }

                    // A long scan can stop mid-list for a frame. Bundles already marked state 1
                    // are skipped when the scan continues.
                    if (FrameTime.IsFrameTimeout)
                    {
                        yield return null;
                    }
                }

                if (all_done)
                    break;

                yield return null;
            }

            LogLoad("create remain gos");
            // What remains here is mainly entries without a prefab. They have no bundle, so
            // CreateGo gives them an empty GameObject.
            foreach (var inst in _go_inst)
            {
                if (inst.go != null)
                    continue;

                CreateGo(inst, false);
                if (FrameTime.IsFrameTimeout)
                {
                    yield return null;
                }
            }

            // Runs only after every instance exists, since it looks up the camera's object by
            // index.
            if (_xml_info.smap_info != null)
            {
                LogLoad("add small-map camera");
                AddSmallMapCamera();
            }

            LogLoad("done");
        }

        /// <summary>
        /// Builds from the bundle when there is one. An empty GameObject replaces a failed build,
        /// with an error logged, or stands in for an entry with no prefab. The object is then
        /// named, parented, placed and activated from its GoInfo.
        /// </summary>
        void CreateGo(GoInst inst, bool is_first)
        {
            var go = inst.go;
            var info = inst.info;

            if (go == null)
            {
                if (inst.bundle != null)
                {
                    inst.go = go = inst.bundle.Build() as GameObject;
                    if (go == null)
                    {
                        Log.LogError("Can not build go! bundle:{0}", inst.bundle);
                    }
                }

                if (go == null)
                {
                    inst.go = go = new GameObject();
                }
            }
            var parent_go = GetCombineParent(info);
            if (info.name != null)
                go.name = info.name;
            else
            {
                // Without a name attribute, the raw prefab string becomes the object's name.
                go.name = info.prefab;
            }

            // 1 只允许开启 MeshRenderer 和 SkinnedMeshRenderer
            // 2 无"Walkable"标签的 BoxCollider 和 MeshCollider 是不能开启的
            if (info.mr_enabled != null && go.renderer)	// 重复置为false perfab里会为空
                go.renderer.enabled = info.mr_enabled.Value;
            // Only applied when the attribute was given and the object has a collider.
            if (info.mc_enabled != null && go.collider)
                go.collider.enabled = info.mc_enabled.Value;

            var tf = go.transform;
            // Parenting keeps the world position, so the next line sets the local position from
            // the XML.
            tf.parent = parent_go.transform;
            tf.localPosition = info.pos;
            // The root and group nodes have identity rotation, so setting the world rotation here
            // gives the same result as setting the local one.
            if (tf.rotation != info.rot)
            {
                tf.rotation = info.rot;
            }
            if (tf.localScale != info.scale)
            {
                tf.localScale = info.scale;
            }

            // 灯光要先隐藏，什么时候需要什么时候用
            inst.tag = go.tag;
            // Lights start inactive; EnableLights turns them on when the scene is shown. Any other
            // object is activated even if the prefab saved it inactive.
            if (inst.tag == "Light")
                go.SetActive(false);
            else 
                go.SetActive(true);

            if (info.camera_info != null)
            {
                AddCamera(go, info.camera_info);
            }
            ++_num_go_created;
        }

	    /// <summary>
        /// 检测go中是否包含碰撞体
	    /// </summary>
	    /// <param name="go"></param>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        void CheckGo(GameObject go)
        {
	    	// Only objects whose name starts with "assets_" and does not contain "collider" are
	    	// checked. The Conditional attribute removes calls to this method outside the editor.
	    	string path = go.name;
	    	if(!path.StartsWith("assets_"))
	    		return;
	    	
	    	if(path.Contains("collider"))
	    		return;
	    		
            // 如果找到碰撞体就报出错误
			if(s_mc_list == null) s_mc_list = new List<MeshCollider>(); 
	    	// A static scratch list created on first use, and cleared after each check.
	    	List<MeshCollider> list = s_mc_list;
	    	go.GetComponentsInChildren (true, list);
	    	if(list.Count > 0)
	    	{
	    		//判断凸碰撞体会自动消除掉的.
	    		bool tooShow = list.Find(x => x.convex == false) != null;
	    		// Logs only when at least one MeshCollider among the descendants, inactive ones
	    		// included, is not convex.
	    		if( tooShow)
	    		{
                    Log.LogError("go 中包含碰撞体, go:{0}", go);
		    	}
	    	}
			list.Clear();
		}

        // 取得组父节点（每个 GroupName 对应一个在 Root 下面的节点）
        GameObject GetCombineParent(GoInfo info)
        {
            // Looks up an existing group node by name in a linear scan. A new one is placed at the
            // root's local origin with identity rotation, so children keep their XML transforms.
            if (info.group != null)
            {
                var gn = info.group;

                foreach (var go in _combine_roots)
                {
                    if (go.name == gn)
                        return go;
                }

                var new_go = new GameObject(gn);
                new_go.transform.parent = _root.transform;
                new_go.transform.localPosition = Vector3.zero;
                new_go.transform.localRotation = Quaternion.identity;
                _combine_roots.Add(new_go);
                return new_go;
            }

            // Objects without a group go directly under the root.
            return _root;
        }

        void InitLightmaps()
        {
			Log.AddTempLog("_lm_infos:{0}", _lm_entry);
            // A scene with no <lightmap> entries creates no LightmapEntry, so _lm_entry stays
            // null.
            int count = _lm_inst.Count;
            if (count == 0)
                return;

            _lm_entry = new LightmapEntry("SceneBundle-" + _config, count);
            // If Create fails, no lightmap data or renderer indices are set.
            if (!_lm_entry.Create(true))
                return;

            // Slot i gets the textures from the i-th LmInst. A missing near or far bundle leaves
            // that texture null.
            for (int i = 0; i < count; i++)
            {
                var inst = _lm_inst[i];
                var data = new LightmapData();
                if (inst.near_bundle != null)
                {
                    data.lightmapNear = inst.near_bundle.Build() as Texture2D;
                }
                if (inst.far_bundle != null)
                {
                    data.lightmapFar = inst.far_bundle.Build() as Texture2D;
                }

                _lm_entry.SetData(i, data);
            }

            // Ids follow _go_inst order but only count objects that exist. If all three of the
            // first three exist, the third gets 3. GetLightmapKey uses these ids to build the keys
            // found in lm_attribs.
            var table = new Dictionary<Transform, int>();
            foreach (var inst in _go_inst)
            {
                if (inst.go)
                {
                    int id = table.Count + 1;   // 确保不为0
                    table.Add(inst.go.transform, id);
                }
            }

            // Converts scene-relative indices to global ones: attrib index 0 with DataStart 4
            // gives lightmapIndex 4.
            int dst_start = _lm_entry.DataStart;

			// 以下代码要结合GameObjectUtils.GetLightmapKey一起看
            var list = _root.GetComponentsInChildren<MeshRenderer>();
            foreach (var mr in list)
            {   // 是对渲染器设置灯光
                if (!mr.enabled)
                {
                    continue;
                }
                string key = GameObjectUtils.GetLightmapKey(mr, table);
                LightmapAttribInfo info = null;
                if (_xml_info.lm_attribs.TryGetValue(key, out info))
                {
                    mr.lightmapIndex = info.index + dst_start;
                    mr.lightmapTilingOffset = info.offset;
                }
                else
                {
                    // 255 is Unity's value for "no lightmap", so a renderer whose key is not found
                    // is drawn unlightmapped.
                    mr.lightmapIndex = 255;
                }

            }
        }

        /// <summary>
        /// Progress is meaningful only once the XML has been parsed or taken from the cache.
        /// </summary>
        public bool HasProgress { get { return _xml_info != null; } }
        /// <summary>
        /// Returns a fixed 300 before parsing, while GetLoaded returns 0. After parsing, 4 distinct
        /// prefabs and 50 objects give 4 + 50 / 5 = 14.
        /// </summary>
        public override float GetTotal()
        {
            if (_xml_info == null)
                return 300;
            int num_prefabs = _xml_info.prefab_names.Count;
            int num_gos = _xml_info.go_infos.Count;
            return num_prefabs + num_gos / 5f;
        }

        /// <summary>
        /// Adds one per finished bundle, lightmap and texture bundles included, plus one fifth per
        /// created object.
        /// </summary>
        public override float GetLoaded()
        {
            if (_xml_info == null)
                return 0;

            return _num_bundle_loaded + _num_go_created / 5f;
        }

        /// <summary>
        /// A cache hit skips both the download and the parse. Only a parse that ran to completion
        /// is added to the cache, so a failed download is retried on the next load.
        /// </summary>
        IEnumerator LoadXml(string xml_name)
        {
            // 先从缓存里面找
            _xml_info = s_xml_cache.Get(xml_name);
            if (_xml_info == null)
            {
                var dl = this.AddDownload(xml_name);
                while (!dl.IsDone)
                    yield return null;

                if (dl.HasError)
                    yield break;

                var text = dl.Text;
                var info = new XmlInfo();
                yield return Task.Call(ParseXml(text, info, _is_fastest));

                _xml_info = info;

                s_xml_cache.Add(xml_name, info);
            }
        }

        /// <summary>
        /// Scans for the &lt;scene&gt; element, takes its name attribute, then hands the same
        /// reader to ReadSceneElement. That call reads to the end of the document, so the outer
        /// loop finishes right after it.
        /// </summary>
        static IEnumerator ParseXml(string str, XmlInfo info, bool is_fastest)
        {
            var sr = new StringReader(str);
            var xr = XmlReader.Create(sr);
            while (xr.Read())
            {
                if (xr.NodeType == XmlNodeType.Element)
                {
                    if (xr.Name == "scene")
                    {
                        while (xr.MoveToNextAttribute())
                        {
                            if (xr.Name == "name")
                                info.scene_name = xr.Value;
                        }
                        yield return Task.Call(ReadSceneElement(info, xr, is_fastest));
                    }
                }

                // This loop yields on frame timeout even in fastest mode. ReadSceneElement does
                // not.
                if (FrameTime.IsFrameTimeout)
                {
                    yield return null;
                }
            }
            yield break;
        }

        /// <summary>
        /// Handles &lt;go&gt;, &lt;lightmap&gt;, &lt;lm_attrib&gt; and &lt;rs&gt; wherever they
        /// appear after &lt;scene&gt;, using attributes only, and ignores any other element.
        /// </summary>
        static IEnumerator ReadSceneElement(XmlInfo xml_info, XmlReader xr, bool is_fastest)
        {
            while (xr.Read())
            {
                if (xr.NodeType == XmlNodeType.Element)
                {
                    if (xr.Name == "go")
                    {
                        string prefab = null;
                        string pos = null;
                        string rot = null;
                        string scale = null;
                        string name = null;
                        string mr_enabled = null;
                        string mc_enabled = null;
                        string width = null;
                        string height = null;
                        string fov = null;
                        string size = null;
                        string group = null;
                        while (xr.MoveToNextAttribute())
                        {
                            if (xr.Name == "prefab")
                                prefab = xr.Value;
                            else if (xr.Name == "pos")
                                pos = xr.Value;
                            else if (xr.Name == "rot")
                                rot = xr.Value;
                            else if (xr.Name == "scale")
                                scale = xr.Value;
                            else if (xr.Name == "name")
                                name = xr.Value;
                            else if (xr.Name == "mr_enabled")
                                mr_enabled = xr.Value;
                            else if (xr.Name == "mc_enabled")
                                mc_enabled = xr.Value;
                            else if (xr.Name == "width")
                                width = xr.Value;
                            else if (xr.Name == "height")
                                height = xr.Value;
                            else if (xr.Name == "fov")
                                fov = xr.Value;
                            else if (xr.Name == "size")
                                size = xr.Value;
                            else if (xr.Name == "group")
                                group = xr.Value;
                        }

                        // A <go> with neither prefab nor name is dropped. Its camera attributes
                        // are dropped with it.
                        if (prefab != null || name != null)
                        {
                            var goinfo = CreateGo(prefab, pos, rot, scale, name, mr_enabled, mc_enabled, group);
                            xml_info.go_infos.Add(goinfo);

                            if (fov != null || size != null)    // 有相机信息。（有3个摄像机，一个用来小地图，一个用来截图，最后一个是想挂在邮箱身上）
                            {
                                goinfo.camera_info = CreateCameraInfo(fov, size);

                                // A small map needs both width and height as well as camera data.
                                if (width != null && height != null)
                                {
                                    var smap_info = CreateSmallMap(goinfo, width, height);
                                    xml_info.smap_info = smap_info;
                                }
                            }

                            if (prefab != null)
                            {
                                xml_info.prefab_names.Add(prefab);
                            }
                        }
                    }
                    else if (xr.Name == "lightmap")
                    {
                        string indexNO = null;
                        string near = null;
                        string far = null;
                        while (xr.MoveToNextAttribute())
                        {
                            if (xr.Name == "index")
                                indexNO = xr.Value;
                            else if (xr.Name == "near")
                                near = xr.Value;
                            else if (xr.Name == "far")
                                far = xr.Value;
                        }

                        // Needs near or far. CreateLm then parses index, and int.Parse throws when
                        // it is missing.
                        if (near != null || far != null)
                        {
                            var info = CreateLm(indexNO, near, far);
                            xml_info.lm_infos.Add(info);
                        }
                    }
                    else if (xr.Name == "lm_attrib")
                    {
                        string key = null;
                        string index = null;
                        string offset = null;
                        while (xr.MoveToNextAttribute())
                        {
                            if (xr.Name == "key")
                                key = xr.Value;
                            else if (xr.Name == "index")
                                index = xr.Value;
                            else if (xr.Name == "offset")
                                offset = xr.Value;
                        }

                        // int.Parse on the index and Dictionary.Add on the key run for every
                        // <lm_attrib>, so a missing index or a repeated key throws.
                        var info = CreateLmAttrib(key, index, offset);
                        xml_info.lm_attribs.Add(key, info);
                    }
                    else if (xr.Name == "rs")
                    {
                        // Each <rs> replaces the previous one, so the last one in the file wins.
                        // fogMode is read as the integer value of Unity's FogMode enum.
                        var info = new MyRenderSettings();

                        while (xr.MoveToNextAttribute())
                        {
                            if (xr.Name == "fog")
                                info.fog = DataParse.GetBool(xr.Value);
                            else if (xr.Name == "fogMode")
                                info.fogMode = (FogMode)int.Parse(xr.Value);
                            else if (xr.Name == "fogColor")
                                info.fogColor = DataParse.GetColor(xr.Value);
                            else if (xr.Name == "fogDensity")
                                info.fogDensity = float.Parse(xr.Value);
                            else if (xr.Name == "fogStartDistance")
                                info.fogStartDistance = float.Parse(xr.Value);
                            else if (xr.Name == "fogEndDistance")
                                info.fogEndDistance = float.Parse(xr.Value);
                            else if (xr.Name == "ambientLight")
                                info.ambientLight = DataParse.GetColor(xr.Value);
                        }

                        xml_info.render_settings = info;
                    }
                }

                // Only yields outside fastest mode, so fastest loads parse this part in a single
                // frame.
                if (!is_fastest && FrameTime.IsFrameTimeout)
                {
                    yield return null;
                }
            }

            yield break;
        }

        /// <summary>
        /// Turns the raw attribute strings into a GoInfo. Position and scale fall back to zero and
        /// one when absent. The enable flags stay null unless given.
        /// </summary>
        static GoInfo CreateGo(
            string prefab,
            string pos,
            string rot,
            string scale,
            string name,
            string mr_enabled,
            string mc_enabled,
            string group)
        {
            var info = new GoInfo();
            info.prefab = prefab;
            info.pos = DataParse.GetVector3(pos, Vector3.zero);
            info.rot = DataParse.GetQuaternion(rot);
            info.scale = DataParse.GetVector3(scale, Vector3.one);
            info.name = name;
            info.group = group;
            if (mr_enabled != null)
                info.mr_enabled = mr_enabled != "0";
            if (mc_enabled != null)
                info.mc_enabled = mc_enabled != "0";
            return info;
        }

        /// <summary>
        /// int.Parse throws on a missing or non-numeric index. Near and far are kept as name
        /// fragments for the ".lm" resource names.
        /// </summary>
        static LightmapInfo CreateLm(
            string index,
            string near,
            string far)
        {
            return new LightmapInfo()
            {
                index = int.Parse(index),
                near = near,
                far = far,
            };
        }

        /// <summary>
        /// Index is scene-relative; InitLightmaps adds DataStart. Offset becomes the renderer's
        /// lightmapTilingOffset.
        /// </summary>
        static LightmapAttribInfo CreateLmAttrib(
            string key,
            string index,
            string offset)
        {
            return new LightmapAttribInfo()
            {
                key = key,
                index = int.Parse(index),
                offset = DataParse.GetVector4(offset),
            };
        }

        /// <summary>
        /// Both values are in pixels and must parse as integers, or int.Parse throws.
        /// </summary>
        static SmallMapInfo CreateSmallMap(
            GoInfo go_info,
            string width,
            string height)
        {
            return new SmallMapInfo()
            {
                go_info = go_info,
                width = int.Parse(width),    // 不能写死，有些摄像机分辨率不同
                height = int.Parse(height),
            };
        }

        /// <summary>
        /// An absent value stays 0, so fov "0" or no fov at all gives an orthographic camera in
        /// AddCamera.
        /// </summary>
        static CameraInfo CreateCameraInfo(string fov, string size)
        {
            var info = new CameraInfo();
            if (fov != null)
            {
                info.fov = float.Parse(fov);
            }
            if (size != null)
            {
                info.size = float.Parse(size);
            }
            return info;
        }
    }
}
