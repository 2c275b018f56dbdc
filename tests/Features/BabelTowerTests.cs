extern alias server;
using System;
using PackBabel;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Babel tower: the server's tower info reaches BabelModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class BabelTowerTests
    {
        static void DispatchInfo(Babel babel)
        {
            var msg = new M2C_BABEL_GET_CH_INFO();
            msg.babel = babel;
            PanelView.Dispatch(M2C_BABEL_GET_CH_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_BABEL_GET_CH_INFO);
        }

        [Fact]
        public void ServerTowerInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.babel.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventSelfInfoUpdate += on_update;
            try
            {
                var raid = new BabelRaid();
                raid.is_fetched = false;
                raid.start_time = 1700000000;
                raid.cd_expire = 1800000000;
                var babel = new Babel();
                babel.max_babel_id = 2;
                babel.now_babel_id = 3;
                babel.now_level_arrive_time = 0;
                babel.is_fetch_rewrad = false;
                babel.raid_info = raid;
                DispatchInfo(babel);

                Assert.Equal(1, updates);
                Assert.Equal(2, model.SelfInfo.max_babel_id);
                Assert.Equal(3, model.SelfInfo.now_babel_id);
                Assert.Equal(1800000000u, model.SelfInfo.raid_info.cd_expire);
            }
            finally
            {
                model.EventSelfInfoUpdate -= on_update;
            }
        }
    
        // The tower's toplist panel shows the floors ranking (toplist sort 6) when the server's answer arrives; before it
        // no row (the list's prototype) shows.
        [Fact]
        public void ToplistPanelShowsTheFloorsRanking()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: showing asks for the list
            PluginMM.toplist.model.toplist_data.Remove(6);
            var panel = new BabelToplistPanel();
            UnityEngine.GameObject go = null;
            try
            {
                var babel = new Babel();
                babel.max_babel_id = 4;
                babel.now_babel_id = 5;
                babel.now_level_arrive_time = 0;
                babel.is_fetch_rewrad = false;
                DispatchInfo(babel);
                go = PanelView.Show("babeltoplistpanel.json", panel);
                Assert.False(PanelView.Find(go, "item").activeInHierarchy);
                var bob = ToplistTests.Member(11, 1, "Bob", 30);
                bob.babel_level = 9;
                ToplistTests.Dispatch(ToplistTests.Page(6, 1, 1, bob));
                Assert.False(PanelView.Find(go, "Nw8eg6bl").activeSelf);
                Assert.Equal("9", PanelView.Find(PanelView.Find(go, "item 0"), "lv_label").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PluginMM.toplist.model.ToplistUpdateEvent -= (Action)Delegate.CreateDelegate(typeof(Action), panel, "HandleTopListEvent");
                PanelView.Hide(go);
                PluginMM.toplist.model.toplist_data.Remove(6);
            }
        }

        // a question floor (BabelBase 11 asks BabelQuestionBase 1 when its battle info arrives): BabelQuestionPanel
        // shows the question's two answers; the first answer's tap begins the fight (its 60 s countdown)
        [Fact]
        public void QuestionPanelShowsTheAnswersAndAnAnswerBeginsTheFight()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            if (!DB.BabelQuestionBaseMap.HasKey(1))
                DB.ParseAndInitCsvData("BabelQuestionBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "BabelQuestionBase.xml")));
            var shown = new System.Collections.Generic.List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("babelquestionpanel.json", new BabelQuestionPanel { question_id = 1 });
                Assert.Equal("\u300canswer b\u300d", PanelView.Find(go, "btn_answer2_txt").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(go, "rt_answer1");
                Assert.Contains(shown, p => p is TimeCountDownPanel);
                Assert.True(PluginMM.babel.AutoTuoGuan());
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
            }
        }

        // the reward preview (BabelMainPanel's `look`) lists every fifth floor's rewards (table BabelBase) in item boxes:
        // the box's high-level and corner marks are looked up by name on each reward
        [Fact]
        public void RewardPreviewDrawsTheBossFloorsRewardBoxes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.BabelBaseMap.HasKey(10))
                DB.ParseAndInitCsvData("BabelBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "BabelBase.xml")));
            var errors = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (type == UnityEngine.LogType.Error) errors.Add(text); };
            UnityEngine.Application.logMessageReceived += on_log;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("babelrewardpreviewpanel.json", new BabelRewardPreviewPanel(), true); // loaded hidden, as the game loads it: the floors' items and their rewards carry their own UIState
                Assert.DoesNotContain(errors, e => e.StartsWith("FindChild failed"));
                Assert.Equal("10", PanelView.Find(PanelView.Find(PanelView.Find(go, "item 1"), "reward 0"), "item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
            }
        }

        // BabelMainPanel draws the floor's rewards (table BabelBase) in item boxes as the tower info arrives, and the raid
        // preview (its BUTTON_CLOSE) the floors' rewards up to the highest: the boxes' marks are looked up by name; the
        // preview's items are cloned from one that never woke, so it carries its own UIState (else the first item threw)
        [Fact]
        public void MainPanelAndRaidPreviewDrawTheFloorsRewardBoxes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.BabelBaseMap.HasKey(10))
                DB.ParseAndInitCsvData("BabelBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "BabelBase.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: showing asks for the tower info
            PluginMM.counter.model.counters[31] = new PackCounters.counter { base_id = 31, count = 0, now_storeup_count = 1 };
            var errors = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (type == UnityEngine.LogType.Error) errors.Add(text); };
            UnityEngine.GameObject go = null, preview = null;
            try
            {
                go = PanelView.Show("babelmainpanel.json", new BabelMainPanel());
                UnityEngine.Application.logMessageReceived += on_log;
                DispatchInfo(new Babel { max_babel_id = 3, now_babel_id = 2, now_level_arrive_time = 0, is_fetch_rewrad = false });
                Assert.Equal("2", PanelView.Find(PanelView.Find(go, "list").GetComponent<UnityEngine.UI.List>().GetItem(0), "item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
                preview = PanelView.Show("babelraidpreviewpanel.json", new BabelRaidPreviewPanel(), true); // the view loaded hidden, as the game loads it
                Assert.Equal("5", PanelView.Find(PanelView.Find(preview, "scv_reward_item").GetComponent<UnityEngine.UI.List>().GetItem(0), "item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
                Assert.DoesNotContain(errors, e => e.StartsWith("FindChild failed"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(preview);
                PanelView.Hide(go);
                PluginMM.counter.model.counters.Remove(31);
            }
        }

        // BabelMainPanel during a sweep (the tower info's raid_info): its pk tips BABEL_IS_SAODANG and asks no entry
        [Fact]
        public void PkDuringASweepTipsAndAsksNoEntry()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.BabelBaseMap.HasKey(10))
                DB.ParseAndInitCsvData("BabelBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "BabelBase.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: showing asks for the tower info
            PluginMM.counter.model.counters[31] = new PackCounters.counter { base_id = 31, count = 0, now_storeup_count = 1 };
            var sent = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var notice_go = PanelView.Notice();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("babelmainpanel.json", new BabelMainPanel());
                var raid = new BabelRaid { is_fetched = false, start_time = (uint)TimeUtils.GetServerTimeSec(), cd_expire = (uint)TimeUtils.GetServerTimeSec() + 3600 };
                DispatchInfo(new Babel { max_babel_id = 2, now_babel_id = 3, now_level_arrive_time = 0, is_fetch_rewrad = false, raid_info = raid });
                UnityEngine.Application.logMessageReceived += on_log;
                ((System.Collections.Generic.Dictionary<object, int>)typeof(TimeUtils).GetField("_freq_last_times", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null))["pk_click"] = -100000; // the tap guard's second past
                PanelView.Click(go, "pk");
                Assert.Equal(Lang.GetString("BABEL_IS_SAODANG"), PanelView.Tip());
                Assert.DoesNotContain(sent, x => x.Contains("C2M_BABEL_ENTRY"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
                PluginMM.counter.model.counters.Remove(31);
            }
        }

        // BabelMainPanel shown again (back from the tower: the tower info kept) draws the floor's rewards as it shows, its
        // view loaded hidden as the game loads it: the list's item carries its own UIState (else its first reward threw)
        [Fact]
        public void MainPanelShownAgainDrawsTheFloorsRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.BabelBaseMap.HasKey(10))
                DB.ParseAndInitCsvData("BabelBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "BabelBase.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: showing asks for the tower info
            PluginMM.counter.model.counters[31] = new PackCounters.counter { base_id = 31, count = 0, now_storeup_count = 1 };
            DispatchInfo(new Babel { max_babel_id = 3, now_babel_id = 2, now_level_arrive_time = 0, is_fetch_rewrad = false });
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("babelmainpanel.json", new BabelMainPanel(), true);
                Assert.Equal("2", PanelView.Find(PanelView.Find(go, "list").GetComponent<UnityEngine.UI.List>().GetItem(0), "item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.counter.model.counters.Remove(31);
            }
        }

        // a floor's battle info (M2C_BABEL_GET_BATTLE_INFO, the tower's entry answer) places the floor's monster (BabelBase's
        // monster of the role's profession, table MonsterBase) and begins the fight (its 60 s countdown); floors 1-10 of
        // the stand-in table named monster 0, which MonsterBase lacks, so the entry threw and no fight began
        [Fact]
        public void FloorsBattleInfoPlacesItsMonsterAndBeginsTheFight()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            string data = System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2");
            if (!DB.BabelBaseMap.HasKey(10))
                DB.ParseAndInitCsvData("BabelBase", System.IO.File.ReadAllText(System.IO.Path.Combine(data, "BabelBase.xml")));
            if (!DB.MonsterBaseMap.HasKey(30001))
                DB.ParseAndInitCsvData("MonsterBase", System.IO.File.ReadAllText(System.IO.Path.Combine(data, "MonsterBase.xml")));
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            var head_panel = PluginApp.head_info_panel;
            PluginApp.head_info_panel = new HeadInfoPanel();
            typeof(mygui2.MyPanel2).GetField("_info", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) // its canvas, as UIChain places it
                .SetValue(PluginApp.head_info_panel, new mygui2.PanelInfo { canvas = new UnityEngine.GameObject("HeadInfoPanel canvas").AddComponent<UnityEngine.Canvas>() });
            var head_go = PanelView.Show("headinfopanel.json", PluginApp.head_info_panel); // the head infos' host
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { prof = 1 };
            var objs = ShengBeiTests.PlayersInCity(1);
            var shown = new System.Collections.Generic.List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            ObjBehaviour monster = null;
            try
            {
                main_field.SetValue(PluginMM.mainRole, objs[0]);
                var msg = new M2C_BABEL_GET_BATTLE_INFO();
                msg.babel_id = 1;
                msg.babel = new Babel { max_babel_id = 0, now_babel_id = 1, now_level_arrive_time = 0, is_fetch_rewrad = false };
                PanelView.Dispatch(M2C_BABEL_GET_BATTLE_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_BABEL_GET_BATTLE_INFO);
                monster = PluginMM.obj.FindMonsterByBaseID(30001);
                Assert.NotNull(monster);
                Assert.Contains(shown, p => p is TimeCountDownPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                main_field.SetValue(PluginMM.mainRole, main_role);
                PluginMM.obj.RemoveObject(objs[0].Data.aoi_id);
                if (monster != null)
                    PluginMM.obj.RemoveObject(monster.Data.aoi_id);
                PluginApp.head_info_panel = head_panel;
                PanelView.Hide(head_go);
                PluginMM.role.model.role = role;
            }
        }
    }
}
