extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using PackChPet;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // A feature's panel as the game shows it: its view (a shipped ui/*.json) read from a bundle and built as MyPanel2's
    // show builds it, then bound to a new logic of the panel; Show(out PetZhRongMainPanel) is the pet lineup panel
    // (function 66, 003_Assets/ui/petzhrongmainpanel.json), whose role's pets come from the server's pet list (fight
    // pet 11 in bar 0, which the lineup list selects).
    static class PanelView
    {
        internal static void Dispatch(PBBase.CPBMessageInfo info, PBBase.IPBData msg, OpCodes_S2C opcode)
        {
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(info, msg, (int)opcode)));
        }

        // a main socket whose requests show their fields in the net log, and a watch on it: each sent request of that
        // opcode goes into sent; the returned call puts the network, config and log back
        public static Action WatchSends(string opcode, List<string> sent)
        {
            var network = PluginApp.network;
            PluginApp.network = new Network();
            typeof(Network).GetField("_sock", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(PluginApp.network, new Net.GameSocket("main", false));
            var config = App.config;
            bool dump = PBLoggerConsole.g_bDumpTableTxt;
            App.config = new Config();
            PBLoggerConsole.g_bDumpTableTxt = true;
            Application.LogCallback on_log = (text, stack, type) => { if (text.Contains(opcode)) sent.Add(text); };
            Application.logMessageReceived += on_log;
            return () =>
            {
                Application.logMessageReceived -= on_log;
                PluginApp.network = network;
                App.config = config;
                PBLoggerConsole.g_bDumpTableTxt = dump;
            };
        }

        // the open-function table the server pushes (it replaces the whole table): these functions open
        public static void OpenFuncs(params int[] ids)
        {
            var funcs = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
            funcs.arr_open_func = new List<PackOpenFunc.OpenFuncInfo>();
            foreach (int id in ids)
                funcs.arr_open_func.Add(new PackOpenFunc.OpenFuncInfo { open_func_id = id, condition = 1 });
            Dispatch(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), funcs, OpCodes_S2C.M2C_OPENFUNC_BASE_INFO);
        }

        static readonly System.Reflection.FieldInfo _notice_view = typeof(NoticeControl).GetField("m_noticeview", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        static readonly System.Reflection.FieldInfo _last_tip = typeof(NoticeControl).GetField("m_lastTip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        static object _saved_notice;

        // binds a page or panel to a view built in the test, as MyPanel2's show binds its own
        public static void Bind(mygui2.UILogic logic, GameObject go)
        {
            typeof(mygui2.UILogic).GetMethod("Bind1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(logic, new object[] { go });
        }

        // the notice's tips caught: a notice view as NoticeControl.initNoticeView shows it takes the game's place (Tip
        // gives the tip it showed last); NoticeBack puts the game's view back
        public static GameObject Notice()
        {
            _saved_notice = _notice_view.GetValue(BaseMM.notice);
            var notice_go = Node(null, "notice_alert");
            Node(notice_go, "text_list").AddComponent<UnityEngine.UI.List>();
            var notice = new NoticeView();
            Bind(notice, notice_go);
            _notice_view.SetValue(BaseMM.notice, notice);
            return notice_go;
        }

        public static object Tip()
        {
            return _last_tip.GetValue(BaseMM.notice);
        }

        public static void NoticeBack(GameObject notice_go)
        {
            _notice_view.SetValue(BaseMM.notice, _saved_notice);
            _last_tip.SetValue(BaseMM.notice, null);
            UnityEngine.Object.DestroyImmediate(notice_go);
        }

        public static void SendPets()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PetBaseMap.Clear();
            DB.ParseAndInitCsvData("PetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetBase.xml")));
            DB.ParseAndInitCsvData("PetTianfuBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetTianfuBase.xml"))); // the tianfu pet 1001's huanhua gives
            var pet = new ChPetSimple();
            pet.id = 11;
            pet.pet_id = 1001;
            pet.level = 5;
            var msg = new M2C_CH_PET_ALLINFO_GET();
            msg.arr_ch_pet = new List<ChPetSimple> { pet };
            msg.fight_ch_pet_id = 11;
            msg.en_own_pet_num = 50;
            msg.is_en_dress_bw_red_flag = false;
            msg.is_free_ref_jitan_num = false;
            msg.chaos_num = 0;
            msg.x_pet_exp_2_1silver = 4;
            Dispatch(M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CH_PET_ALLINFO_GET);
        }

        // the equipment table (EquipZBBase) as shipped, its rows also items, mapped by id as DB.PostLoad_SelectRole maps
        // them (the item cache has no removal: rows already mapped stay)
        public static void LoadEquipment()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.EquipZBBaseList.Clear();
            DB.ParseAndInitCsvData("EquipZBBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipZBBase.xml")));
            foreach (entity.EquipZBBase item in DB.EquipZBBaseList)
                if (!DB.EquipBaseMap.HasKey(item.id))
                    DB.EquipBaseMap.Add(item.id, item);
        }

        static bool _bundles_ready;
        static entity.Character _saved_role;

        public static void Hide(GameObject go)
        {
            if (go != null)
                UnityEngine.Object.DestroyImmediate(go);
            PluginMM.role.model.role = _saved_role;
        }

        public static GameObject Show(out PetZhRongMainPanel panel)
        {
            return Show("petzhrongmainpanel.json", out panel);
        }

        // another panel of the pet feature, built from its shipped view the same way (e.g. the pet panel)
        public static GameObject Show<T>(string view, out T panel) where T : mygui2.UILogic, new()
        {
            panel = new T();
            return Show(view, panel);
        }

        // the panel closed (MyPanel2's hide unbinds it: OnTerm) and shown again on the same object (OnInit)
        public static GameObject Reopen(string view, mygui2.UILogic panel, GameObject go)
        {
            typeof(mygui2.UILogic).GetMethod("Unbind1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(panel, null);
            UnityEngine.Object.DestroyImmediate(go);
            return Show(view, panel);
        }

        // a panel whose fields its opener sets before it shows, built from its shipped view the same way; hidden: the
        // view's template hidden as the game's prefab bundle loads it (its objects wake only when shown)
        public static GameObject Show(string view, mygui2.UILogic panel, bool hidden = false)
        {
            var go = Load(view, hidden);
            Bind(panel, go);
            go.SetActive(true); // as MyPanel2's show, once the panel is placed on its canvas
            return go;
        }

        // a shipped view built as MyPanel2's show builds it, not yet bound: a page inside it is bound with Bind(page,
        // Find(root, name)) as its parent's code binds it
        public static GameObject Load(string view, bool hidden = false)
        {
            Ready();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var s = archive.CreateEntry("main.prefab").Open())
            {
                byte[] json = File.ReadAllBytes(Path.Combine(repo, "003_Assets", "ui", view));
                s.Write(json, 0, json.Length);
            }
            _saved_role = PluginMM.role.model.role;
            if (_saved_role == null)
            {
                PluginMM.role.model.role = new entity.Character(); // the logged-in role (its head shows in the list)
                PluginMM.role.model.role.prof = 1;
                PluginMM.role.model.role.gender = 1;
            }
            if (DB.HeadPortraitBaseList.Count == 0)
                DB.ParseAndInitCsvData("HeadPortraitBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "HeadPortraitBase.xml")));
            var bundle = AssetBundle.LoadFromMemory(zip.ToArray());
            var main = bundle.LoadAsset<GameObject>("main");
            if (hidden)
                main.SetActive(false);
            var go = UnityEngine.Object.Instantiate(main);
            bundle.Unload(false);
            return go;
        }

        // the bundles and the lists' item cache, as Show makes them, for a page built in code (no view ships for it)
        public static void Ready()
        {
            if (!_bundles_ready && (_bundles_ready = true))
            {
                resource.BundleManager.Init(); // as BaseApp's start: the panel's pictures ask for their bundles
                if (resource.FileManager.GetFileList() == null)
                    resource.FileManager.SetFilelist(new resource.FileList(), false); // no pictures shipped: each is missing
            }
            if (UnityEngine.UI.List.item_cache == null)
            {
                ItemCache.instance.Init(mygui2.UIResPool.instance); // as BaseApp's start: the lists' items come from the cache
                UnityEngine.UI.List.item_cache = ItemCache.instance;
            }
        }

        // the node at a path under parent, made where it is missing: the children a page's code looks up, for pages
        // that no view holds
        public static GameObject Node(GameObject parent, string path)
        {
            foreach (string name in path.Split('/'))
            {
                var t = parent == null ? null : parent.transform.Find(name);
                if (t == null)
                {
                    var go = new GameObject(name);
                    go.AddComponent<RectTransform>();
                    if (parent != null)
                        go.transform.SetParent(parent.transform, false);
                    t = go.transform;
                }
                parent = t.gameObject;
            }
            return parent;
        }

        public static GameObject Find(GameObject root, string name)
        {
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
                if (t.name == name)
                    return t.gameObject;
            return null;
        }

        // a tap on the named button, and the panel whose hide it started (null when none)
        public static mygui2.MyPanel2 ClickHides(GameObject root, string name)
        {
            mygui2.MyPanel2 hidden = null;
            Action<mygui2.MyPanel2> on_hide = p => hidden = p;
            mygui2.MyPanel2.OnStartPlayHideEvent += on_hide;
            try { Click(root, name); }
            finally { mygui2.MyPanel2.OnStartPlayHideEvent -= on_hide; }
            return hidden;
        }

        // a tap on the named button, as the player's touch gives it
        public static void Click(GameObject root, string name)
        {
            var ped = new PointerEventData(EventSystem.current);
            ped.button = PointerEventData.InputButton.Left;
            Find(root, name).GetComponent<UnityEngine.UI.Button>().OnPointerClick(ped);
        }
    }
}
