extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackGoddess;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Goddesses: the server's goddess info reaches GoddessModel through the opcode map, as the game joins it; the
    // goddess rows come from the GoddessBase table.
    [Collection("UnityPlayerLoop")]
    public class GoddessTests
    {
        static ChGoddess God(int id, int goddess_id, int level)
        {
            var g = new ChGoddess();
            g.id = id;
            g.goddess_id = goddess_id;
            g.level = level;
            return g;
        }

        internal static void LoadTables()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("GoddessBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GoddessBase.xml")));
        }

        internal static void RecvGoddessInfo()
        {
            var msg = new M2C_GODDESS_GET_GODDESS_INFO();
            msg.goddesses = new List<ChGoddess> { God(1, 101, 1), God(2, 102, 0) };
            msg.temples = new List<Temple>();
            msg.believe = new List<Believe>();
            msg.max_ns_num = 10;
            msg.max_sd_num = 3;
            msg.follow_ns = 2;
            var conf = new goddess_conf();
            conf.max_level = 10;
            conf.normal_exp = 1;
            conf.add_exp = 1;
            conf.coin_rate = 1;
            msg.conf = conf;
            PanelView.Dispatch(M2C_GODDESS_GET_GODDESS_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_GODDESS_GET_GODDESS_INFO);
        }

        [Fact]
        public void ServerGoddessInfoFillsModelWithTableRows()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var model = PluginMM.goddess.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnGoddessUpdate += on_update;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // the logged-in role: a goddess's power is reckoned by its profession
            try
            {
                RecvGoddessInfo();

                Assert.Equal(1, updates);
                Assert.Equal(10, model.max_godnum);
                Assert.Equal(2, model.follow_god_id);
                Assert.Equal(2, model.roleGodessList.Count);
                Assert.Equal(new[] { 102, 101 }, model.roleGodessList.ConvertAll(g => g.goddess_id).ToArray()); // better quality first
                Assert.Equal("goddess 101", model.GetGodInfoByid(1).baseinfo.goddess_nick);
                Assert.True(model.GetGodInfoByid(1).fightforce > 0);
                Assert.Equal(GoddessPlace.NullPlace, model.GetGodInfoByid(1).placeid); // in no temple
            }
            finally
            {
                model.OnGoddessUpdate -= on_update;
                PluginMM.role.model.role = role;
            }
        }

        // An upgrade answer raises the goddess and takes away the goddesses eaten for it.
        [Fact]
        public void UpgradeAnswerRaisesGoddessAndRemovesEatenOnes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var model = PluginMM.goddess.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            try
            {
                RecvGoddessInfo();
                int power = model.GetGodInfoByid(1).fightforce;

                var msg = new M2C_GODDESS_UPGRADE();
                msg.upgrade_goddess = God(1, 101, 2);
                msg.eated_ids = new List<int> { 2 };
                int opcode = (int)OpCodes_S2C.M2C_GODDESS_UPGRADE;
                object decoded = Wire.EncodeDecode(M2C_GODDESS_UPGRADE.GetPBMsgInfo(), msg, opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));

                Assert.Single(model.roleGodessList);
                Assert.Equal(2, model.roleGodessList[0].level);
                Assert.True(model.roleGodessList[0].fightforce > power);
                Assert.Null(model.GetGodInfoByid(2));
            }
            finally
            {
                PluginMM.role.model.role = role;
            }
        }

        // the main UI's goddess bar (fight layouts) shows the role's goddess skills (effects_ex, table SkillBase) only
        // with function 318 open; its tap uses the next one
        [Fact]
        public void SkillBarShowsWithItsFunctionAndTapUsesTheSkill()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("SkillBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "SkillBase.xml")));
            var role = PluginMM.role.model.role;
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            var refined = new UnityEngine.GameObject("UguiRefined(Clone)", typeof(UnityEngine.RectTransform)); // the engine's UI root the bars place themselves by
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => logs.Add(text);
            UnityEngine.GameObject go = null, go2 = null;
            try
            {
                PluginMM.role.model.role = new entity.Character();
                PluginMM.role.model.role.level = 1;
                PluginMM.role.model.role.effects_ex = new entity.EffectsEx();
                var skill = new entity.BianshenSkill();
                skill.id = 80101;
                skill.level = 1;
                PluginMM.role.model.role.effects_ex.goddess_skills = new List<entity.BianshenSkill> { skill };
                main_field.SetValue(PluginMM.mainRole, new UnityEngine.GameObject("main_role").AddComponent<ObjBehaviour>());
                var open = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
                var f = new PackOpenFunc.OpenFuncInfo();
                f.open_func_id = 318;
                f.condition = 0; // closed
                open.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { f };
                int op = (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), open, op)));
                go = PanelView.Show("god_bar_root.json", new GoddessSkillBarLogic());
                Assert.False(go.activeSelf);

                f.condition = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), open, op)));
                go2 = PanelView.Show("god_bar_root.json", new GoddessSkillBarLogic());
                Assert.True(go2.activeSelf);
                UnityEngine.Application.logMessageReceived += on_log;
                PluginMM.mainRole.LockInput(true); // the role's fight itself is not part of the bar
                PanelView.Click(go2, "skillitem");
                Assert.Contains(logs, x => x.Contains(":80101:goddess skill 1:8000:1000:8"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginMM.mainRole.LockInput(false);
                PanelView.Hide(go);
                PanelView.Hide(go2);
                UnityEngine.Object.Destroy(refined);
                main_field.SetValue(PluginMM.mainRole, main_role);
                PluginMM.role.model.role = role;
            }
        }

        // the goddess panel's taohao page (GoddessTaohaoLogic, taohao in goddesspanel.json; bound alone: the panel's show
        // stops at the bag): the server's makeup answer starts the page's exp play (OnMakeupResp, which nothing subscribed)
        class TaohaoPage : GoddessTaohaoLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
            public bool Playing { get { return IsTaskRuning("taohaoEffect"); } }
            public void Close() { Unbind1(); } // as the goddess panel's hide unbinds its pages
        }

        [Fact]
        public void MakeupAnswerPlaysOnTheTaohaoPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var root = PanelView.Load("goddesspanel.json");
            var go = PanelView.Find(root, "taohao");
            var value = PanelView.Find(go, "value").GetComponent<UnityEngine.UI.Text>();
            var page = new TaohaoPage();
            try
            {
                page.BindTo(go);
                go.SetActive(true);
                var msg = new M2C_GODDESS_MAKE_UP();
                msg.goddess_info = new Goddess();
                msg.goddess_info.id = 101; // a goddess the role has no makeup of
                msg.goddess_info.is_reward = false;
                msg.goddess_info.level = 1;
                msg.goddess_info.num = 1;
                int op = (int)OpCodes_S2C.M2C_GODDESS_MAKE_UP;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_GODDESS_MAKE_UP.GetPBMsgInfo(), msg, op)));
                Assert.True(page.Playing);

                // the page opened a second time (the panel closed and opened again) plays a makeup answer once: its
                // handler goes with the page (OnTerm); a second handler stopped the first play, whose end set the exp
                page.Close();
                page.BindTo(go);
                value.text = "";
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_GODDESS_MAKE_UP.GetPBMsgInfo(), msg, op)));
                Assert.True(page.Playing);
                Assert.Equal("", value.text); // was the exp's end at once
            }
            finally
            {
                PanelView.Hide(root);
            }
        }

        // the goddess page (GoddessMainLogic, goddess in goddesspanel.json): the answer to a goddess-bag extension redraws
        // its count (OnUpdateNum, which nothing subscribed to the model's OnGodMaxNumUpdate)
        class MainPage : GoddessMainLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void ExtendAnswerRedrawsTheGoddessCount()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.goddess.model;
            var goddesses = model.roleGodessList;
            model.roleGodessList = new List<ChGoddessInfo>(); // no goddess: the page draws only its count
            var root = PanelView.Load("goddesspanel.json");
            var num = PanelView.Find(root, "num_text").GetComponent<UnityEngine.UI.Text>();
            var page = new MainPage();
            try
            {
                page.BindTo(root.transform.Find("goddess").gameObject); // (its tab's toggle has the same name)
                var msg = new M2C_GODDESS_PACKAGE_EXTEND();
                msg.max_ns_num = 12;
                int op = (int)OpCodes_S2C.M2C_GODDESS_PACKAGE_EXTEND;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_GODDESS_PACKAGE_EXTEND.GetPBMsgInfo(), msg, op)));
                Assert.Equal("0/12", num.text);
            }
            finally
            {
                PanelView.Hide(root);
                model.roleGodessList = goddesses;
            }
        }

        // the goddess page in its shipped view (menu_goddess, the goddess tab): its head list selects and scrolls to the
        // first goddess, which needs the head item's toggle in the list's group and the ScrollRect the list moves with,
        // then draws the count and the selected goddess's name
        [Fact]
        public void GoddessPageSelectsItsFirstGoddessInTheView()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            RecvGoddessInfo();
            PluginMM.role.model.role = role;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("goddesspanel.json", new MainPage());
                Assert.Equal("2/10", PanelView.Find(go, "num_text").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Contains("goddess 102", PanelView.Find(go, "name_text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the goddess makeup info (M2C_GODDESS_GET_MAKE_UP_INFO, a push no request asks for) makes each goddess below
        // purple a makeup goddess; the goddess page's pick then sums her makeup rows (GoddessMakeup), which no shipped
        // table held: the pick threw before it set the split and follow buttons
        [Fact]
        public void GoddessPagePicksAGoddessAfterTheMakeupInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.GoddessMakeupList.Clear();
            DB.ParseAndInitCsvData("GoddessMakeup", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GoddessMakeup.xml")));
            DB.GoddessMakeupDict.Clear();
            foreach (entity.GoddessMakeup row in DB.GoddessMakeupList) // as DB.PostLoad_EnterGame maps them
            {
                List<entity.GoddessMakeup> rows;
                if (!DB.GoddessMakeupDict.TryGetValue(row.goddess_id, out rows))
                    DB.GoddessMakeupDict[row.goddess_id] = rows = new List<entity.GoddessMakeup>();
                rows.Add(row);
            }
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            RecvGoddessInfo(); // goddess 2 (102, level 0) shown first, goddess 1 (101, level 1) second
            PluginMM.role.model.role = role;
            var makeup = new M2C_GODDESS_GET_MAKE_UP_INFO();
            makeup.goddess_list = new List<Goddess> { new Goddess { id = 101, is_reward = false, level = 1, num = 0 } };
            PanelView.Dispatch(M2C_GODDESS_GET_MAKE_UP_INFO.GetPBMsgInfo(), makeup, OpCodes_S2C.M2C_GODDESS_GET_MAKE_UP_INFO);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("goddesspanel.json", new MainPage());
                PanelView.Find(go, "glist_item1").GetComponent<UnityEngine.UI.Toggle>().isOn = true; // the player picks it
                Assert.True(PanelView.Find(go, "split_btn").activeSelf);
                Assert.Equal("GODDESS_FOLLOW", PanelView.Find(PanelView.Find(go, "follow_btn"), "Text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.goddess.model.OnRestart();
            }
        }

        // the goddess page's follow button (follow_btn sends C2M_GODDESS_FOLLOW): the answer redraws the page, whose
        // button then offers the other way (onViewUpdate, which nothing subscribed to the model's OnGoddessUpdate)
        [Fact]
        public void FollowAnswerRedrawsTheFollowButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            RecvGoddessInfo(); // goddess 2 (shown first) followed
            PluginMM.role.model.role = role;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("goddesspanel.json", new MainPage());
                var text = PanelView.Find(PanelView.Find(go, "follow_btn"), "Text").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("GODDESS_UNFOLLOW", text.text);
                var msg = new M2C_GODDESS_FOLLOW();
                msg.id = 0;
                PanelView.Dispatch(M2C_GODDESS_FOLLOW.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_GODDESS_FOLLOW);
                Assert.Equal("GODDESS_FOLLOW", text.text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the goddess page keeps the goddess the player picked when its answers redraw it: following the second goddess
        // (follow_btn) showed the first one again, whose button offered follow
        [Fact]
        public void FollowAnswerKeepsThePickedGoddess()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            RecvGoddessInfo(); // goddess 2 (102) shown first, goddess 1 (101) second
            PluginMM.role.model.role = role;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("goddesspanel.json", new MainPage());
                PanelView.Find(go, "glist_item1").GetComponent<UnityEngine.UI.Toggle>().isOn = true; // the player picks it
                var name = PanelView.Find(go, "name_text").GetComponent<UnityEngine.UI.Text>();
                Assert.Contains("goddess 101", name.text);
                var msg = new M2C_GODDESS_FOLLOW();
                msg.id = 1;
                PanelView.Dispatch(M2C_GODDESS_FOLLOW.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_GODDESS_FOLLOW);
                Assert.Contains("goddess 101", name.text);
                Assert.Equal("GODDESS_UNFOLLOW", PanelView.Find(PanelView.Find(go, "follow_btn"), "Text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the goddess page's split button (a goddess above level 0) opens GoddessSplitPanel, which had no view (an empty
        // canvas a player could not leave): its view shows the chips and items the split returns, godsplit and btn_close
        [Fact]
        public void SplitPanelShowsWhatTheSplitReturns()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            RecvGoddessInfo();
            PluginMM.role.model.role = role;
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.EquipDJBaseList.Clear(); // goddess 101's chip and the split's item 21010014, mapped as DB.PostLoad_EnterGame maps them
            DB.ParseAndInitCsvData("EquipDJBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipDJBase.xml")));
            foreach (entity.EquipDJBase item in DB.EquipDJBaseList)
                if (!DB.EquipBaseMap.HasKey(item.id))
                    DB.EquipBaseMap.Add(item.id, item);
            var panel = new GoddessSplitPanel();
            panel.target_godinfo = PluginMM.goddess.model.GetGodInfoByid(1); // goddess 101 at level 1
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("goddesssplitpanel.json", panel);
                Assert.Equal(2, PanelView.Find(go, "targetlist").GetComponent<UnityEngine.UI.List>().ItemCount); // its chips and 21010014
                Assert.NotNull(PanelView.Find(go, "godsplit"));
                Assert.NotNull(PanelView.Find(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the goddess panel's horse page (GoddessZuoqiLogic, zuoqi in goddesspanel.json): the answer to a goddess
        // horse's first level (activation) plays the page's show of the new horse (onActive, which nothing subscribed to
        // the model's HorseActive; onuplevel likewise to HorseUpLevel)
        class HorsePage : GoddessZuoqiLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
            public bool Started { get { return GetTask("petupQualityAnim") != null; } } // (the show's bundles are not loaded here)
        }

        [Fact]
        public void HorseActivationPlaysOnTheHorsePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            LoadTables();
            RecvGoddessInfo();
            var root = PanelView.Load("goddesspanel.json");
            var go = PanelView.Find(root, "zuoqi");
            var page = new HorsePage();
            try
            {
                page.BindTo(go);
                go.SetActive(true);
                PluginMM.goddess.model.SendHoseUpdate(1, 0); // the page's activation of goddess 1's horse
                var msg = new PackGoddessHorse.M2C_GODDESS_GET_HORSE_LVUP();
                msg.goddesse = new PackGoddessHorse.ChGoddessHorse();
                msg.goddesse.id = 1;
                msg.goddesse.goddess_id = 101;
                msg.goddesse.horse_lv = 1;
                int op = (int)OpCodes_S2C.M2C_GODDESS_GET_HORSE_LVUP;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackGoddessHorse.M2C_GODDESS_GET_HORSE_LVUP.GetPBMsgInfo(), msg, op)));
                Assert.True(page.Started);
            }
            finally
            {
                PanelView.Hide(root);
                PluginMM.role.model.role = role;
            }
        }
    }
}
