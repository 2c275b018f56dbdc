extern alias server;
using PackViewCharacter;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Other role: the server's answer to C2B_CHARACTERS_VIEW_OTHER fills OtherRoleModel for that role; the role panels
    // (top-1 page, free appear, wing, rank pages) draw the role's body effect and shenbing from it.
    [Collection("UnityPlayerLoop")]
    public class OtherRoleTests
    {
        [Fact]
        public void ViewOtherAnswerKeepsTheRolesBodyEffectAndShenbing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.other_role.model;
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.gcid = 7;
            try
            {
                var msg = new B2C_CHARACTERS_VIEW_OTHER();
                msg.character_simple = new ChSimple();
                msg.character_simple.gcid = 90417;
                msg.character_simple.id = 1;
                msg.character_simple.nick = "Bob";
                msg.character_simple.prof = 1;
                msg.item_simple = new ChItemSimple();
                msg.item_simple.size = 0;
                msg.item_simple.full_jl_level = 0;
                msg.item_simple.reach_jewel_lev = 0;
                msg.item_simple.reach_strong_lev = 0;
                msg.item_simple.items = new System.Collections.Generic.List<PackChItemBar.ChItemBar>();
                msg.item_simple.item_strongs = new System.Collections.Generic.List<PackChItemBar.ChItemStrong>();
                msg.qihun_yifu = 5;
                msg.shenbing_eid = 9;
                msg.title_id = 0;
                msg.bs_now_suit_id = 0;
                int opcode = (int)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER;
                // handed on as decoded (empty item bars): the item bar's field names are hidden strings, the codec cannot encode them
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, msg));
                Assert.Equal(5, model.GetCharacterBodyParticalExpire(90417));
                Assert.Equal(9, model.GetCharacterShenbing(90417));
            }
            finally
            {
                role_model.role = saved_role;
            }
        }

        // the server's answer to a view request: Bob, level 30, no equipment
        static B2C_CHARACTERS_VIEW_OTHER ViewOther(ulong gcid, int id)
        {
            var msg = new B2C_CHARACTERS_VIEW_OTHER();
            msg.character_simple = new ChSimple { gcid = gcid, id = id, nick = "Bob", prof = 1, level = 30 };
            msg.item_simple = new ChItemSimple { size = 0, full_jl_level = 0, reach_jewel_lev = 0, reach_strong_lev = 0 };
            msg.item_simple.items = new System.Collections.Generic.List<PackChItemBar.ChItemBar>();
            msg.item_simple.item_strongs = new System.Collections.Generic.List<PackChItemBar.ChItemStrong>();
            msg.title_id = 0;
            msg.bs_now_suit_id = 0;
            return msg;
        }

        // the role-info panel (OtherRolePanel, the top-1 page's `btn_avata`): a role of the same area opens it and its
        // character page shows the role the server told of; a role of another area is refused with a tip
        [Fact]
        public void RoleInfoPanelShowsTheViewedRoleOfTheSameAreaOnly()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.gcid = 7;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var shown = new System.Collections.Generic.List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                var msg = ViewOther(90418, 2);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER, msg)); // as decoded (see above)

                PluginMM.other_role.ShowRole((1UL << 32) | 90418); // another area
                Assert.DoesNotContain(shown, p => p is OtherRolePanel);
                PluginMM.other_role.ShowRole(90418);
                Assert.Contains(shown, p => p is OtherRolePanel);

                var panel = new OtherRolePanel();
                panel.SetRole(90418);
                go = PanelView.Show("otherrolepanel.json", panel);
                Assert.Equal("Bob Lv.30", PanelView.Find(go, "name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("30", PanelView.Find(go, "att_grade_n").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                PluginMM.other_role.HideDetailPanel();
                PluginApp.network = network;
                role_model.role = saved_role;
            }
        }

        // the role-info panel's character page (an arena opponent's ARENA_MAIN_PANEL_APPEAR_TOUCH, a chat role link):
        // a tap on `model` folds the equip bar (EquipBarViewLogic, bound to the page's `equip_bar`, which the view lacked)
        // and a second tap unfolds it
        [Fact]
        public void RoleInfoPageModelTapFoldsTheEquipBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.gcid = 7;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                var msg = ViewOther(90419, 3);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER, msg)); // as decoded (see above)
                var panel = new OtherRolePanel();
                panel.SetRole(90419);
                go = PanelView.Show("otherrolepanel.json", panel);
                UnityEngine.GameObject left = PanelView.Find(go, "left_bar_bg");
                Assert.True(left.activeSelf);
                PanelView.Click(go, "model");
                Assert.False(left.activeSelf);
                Assert.False(PanelView.Find(go, "UIGridRepeat31").activeSelf);
                PanelView.Click(go, "model");
                Assert.True(left.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                role_model.role = saved_role;
            }
        }

        // the role-info panel's character page of a role that wears a wing: the equip bar draws the wing's box
        // (`img_RoleWing`) with the wing's level and figure
        [Fact]
        public void RoleInfoPageDrawsTheViewedRolesWing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.gcid = 7;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("WingFigure", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "WingFigure.xml")));
            UnityEngine.GameObject go = null;
            try
            {
                var msg = ViewOther(90432, 5);
                msg.wing_base = new PackWing.ch_wing_view_info { level = 4, quality = 3, figure = 1, fight_capacity = 0 };
                msg.wing_base.figure_list = new System.Collections.Generic.List<uint> { 1 }; // the shipped wing figure 1
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER, msg)); // as decoded (see above)
                var panel = new OtherRolePanel();
                panel.SetRole(90432);
                go = PanelView.Show("otherrolepanel.json", panel);
                UnityEngine.GameObject wing = PanelView.Find(go, "img_RoleWing");
                Assert.True(wing.activeSelf);
                Assert.Equal("4", PanelView.Find(wing, "level").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(wing, "feiyi_icon").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                role_model.role = saved_role;
            }
        }

        // the role-info panel opened from a tapped role's menu (`askforhelp_btn`) shows at once, before the server's
        // answer: the answer (B2C_CHARACTERS_VIEW_OTHER) now redraws the shown panel with the role
        [Fact]
        public void RoleInfoPanelShownBeforeTheAnswerDrawsTheAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.gcid = 7;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new OtherRolePanel();
                panel.SetRole(90431);
                go = PanelView.Show("otherrolepanel.json", panel);
                Assert.Equal("", PanelView.Find(go, "name").GetComponent<UnityEngine.UI.Text>().text);

                var msg = ViewOther(90431, 4);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER, msg)); // as decoded (see above)
                Assert.Equal("Bob Lv.30", PanelView.Find(go, "name").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                role_model.role = saved_role;
            }
        }

        // a player in the scene (the server's `appear`) tapped in a safe scene: MainRoleControl hands it to
        // OtherRoleControl.ViewObj, which opens the other-role menu (viewotherrolepanel.json) with the role's name and,
        // for a woman of the same area, the flowers button; `askforhelp_btn` asks the server for the role
        [Fact]
        public void TappedRoleOpensTheMenuThatAsksForTheRole()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.gcid = 7;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var shown = new System.Collections.Generic.List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var sent = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                if (mygui2.UIChain.PanelList == null)
                    mygui2.UIChain.Init(); // as BaseApp's start: the panels' chain, which a hidden panel leaves
                ObjBehaviour obj = ShengBeiTests.PlayersInCity(77)[0];
                obj.Data.appear = new RoleAppearData { gcid = 77, nick = "Bob", prof = 1, gender = 2 };
                PluginMM.other_role.ViewObj(obj);
                var panel = (ViewOtherRolePanel)shown.Find(p => p is ViewOtherRolePanel);
                // the menu places itself beside the role's head on its canvas (the view's parent) as it shows: MyPanel2's
                // show binds the view built from its bundle, then puts it on the canvas and shows it
                var zip = new System.IO.MemoryStream();
                using (var archive = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
                using (var s = archive.CreateEntry("main.prefab").Open())
                {
                    string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
                    byte[] json = System.IO.File.ReadAllBytes(System.IO.Path.Combine(repo, "003_Assets", "ui", "viewotherrolepanel.json"));
                    s.Write(json, 0, json.Length);
                }
                var bundle = UnityEngine.AssetBundle.LoadFromMemory(zip.ToArray());
                var main = bundle.LoadAsset<UnityEngine.GameObject>("main");
                main.SetActive(false); // the template hidden as the prefab bundle loads it (DownloadItem.InitMainGo)
                go = UnityEngine.Object.Instantiate(main);
                bundle.Unload(false);
                PanelView.Bind(panel, go);
                go.transform.SetParent(new UnityEngine.GameObject("canvas", typeof(UnityEngine.RectTransform)).transform, false);
                go.SetActive(true);
                Assert.Equal("Bob", PanelView.Find(go, "nick_text").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(go, "flower_btn").activeSelf);

                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "askforhelp_btn");
                Assert.Contains(sent, x => x.Contains("C2B_CHARACTERS_VIEW_OTHER"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                PluginMM.other_role.HideDetailPanel();
                PluginApp.network = network;
                role_model.role = saved_role;
            }
        }

        // the other-role menu (a tapped role: OtherRoleControl.ShowViewPanel) is left by its close button (MyPanel2's
        // default btn_close): its code hides only after one of its actions, so a player who wanted none kept it
        [Fact]
        public void OtherRoleMenuClosesWithoutAnAction()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new ViewOtherRolePanel();
            panel.SetInfo(77, "Bob", 1, 1, 0, 0, null, null, null, UnityEngine.Vector2.zero, true, false, false);
            var go = PanelView.Show("viewotherrolepanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the settings' "hide others" (Stealth_Tog: BaseApp.config.show_other_appear) hides the other roles' looks in the
        // main city and the newcomer scene (scene sort 1): PluginApp's config update hands it to the objects each frame;
        // in other scenes they show whatever the setting
        [Fact]
        public void HideOthersSettingHidesOtherRolesOnlyInTheCity()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var saved = BaseApp.config;
            if (saved == null)
                BaseApp.config = new UnityEngine.GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
            var config = BaseApp.config;
            bool show = config.show_other_appear;
            var update = typeof(PluginApp).GetMethod("UpdateConfig", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            try
            {
                ObjBehaviour bob = ShengBeiTests.PlayersInCity(78)[0];
                config.show_other_appear = true;
                update.Invoke(null, null);
                Assert.True(bob.AppearVisibleSetting);
                config.show_other_appear = false;
                update.Invoke(null, null);
                Assert.False(bob.AppearVisibleSetting);

                PluginMM.scene.model.scene_base.scene_sort_id = 45; // a war scene
                update.Invoke(null, null);
                Assert.True(bob.AppearVisibleSetting);
            }
            finally
            {
                config.show_other_appear = show;
                BaseApp.config = saved;
            }
        }

        // another role picked as the main role's target (MainRoleControl.SetTarget, as a tap on an enemy role or the
        // skill bar's enum_enemy_next does) shows in the main UI's target info (target_info_root.json) with its name
        // and level: the info redraws on the target change (TargetChangeEvent, never subscribed before); its lock button locks it
        [Fact]
        public void TargetedRoleShowsInTheTargetInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            UnityEngine.GameObject go = null;
            var objs = ShengBeiTests.PlayersInCity(79, 80);
            try
            {
                main_field.SetValue(PluginMM.mainRole, objs[0]);
                objs[1].Data.appear = new RoleAppearData { gcid = 80, nick = "Bob", prof = 1, gender = 2, level = 12 };
                go = PanelView.Show("target_info_root.json", new mainui.TargetInfoLogic());
                UnityEngine.GameObject role = PanelView.Find(go, "bg_role");
                Assert.False(role.activeSelf);

                PluginMM.mainRole.SetTarget(objs[1], false);
                Assert.True(role.activeSelf);
                Assert.Equal("Bob", PanelView.Find(role, "nick").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("12", PanelView.Find(role, "lv_num").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(role, "btn_lock"); // outside a peace scene the lock button locks the target
                Assert.True(PluginMM.mainRole.LockTarget);
            }
            finally
            {
                PluginMM.mainRole.LockTarget = false;
                PluginMM.mainRole.SetTarget(null, false);
                main_field.SetValue(PluginMM.mainRole, main_role);
                PanelView.Hide(go);
            }
        }
    }
}
