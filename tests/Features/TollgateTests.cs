extern alias server;
using System;
using System.Collections.Generic;
using entity;
using PackTollgate;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Tollgate (main dungeons): the server's answers reach TollgateModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class TollgateTests
    {
        [Fact]
        public void ServerTollgateTimesReachModelAndItsUpdateLeavesNoTimes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.tollgate.model;
            var updated = new List<int>();
            Action<int> on_update = id => updated.Add(id);
            model.TollgateTimesUpdateEvent += on_update;
            try
            {
                var times = new TollgateTimes();
                times.parent_scene_id = 20001;
                times.times_total = 5;
                times.times_used = 2;
                var msg = new M2C_TOLLGATE_TIMES();
                msg.arr_tollgate_times = new List<TollgateTimes> { times };
                int opcode = (int)OpCodes_S2C.M2C_TOLLGATE_TIMES;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_TIMES.GetPBMsgInfo(), msg, opcode)));

                Assert.True(model.is_recv_times);
                TollgateTimes got = model.GetTollgateTimesBySceneId(20001);
                Assert.Equal(3, got.times_total.Value - got.times_used.Value);
                Assert.Equal(new List<int> { 20001 }, updated);

                var up = new M2C_TOLLGATE_TIMES_UPDATE();
                up.parent_scene_id = 20001;
                up.times_total = 5;
                up.times_used = 5;
                opcode = (int)OpCodes_S2C.M2C_TOLLGATE_TIMES_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_TIMES_UPDATE.GetPBMsgInfo(), up, opcode)));

                got = model.GetTollgateTimesBySceneId(20001);
                Assert.Equal(0, got.times_total.Value - got.times_used.Value);
                Assert.Equal(new List<int> { 20001, 20001 }, updated);
            }
            finally
            {
                model.TollgateTimesUpdateEvent -= on_update;
                model.ClearDataMy();
            }
        }

        // A chapter opens only when the one before it is all passed; before the server's progress arrives the list is empty.
        [Fact]
        public void ChapterAfterAnUnpassedChapterStaysLocked()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.tollgate.model;
            LoadChapters(); // chapters 1 and 2, the second after the first
            var ch1 = DB.TollgateChapterBaseMap[1];
            var ch2 = DB.TollgateChapterBaseMap[2];
            int list_updates = 0;
            Action on_list = () => list_updates++;
            model.ChapterListUpdateEvent += on_list;
            try
            {
                model.ClearDataMy();
                Assert.Empty(model.ChapterList);

                var msg = new M2C_TOLLGATE_CHAPTER_ALLINFO_GET(); // no progress yet: TollgateChapter's field names only hidden strings hold
                int opcode = (int)OpCodes_S2C.M2C_TOLLGATE_CHAPTER_ALLINFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_CHAPTER_ALLINFO_GET.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(1, list_updates);
                Assert.True(model.is_recv_chapters);
                Assert.Equal(new[] { 1, 2 }, model.ChapterList.ConvertAll(c => c.chapter_id).ToArray());
                string lock_desc;
                Assert.True(model.isChapterOpen(ch1, out lock_desc));
                Assert.False(model.isChapterOpen(ch2, out lock_desc));
                Assert.Equal(Lang.GetString("tollgate_chapter_need_pass", "chapter 1"), lock_desc);
            }
            finally
            {
                model.ChapterListUpdateEvent -= on_list;
                model.ClearDataMy();
            }
        }

        // The tollgate panel's chapter list: a tap on another open chapter's toggle switches the tollgates shown (the
        // Change the list's toggle group sends carries its node's name, left_base_panel). Chapter 1 all passed (its update
        // is handed on as decoded: its fields only hidden strings name) opens chapter 2.
        [Fact]
        public void ChapterTapSwitchesTheTollgatesShown()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            LoadChapters(); // chapter 1 (tollgates 20001-20003) and 2 (20004-20006, role level 10)
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            int saved_scene = PluginMM.scene.model.scene_id;
            PluginMM.scene.model.scene_id = 20001; // the panel's force button asks the scene the role stands in
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new Character { level = 10 }; // its level opens the tollgates
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new M2C_TOLLGATE_CHAPTER_ALLINFO_GET();
                int opcode = (int)OpCodes_S2C.M2C_TOLLGATE_CHAPTER_ALLINFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_CHAPTER_ALLINFO_GET.GetPBMsgInfo(), msg, opcode)));
                var passed = new M2C_TOLLGATE_CHAPTER_UPDATE { chapter = new PackTollgate.TollgateChapter { chapter_id = 1, is_all_pass = 1 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_TOLLGATE_CHAPTER_UPDATE, passed));
                PanelView.Ready();
                go = GoddessXianjiTests.ShippedView(repo, "tollgatemainpanel");
                go.transform.Find("starstrongLogic").gameObject.SetActive(false); // tab pages of their own (StarTests,
                go.transform.Find("acttollgatelogic").gameObject.SetActive(false); // ActTollgateTests)
                PanelView.Bind(new TollgateMainPanel(), go);
                var name = PanelView.Find(PanelView.Find(go, "tollgate_btn_1"), "name").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("tollgate 20004", name.text); // the last open chapter first
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                PanelView.Find(go, "chapter_item_1").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.Equal("tollgate 20001", name.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.scene.model.scene_id = saved_scene;
                PluginMM.role.model.role = role;
                PluginMM.tollgate.model.ClearDataMy();
            }
        }

        // the shipped chapters and their tollgates (SceneBase)
        static void LoadChapters()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TollgateChapterBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "TollgateChapterBase.xml")));
            DB.ParseAndInitCsvData("SceneBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "SceneBase.xml")));
        }
    
        // The server's word that the tollgate the role stands in is done ends it in a win and shows the pass panel, handing
        // it the Control's close callback; the pass panel's view shows the tollgate and its rewards, and "ok" calls back.
        [Fact]
        public void DoneTollgateShowsPassPanelWhoseOkCallsBack()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var scene = PluginMM.scene.model;
            int saved_id = scene.scene_id;
            var saved_base = scene.scene_base;
            LoadChapters(); // tollgate 20001
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory)); // the potion 21010101
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                scene.scene_id = 20001;
                scene.scene_base = DB.SceneBaseMap[20001];
                var msg = new M2C_TOLLGATE_INFO_GET();
                msg.tollgate_info = new PackTollgate.Tollgate { scene_id = 20001, is_done = 1, is_finished = 0, reward_equips = new List<int> { 21010101, 2 } };
                int opcode = (int)OpCodes_S2C.M2C_TOLLGATE_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_INFO_GET.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(PkResult.Win, PluginMM.tollgate.GetPkResult());

                var panel = new TollgatePassOKPanel();
                panel.passed_scene_id = 20001;
                panel.passed_reward_equips = PluginMM.tollgate.model.GetCurTollgatePassRewardEquips();
                int backs = 0;
                panel.ClickBackEvent += () => backs++;
                go = PanelView.Show("tollgatepassokpanel.json", panel, true); // loaded hidden, as the game loads it: its reward item carries its own UIState
                Assert.StartsWith("tollgate 20001", PanelView.Find(go, "lb_difficulty").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(1, PanelView.Find(go, "content_items").GetComponent<UnityEngine.UI.List>().ItemCount);
                PanelView.Click(go, "btn_ok");
                Assert.Equal(1, backs);
            }
            finally
            {
                PanelView.Hide(go);
                scene.scene_id = saved_id;
                scene.scene_base = saved_base;
                PluginMM.tollgate.model.ClearDataMy();
            }
        }

        // Entering a tollgate starts the harm count (TollgateControl.EnterScene); its panel's view shows the role's row at
        // zero and hides the pet rows until they deal harm.
        [Fact]
        public void HarmPanelStartsWithRoleRowAtZero()
        {
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("tollgateharmpanel.json", new TollgateHarmPanel());
                Assert.Equal("0", PanelView.Find(go, "number").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "p3").activeSelf);
                Assert.False(PanelView.Find(go, "p4").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The app going to the background in a tollgate (App's pause event) asks to leave it: TollgateControl's leave panel.
        [Fact]
        public void AppPauseInTollgateShowsTheLeavePanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var scene = PluginMM.scene.model;
            var saved_base = scene.scene_base;
            var cur = typeof(SceneControl).GetField("_cur_behavior", flags);
            var saved_behavior = cur.GetValue(PluginMM.scene);
            LoadChapters(); // tollgate 20001
            var pause = (Action<bool>)typeof(App).GetField("OnApplicationPauseEvent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            try
            {
                scene.scene_base = DB.SceneBaseMap[20001]; // the tollgate the role stands in
                cur.SetValue(PluginMM.scene, PluginMM.tollgate);
                pause(false); // back to the front: nothing
                var leave = typeof(SceneControl).GetField("_leave_panel", flags);
                var panel = leave.GetValue(PluginMM.scene);
                Assert.True(panel == null || !((string)typeof(BehaviourLeavePanel).GetField("_title", flags).GetValue(panel) ?? "").Contains("tollgate 20001"));
                pause(true);
                panel = leave.GetValue(PluginMM.scene);
                Assert.Contains("tollgate 20001", (string)typeof(BehaviourLeavePanel).GetField("_title", flags).GetValue(panel));
            }
            finally
            {
                typeof(SceneControl).GetField("_leave_panel", flags).SetValue(PluginMM.scene, null);
                cur.SetValue(PluginMM.scene, saved_behavior);
                pause(false);
                scene.scene_base = saved_base;
            }
        }

        // The sweep panel listens to the bag from its init (its handler was never subscribed): a chip among the tollgate's
        // shown drops counts the pieces the bag's update brings. The bag's messages are handed on as decoded: their field
        // names are hidden strings.
        [Fact]
        public void SweepPanelCountsTheDropChipsTheBagUpdateBrings()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PackageTypeList.Clear();
            DB.ParseAndInitCsvData("PackageType", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "PackageType.xml")));
            GoddessPartyTests.LoadItems(repo); // the chip 23010001 (10 make one)
            LoadChapters(); // tollgate 1-1 (20001) shows the chip among its drops
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                var bag = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                bag.size_show = 60;
                bag.items = new List<PackChItemPackage.ItemPackage>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, bag));
                var panel = new TollgateRaidPanel { raid_tollgate_scene_id = 20001 };
                go = PanelView.Show("tollgateraidpanel.json", panel);
                var list = panel.FindChild<UnityEngine.UI.List>("TOLLGATE_DROP_REWARD_LIST");
                var label = list.GetItem(0).transform.Find("box_num/label_num").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("0/10", label.text);
                var up = new PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE();
                up.items = new List<PackChItemPackage.ItemPackage> { new PackChItemPackage.ItemPackage { order_by = 1, equip_id = 23010001, ch_equip_id = -1, stack_num = 4 } };
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_UPDATE, up);
                label = list.GetItem(0).transform.Find("box_num/label_num").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("4/10", label.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.packageControl.model.OnRestart();
            }
        }

        // The chapter's reward box shows in the common reward panel; a list of another panel (same game object cache)
        // freed its items before: the reward list takes none of them, so its item keeps its name and equip box.
        [Fact]
        public void ChapterRewardPanelTakesNoItemOfAnotherPanelsList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory));
            UnityEngine.GameObject log = null, go = null;
            try
            {
                log = PanelView.Show("rewardlogpanel.json", new RewardLogPanel());
                var other = PanelView.Find(log, "ItemList").GetComponent<UnityEngine.UI.List>();
                other.gameObject.SetActive(true); // as with logs to list
                other.AddItem();
                other.RemoveAllItems(false); // back into the cache
                var panel = new CommonRewardPanel();
                panel.Itemlist = new List<EquipItem> { new EquipItem { equip_id = 21010005, stack_num = 1 } };
                panel.titletext = panel.tip = panel.buttonString = "";
                go = PanelView.Show("commonrewardpanel.json", panel);
                var name = PanelView.Find(PanelView.Find(go, "reward_item 0"), "item_name");
                Assert.Equal(DB.EquipBaseMap[21010005].title, name.GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(log);
                PanelView.Hide(go);
            }
        }
    

        // The sweep's answer (M2C_TOLLGATE_RAID_START; its fields only hidden strings name, so it is handed on as decoded)
        // reaches the Control's handler (never subscribed), which shows the sweep reward panel for the swept tollgate, or
        // the quick-kill panel for one kill; the reward panel (its control was never set) lists the sweep info's rounds.
        [Fact]
        public void SweepAnswerShowsTheRewardPanelWithTheRounds()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var raid_field = typeof(TollgateControl).GetField("_tollgate_raid_reward_panel", flags);
            var miaosha_field = typeof(TollgateControl).GetField("_tollgate_miaosha_reward_panel", flags);
            UnityEngine.GameObject go = null;
            try
            {
                var info = new M2C_TOLLGATE_RAID_INFO_GET();
                info.tollgate_raid = new PackTollgate.TollgateRaid { scene_id = 20001, raid_times = 2, rewards = new List<PackTollgate.TollgateRaidReward> {
                    new PackTollgate.TollgateRaidReward { raid_num = 1, reward_equips = new List<int> { 21010005, 2 }, reward_exp = 50 },
                    new PackTollgate.TollgateRaidReward { raid_num = 2, reward_equips = new List<int>() } } };
                int opcode = (int)OpCodes_S2C.M2C_TOLLGATE_RAID_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_RAID_INFO_GET.GetPBMsgInfo(), info, opcode)));
                var start = new M2C_TOLLGATE_RAID_START { scene_id = 20002, raid_times = 2, is_raid = 1 }; // another tollgate's
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_TOLLGATE_RAID_START, start));
                Assert.Null(raid_field.GetValue(PluginMM.tollgate));
                start.scene_id = 20001;
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_TOLLGATE_RAID_START, start);
                Assert.NotNull(raid_field.GetValue(PluginMM.tollgate));
                Assert.Null(miaosha_field.GetValue(PluginMM.tollgate));

                go = PanelView.Show("tollgateraidrewardpanel.json", new TollgateRaidRewardPanel());
                var bars = PanelView.Find(go, "equip_items_show_bar").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, bars.ItemCount);
                var first = bars.GetItem(0);
                Assert.Equal(2, first.transform.Find("reward_items").GetComponent<UnityEngine.UI.List>().ItemCount); // the item and the exp
            }
            finally
            {
                PanelView.Hide(go);
                raid_field.SetValue(PluginMM.tollgate, null);
                PluginMM.tollgate.model.ClearDataMy();
            }
        }

        // a quick kill (one round, not a sweep) with silver in its reward: TollgateMiaoshaRewardPanel lists the silver as
        // the virtual silver item (89000002) beside the exp; the panel threw as it showed, the item being absent
        [Fact]
        public void QuickKillRewardListsItsSilver()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.ParseAndInitCsvData("SceneBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "SceneBase.xml")));
            UnityEngine.GameObject go = null;
            try
            {
                var info = new M2C_TOLLGATE_RAID_INFO_GET();
                info.tollgate_raid = new PackTollgate.TollgateRaid { scene_id = 20001, raid_times = 1, rewards = new List<PackTollgate.TollgateRaidReward> {
                    new PackTollgate.TollgateRaidReward { raid_num = 1, reward_equips = new List<int>(), reward_silver = 30, reward_exp = 50 } } };
                int opcode = (int)OpCodes_S2C.M2C_TOLLGATE_RAID_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_RAID_INFO_GET.GetPBMsgInfo(), info, opcode)));

                go = PanelView.Show("tollgatemiaosharewardpanel.json", new TollgateMiaoshaRewardPanel());
                var items = PanelView.Find(go, "sp_jl_sy2").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, items.ItemCount); // the silver and the exp
                Assert.Equal("silver", items.GetItem(0).transform.Find("item_name").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.tollgate.model.ClearDataMy();
            }
        }

        // the last death of a monster phase in a reported tollgate (scenes 301001-301010) reports the phase to the
        // server (C2B_REPORT): TollgateControl.OnObjDead, which nothing subscribed to the objects' ObjDataDeadEvent
        [Fact]
        public void LastDeathOfAMonsterPhaseIsReported()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var scene = PluginMM.scene.model;
            var saved_base = scene.scene_base;
            int saved_id = scene.scene_id;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var monsters = new List<ObjBehaviour>();
            try
            {
                LoadChapters(); // the reported tollgate 301001
                scene.scene_base = DB.SceneBaseMap[301001];
                scene.scene_id = 301001;
                scene.my_aoi_id = 1;
                PluginMM.obj.InitScene();
                DB.ParseAndInitCsvData("MonsterBase", System.IO.File.ReadAllText(System.IO.Path.Combine(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory), "003_Assets", "data", "producedata2", "MonsterBase.xml")));
                for (int aoi_id = 901; aoi_id <= 902; aoi_id++)
                {
                    var data = new ObjData();
                    data.aoi_id = aoi_id;
                    data.aoi_type = 5; // a monster
                    data.base_id = 30001; // a monster of sort 1
                    data.phase_id = 7;
                    data.SetObjectHp(100, 0, 0);
                    monsters.Add(PluginMM.obj.AddObject(data, false));
                }
                UnityEngine.Application.logMessageReceived += on_log;
                PluginMM.obj.SetObjDie(monsters[0], 0, null); // one of the phase still stands
                Assert.DoesNotContain(sent, x => x.Contains("C2B_REPORT"));
                PluginMM.obj.SetObjDie(monsters[1], 0, null);
                Assert.Contains(sent, x => x.Contains("C2B_REPORT"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                foreach (var m in monsters)
                    PluginMM.obj.RemoveObject(m);
                scene.scene_base = saved_base;
                scene.scene_id = saved_id;
                PluginApp.network = network;
            }
        }

        // TollgateFanPaiPanel (a tollgate pass with g1_rand_reward_eid): a tapped card turns over to the won item and the
        // others to random packs of the scene (RandRewardPackBase); each card's item box has the marks it looks up by name
        [Fact]
        public void FanPaiCardTurnsOverToItsItemBox()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            var scene = PluginMM.scene.model;
            int saved_id = scene.scene_id;
            var saved_base = scene.scene_base;
            LoadChapters(); // tollgate 1-2 (20002) holds the packs of groups 4 and 5
            DB.ParseAndInitCsvData("RandRewardPackBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "RandRewardPackBase.xml")));
            var errors = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (type == UnityEngine.LogType.Error) errors.Add(text); };
            UnityEngine.GameObject go = null;
            try
            {
                scene.scene_id = 20002;
                scene.scene_base = DB.SceneBaseMap[20002];
                var msg = new M2C_TOLLGATE_INFO_GET();
                msg.tollgate_info = new PackTollgate.Tollgate { scene_id = 20002, is_done = 0, is_finished = 0, g1_rand_reward_eid = 21010005, g1_rand_reward_num = 2 };
                int opcode = (int)OpCodes_S2C.M2C_TOLLGATE_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_INFO_GET.GetPBMsgInfo(), msg, opcode)));
                go = PanelView.Show("tollgatefanpaipanel.json", new TollgateFanPaiPanel(), true); // loaded hidden, as the game loads it: its cards carry their own UIState
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "Btn_reward 1");
                var other = PanelView.Find(PanelView.Find(go, "Group_1list").GetComponent<UnityEngine.UI.List>().GetItem(0), "item_stack_num").GetComponent<UnityEngine.UI.Text>();
                for (int i = 0; i < 60 && other.text != "3"; i++) { UnityEngine.StandInLoop.Frame(0.05f); Task.UpdateAll(); System.Threading.Thread.Sleep(50); }
                Assert.Equal("3", other.text);
                Assert.DoesNotContain(errors, e => e.StartsWith("FindChild failed"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                scene.scene_id = saved_id;
                scene.scene_base = saved_base;
                PluginMM.tollgate.model.ClearDataMy();
            }
        }
    }
}
