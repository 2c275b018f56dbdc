extern alias server;
using System;
using PackHorse;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Mount: the server's horse info reaches ZuoqiModel through the opcode map, as the game joins it. The mount
    // toplist's reward list (its shipped view; table ToplistReward) lists its sort's ranks, the open-ended one by intro.
    [Collection("UnityPlayerLoop")]
    public class MountTests
    {
        // The mount page's set-up: the plugins started, the item and horse tables loaded, the network PluginApp's start makes.
        static string StartMountPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.HorseBaseList.Clear();
            DB.ParseAndInitCsvData("HorseBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "HorseBase.xml")));
            DB.HorseXunhuaBaseList.Clear();
            DB.ParseAndInitCsvData("HorseXunhuaBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "HorseXunhuaBase.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            return repo;
        }

        [Fact]
        public void ServerHorseInfoFillsModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.zuoqi.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.HorseDataUpdataEvent += on_update;
            try
            {
                var msg = new M2C_CH_HORSE_GET_INFO();
                msg.ride_horse_id = 3001;
                msg.is_ride = 1;
                var horse = new ChHorse();
                horse.id = 3001;
                horse.fight_capacity = 900;
                msg.ch_horse = horse;
                msg.xunhua_one_need_silver = 500;
                msg.horse_score = 77;
                msg.score_toplist_rank = 3;
                int opcode = (int)OpCodes_S2C.M2C_CH_HORSE_GET_INFO;
                object decoded = Wire.EncodeDecode(M2C_CH_HORSE_GET_INFO.GetPBMsgInfo(), msg, opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));

                Assert.Equal(1, updates);
                Assert.Equal(3001, model.RideHorseId);
                Assert.True(model.ride_flag);
                Assert.Equal(3001, model.ChHorseInfoData.id);
                Assert.Equal(900, model.ChHorseInfoData.fight_capacity);
                Assert.Equal(77, model.ch_info.horse_score);
                Assert.Equal(3, model.ch_info.score_toplist_rank);
                Assert.Equal(500, model.train_needsilver);
                Assert.Equal(3, model.xunhua_info.levels.Count); // no training yet: three lines at level 0
            }
            finally
            {
                model.HorseDataUpdataEvent -= on_update;
            }
        }

        [Fact]
        public void RewardListShowsItsSortsRanks()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ToplistRewardList.Clear();
            DB.ParseAndInitCsvData("ToplistReward", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ToplistReward.xml")));
            ZuoqiRewardListPanel panel;
            var go = PanelView.Show("zuoqirewardlistpanel.json", out panel);
            try
            {
                panel.toplist_sortid = 152; // as the mount page's zuoqibg opens it
                panel.Visible = false;
                panel.Visible = true;
                var list = panel.FindChild<UnityEngine.UI.List>("scrollview/grid");
                Assert.Equal(2, list.ItemCount);
                Assert.Equal("others", list.GetItem(1).transform.Find("rank_label").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The mount equip page's btn_click_close_horse opens the mount list (ZuoqiListPanel, its shipped view): from
        // the HorseBase rows, the ridden horse and up to three faster ones, each with its speed.
        [Fact]
        public void MountListShowsTheRiddenHorseAndFasterOnes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.HorseBaseList.Clear();
            DB.ParseAndInitCsvData("HorseBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "HorseBase.xml")));
            var msg = new M2C_CH_HORSE_GET_INFO();
            msg.ride_horse_id = 3001;
            msg.is_ride = 1;
            msg.ch_horse = new ChHorse { id = 3001 };
            msg.xunhua_one_need_silver = 500;
            msg.horse_score = 0;
            msg.score_toplist_rank = 0;
            int opcode = (int)OpCodes_S2C.M2C_CH_HORSE_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_HORSE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
            ZuoqiListPanel panel;
            var go = PanelView.Show("zuoqilistpanel.json", out panel);
            try
            {
                var list = panel.FindChild<UnityEngine.UI.List>("scrollview/grid");
                Assert.Equal(2, list.ItemCount);
                Assert.Equal("horse 3002", list.GetItem(1).transform.Find("name_label").GetComponent<UnityEngine.UI.Text>().text);
                // add_speed_perc is shown as "{0}%": the rows hold percents (were fractions: "0.2%")
                Assert.Equal("20%速度", list.GetItem(1).transform.Find("speed_value").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The mount list as the game loads it: the view's template is hidden as it loads (PrefabBundle), so the rows'
        // prototype never wakes and gets no UIState of its own; the lists' item cache takes only items carrying one (the
        // view's prototype lacked it: the show threw in ItemCache.Alloc and listed nothing)
        [Fact]
        public void MountListFromAHiddenTemplateListsItsHorses()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.HorseBaseList.Clear();
            DB.ParseAndInitCsvData("HorseBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "HorseBase.xml")));
            var msg = new M2C_CH_HORSE_GET_INFO();
            msg.ride_horse_id = 3001;
            msg.is_ride = 1;
            msg.ch_horse = new ChHorse { id = 3001 };
            msg.xunhua_one_need_silver = 500;
            msg.horse_score = 0;
            msg.score_toplist_rank = 0;
            int opcode = (int)OpCodes_S2C.M2C_CH_HORSE_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_HORSE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
            PanelView.Ready();
            var zip = new System.IO.MemoryStream();
            using (var archive = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
            using (var st = archive.CreateEntry("main.prefab").Open())
            {
                byte[] json = System.IO.File.ReadAllBytes(System.IO.Path.Combine(repo, "003_Assets", "ui", "zuoqilistpanel.json"));
                st.Write(json, 0, json.Length);
            }
            var bundle = UnityEngine.AssetBundle.LoadFromMemory(zip.ToArray());
            var template = bundle.LoadAsset<UnityEngine.GameObject>("main");
            template.SetActive(false);
            var go = UnityEngine.Object.Instantiate(template);
            bundle.Unload(false);
            var panel = new ZuoqiListPanel();
            try
            {
                PanelView.Bind(panel, go);
                go.SetActive(true);
                Assert.Equal(2, panel.FindChild<UnityEngine.UI.List>("scrollview/grid").ItemCount);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }

        // A role without a horse: the mount page hides its right panel (new), and with it the evolve buttons that
        // read the horse's row (yiziwu, jinhuabtn: a click without a horse stopped at a null row).
        [Fact]
        public void MountPageWithoutHorseHidesEvolveButtons()
        {
            StartMountPage(); // the training page shows with the panel: its tables
            PluginMM.zuoqi.model.ChHorseInfoData = new entity.ChHorse(); // no horse
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it (the equip page asks for a toplist)
            ZuoqiPanel panel;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("zuoqipanel.json", out panel);
                Assert.True(PanelView.Find(go, "dwgl").activeInHierarchy);
                Assert.False(PanelView.Find(go, "yiziwu").activeInHierarchy);
                Assert.False(PanelView.Find(go, "jinhuabtn").activeInHierarchy);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // The mount equip page's `Image ` (the click id ZuoqiEquipLogic compares, trailing space and all; the view lacked
        // it) opens the mount toplist's rewards (ZuoqiRewardListPanel) for the mount toplist, sort 13.
        [Fact]
        public void MountEquipPageImageOpensTheMountToplistRewards()
        {
            StartMountPage();
            PluginMM.zuoqi.model.ChHorseInfoData = new entity.ChHorse(); // no horse
            var field = typeof(ZuoqiControl).GetField("m_rewardlistpanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var old = field.GetValue(PluginMM.zuoqi);
            field.SetValue(PluginMM.zuoqi, null);
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            try
            {
                PanelView.Click(go, "Image ");
                var shown = (ZuoqiRewardListPanel)field.GetValue(PluginMM.zuoqi);
                Assert.NotNull(shown);
                Assert.Equal(13, shown.toplist_sortid);
            }
            finally
            {
                PanelView.Hide(go);
                field.SetValue(PluginMM.zuoqi, old);
            }
        }

        // The training page (ZuoqiTrainLogic, `m_trainlogic`, shown with the panel): a horse info without training gives
        // the model's training horse 100001 at level 0; the first unfinished sort is selected, its item and exp toward level 1 shown, and
        // `Button` with the sort's item in the bag asks to train it once (C2M_CH_HORSE_XUNHUA).
        [Fact]
        public void TrainingPageShowsTheTrainingHorseAndTrainsWithItsItem()
        {
            StartMountPage();
            var msg = new M2C_CH_HORSE_GET_INFO { ride_horse_id = 3001, is_ride = 1, ch_horse = new ChHorse { id = 3001 }, xunhua_one_need_silver = 500, horse_score = 0, score_toplist_rank = 0 };
            int opcode = (int)OpCodes_S2C.M2C_CH_HORSE_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_HORSE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
            var bag = PluginMM.packageControl.model.packageDic;
            bag[-21010518] = new entity.ChItemPackage { equip_id = 21010518, ch_equip_id = -21010518, stack_num = 1 };
            int sent = 0;
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_CH_HORSE_XUNHUA")) sent++; };
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                Assert.Equal("horse 100001", PanelView.Find(go, "@Container.HorseNameText").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(go, "@Container.trainBox").activeSelf);
                Assert.Equal("0/20", PanelView.Find(go, "ExpText").GetComponent<UnityEngine.UI.Text>().text);
                for (int i = 0; i < 4; i++)
                    UnityEngine.StandInLoop.Frame(0.3f); // the button's one-second click guard
                PanelView.Click(go, "Button");
                Assert.Equal(1, sent);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                bag.Remove(-21010518);
            }
        }

        // The training page redraws on the horse info (ZuoqiModel's HorseDataUpdataEvent): opened without a horse it hides
        // its training box; the horse info that then arrives (the training horse 100001) shows it, as the mount page does.
        // The page heard only the training answer, so it kept showing no training horse.
        [Fact]
        public void TrainingPageRedrawsOnTheHorseInfo()
        {
            StartMountPage();
            var model = PluginMM.zuoqi.model;
            model.ChHorseInfoData = new entity.ChHorse(); // no horse yet
            var msg = new M2C_CH_HORSE_GET_INFO { ride_horse_id = 0, is_ride = 0, xunhua_one_need_silver = 500, horse_score = 0, score_toplist_rank = 0 };
            int opcode = (int)OpCodes_S2C.M2C_CH_HORSE_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_HORSE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            try
            {
                Assert.False(PanelView.Find(go, "@Container").activeSelf);
                msg.ride_horse_id = 3001;
                msg.ch_horse = new ChHorse { id = 3001 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_HORSE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.True(PanelView.Find(go, "@Container").activeSelf);
                Assert.Equal("horse 100001", PanelView.Find(go, "@Container.HorseNameText").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The training page's training answer (M2C_CH_HORSE_XUNHUA, after `Button`) redraws its exp: updateview never heard
        // the model's OnTrainResp, so the page kept the exp it showed before the training
        [Fact]
        public void TrainingPageRedrawsOnTheTrainingAnswer()
        {
            StartMountPage();
            var msg = new M2C_CH_HORSE_GET_INFO { ride_horse_id = 3001, is_ride = 1, ch_horse = new ChHorse { id = 3001 }, xunhua_one_need_silver = 500, horse_score = 0, score_toplist_rank = 0 };
            int opcode = (int)OpCodes_S2C.M2C_CH_HORSE_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_HORSE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            var notice_go = PanelView.Notice();
            try
            {
                var exp = PanelView.Find(go, "ExpText").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("0/20", exp.text);
                PluginMM.zuoqi.model.xunhua_info.exps[0] = 5; // the trained exp, as the horse's attribute update keeps it
                // (the answer's field names only hidden strings hold: handed on as decoded)
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_HORSE_XUNHUA, new M2C_CH_HORSE_XUNHUA { baoji_multi = 1, add_exp = 5 }));
                Assert.Equal("5/20", exp.text);
            }
            finally
            {
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
            }
        }

        // The mount page (ZuoqiUILogic) redraws on the horse info (updateView) and its auto evolve takes the evolve's
        // answer (AutoJinHua): both were never subscribed to the model's events. A failed evolve lets the auto run go on;
        // an evolved answer ends it, so `yiziwu` evolves once more instead of tipping that the auto run goes on.
        [Fact]
        public void PageRedrawsOnHorseInfoAndEndsAutoEvolveOnAnswer()
        {
            string repo = StartMountPage();
            var model = PluginMM.zuoqi.model;
            model.ChHorseInfoData = new entity.ChHorse(); // no horse yet
            var bag = PluginMM.packageControl.model.packageDic;
            bag[-21010101] = new entity.ChItemPackage { equip_id = 21010101, ch_equip_id = -21010101, stack_num = 1 };
            int sent = 0;
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_CH_HORSE_EVOLVE")) sent++; };
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                Assert.True(PanelView.Find(go, "dwgl").activeSelf);
                var msg = new M2C_CH_HORSE_GET_INFO();
                msg.ride_horse_id = 3001;
                msg.is_ride = 1;
                msg.ch_horse = new ChHorse { id = 3001, eat_fruit_num = 10 }; // fed full: the evolve view
                msg.xunhua_one_need_silver = 500;
                msg.horse_score = 0;
                msg.score_toplist_rank = 0;
                int opcode = (int)OpCodes_S2C.M2C_CH_HORSE_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_HORSE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.False(PanelView.Find(go, "dwgl").activeSelf);
                Assert.True(PanelView.Find(go, "jinhuabox").activeSelf);

                for (int i = 0; i < 4; i++)
                    UnityEngine.StandInLoop.Frame(0.3f); // the button's one-second click guard
                PanelView.Click(go, "jinhuabtn"); // the auto evolve: its first request
                Assert.Equal(1, sent);
                // a failed evolve (is_evolve_sucess 0) lets the auto run go on: the next request follows
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_HORSE_EVOLVE,
                    new M2C_CH_HORSE_EVOLVE { horse_id = 3001, evolve_num = 1, is_evolve_sucess = 0 }));
                for (int i = 0; i < 10 && sent < 2; i++) { Task.UpdateAll(); System.Threading.Thread.Sleep(50); } // the page's task waits in real time
                Assert.Equal(2, sent);
                var answer = new M2C_CH_HORSE_EVOLVE();
                answer.horse_id = 3001;
                answer.evolve_num = 1;
                answer.is_evolve_sucess = 1; // the answer that ends the auto run
                // (its field names only hidden strings hold: handed on as the decoder would hand it on)
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_HORSE_EVOLVE, answer));
                PanelView.Click(go, "yiziwu"); // no longer the tip that the auto run goes on: one evolve
                Assert.Equal(3, sent);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                bag.Remove(-21010101);
            }
        }

        // The mount page's ride buttons (the click ids ZuoqiUILogic compares; the view held them without a Button): with a
        // horse not ridden `jinhua` shows and asks to ride (C2M_CH_HORSE_RIDE); the server's M2C_CH_HORSE_RIDE turns it
        // into `weishi`.
        [Fact]
        public void MountPageRideButtonAsksToRideAndAnswerShowsDismount()
        {
            string repo = StartMountPage();
            var model = PluginMM.zuoqi.model;
            model.ChHorseInfoData = new entity.ChHorse { id = 3001 };
            model.ride_flag = false;
            var sent = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                Assert.False(PanelView.Find(go, "weishi").activeSelf);
                PanelView.Click(go, "jinhua");
                Assert.Contains(sent, x => x.Contains("C2M_CH_HORSE_RIDE"));
                var msg = new M2C_CH_HORSE_RIDE();
                msg.ride_horse_id = 3001;
                msg.is_ride = 1;
                int opcode = (int)OpCodes_S2C.M2C_CH_HORSE_RIDE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_HORSE_RIDE.GetPBMsgInfo(), msg, opcode)));
                Assert.True(model.ride_flag);
                Assert.True(PanelView.Find(go, "weishi").activeSelf);
                Assert.False(PanelView.Find(go, "jinhua").activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.ride_flag = false;
            }
        }

        // The mount page's toplistbtn (the click id ZuoqiUILogic compares; the view lacked it) opens the common toplist
        // panel for the mount score toplist, sort 152; its equip page's btn_help (ZuoqiEquipLogic) the mount toplist,
        // sort 13; the page's help the common help panel.
        [Fact]
        public void MountPageToplistButtonOpensTheScoreToplist()
        {
            var shown_panels = new System.Collections.Generic.List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown_panels.Add(p);
            Tests.Scene.PluginStart.FireOnAppInit();
            PluginMM.zuoqi.model.ChHorseInfoData = new entity.ChHorse(); // no horse
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it (the equip page asks for a toplist)
            var field = typeof(ToplistControl).GetField("_toplist_common_panel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var old = field.GetValue(PluginMM.toplist);
            field.SetValue(PluginMM.toplist, null);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
                PanelView.Click(go, "toplistbtn");
                var shown = (ToplistCommonPanel)field.GetValue(PluginMM.toplist);
                Assert.Equal(152, shown.cur_top_sort_id);
                field.SetValue(PluginMM.toplist, null); // a new panel (this one never reached a canvas)
                PanelView.Click(go, "btn_help");
                Assert.Equal(13, ((ToplistCommonPanel)field.GetValue(PluginMM.toplist)).cur_top_sort_id);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "help");
                Assert.Contains(shown_panels, p => p is CommonHelpPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                field.SetValue(PluginMM.toplist, old);
                PluginApp.network = network;
            }
        }

        // The full-level mount page (horse 3002: no next level) counts the score items (21011301, 21011302): with
        // too few, btn_refresh only tips; with five 21011301 it asks for the score (C2M_CH_HORSE_SCORETOP_EAT).
        [Fact]
        public void FullLevelPageRefreshesTheScoreWithEnoughItems()
        {
            string repo = StartMountPage();
            PluginMM.zuoqi.model.ChHorseInfoData = new entity.ChHorse { id = 3002 };
            var bag = PluginMM.packageControl.model.packageDic;
            int sent = 0;
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_CH_HORSE_SCORETOP_EAT")) sent++; };
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                Assert.True(PanelView.Find(go, "param").activeInHierarchy);
                PanelView.Click(go, "btn_refresh");
                Assert.Equal(0, sent);

                bag[-21011301] = new entity.ChItemPackage { equip_id = 21011301, ch_equip_id = -21011301, stack_num = 5 };
                var msg = new M2C_CH_HORSE_GET_INFO();
                msg.ride_horse_id = 3002;
                msg.is_ride = 1;
                msg.ch_horse = new ChHorse { id = 3002 };
                msg.xunhua_one_need_silver = 500;
                msg.horse_score = 0;
                msg.score_toplist_rank = 0;
                int opcode = (int)OpCodes_S2C.M2C_CH_HORSE_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_HORSE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
                PanelView.Click(go, "btn_refresh");
                Assert.Equal(1, sent);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                bag.Remove(-21011301);
            }
        }

        // The mount equip page (ZuoqiEquipLogic) asks for the mount toplist (sort 13) as it shows and draws the role's
        // rank from it; it redraws on the toplist's answer (its ToplistUpdateEvent was never heard by the page).
        [Fact]
        public void EquipPageRedrawsItsRankOnTheToplistAnswer()
        {
            StartMountPage();
            PluginMM.zuoqi.model.ChHorseInfoData = new entity.ChHorse { id = 3002 };
            PluginMM.toplist.model.toplist_data.Remove(13);
            Lang.LoadString("toplist_my_rank_unknow={1}"); // a stand-in text showing the rank (the key is not in the tree)
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            try
            {
                var rank = PanelView.Find(go, "rank_text").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("head", rank.text);
                ToplistTests.Dispatch(ToplistTests.Page(13, 1, 0)); // my_rank 2
                Assert.Equal("2", rank.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.toplist.model.toplist_data.Remove(13);
                Lang.LoadString("toplist_my_rank_unknow=toplist_my_rank_unknow");
            }
        }

        // The mount equip page (ZuoqiEquipLogic) shows a horse below the top level with its level-up line (the next
        // level's speed from the horse info, M2C_CH_HORSE_GET_INFO); it reads the levels from HorseUpgradeBase, which no
        // shipped table held, so every horse showed the top level's state.
        [Fact]
        public void EquipPageShowsTheNextLevelOfAHorseBelowTheTop()
        {
            string repo = StartMountPage();
            DB.HorseUpgradeBaseList.Clear();
            DB.ParseAndInitCsvData("HorseUpgradeBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "HorseUpgradeBase.xml")));
            PluginMM.zuoqi.model.ChHorseInfoData = new entity.ChHorse { id = 3002 };
            var ch_info = PluginMM.zuoqi.model.ch_info;
            PluginMM.zuoqi.model.ch_info = new entity.ChHorseInfo { level = 1, now_speed = 110, next_speed = 120 };
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            try
            {
                var horse_base = PanelView.Find(go, "HorseBase");
                Assert.True(PanelView.Find(horse_base, "lv_up_info").activeSelf);
                Assert.Equal("Lv.2 120", PanelView.Find(horse_base, "upgrade_info").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.zuoqi.model.ch_info = ch_info;
            }
        }

        // The mount equip page (ZuoqiEquipLogic) shows the horse's four equipment slots (bars 19-22): a piece dressed from
        // the bag into the first slot (the bar's update, M2C_CHITEM_BAR_ITEM_UPDATE, handed over decoded: its field names
        // are hidden strings) now shows in the open page's slot (its OnGetEqupipUpdate never heard EquipBarModel's event, so
        // the slot stayed empty until the page was opened again).
        [Fact]
        public void EquipPageShowsAPieceDressedIntoItsSlot()
        {
            string repo = StartMountPage();
            PanelView.LoadEquipment(); // the equipment, mapped by id as DB.PostLoad_SelectRole maps EquipZBBase
            DB.PackageTypeList.Clear(); // an empty bag, which checks its red flags on a bar's update
            DB.ParseAndInitCsvData("PackageType", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "PackageType.xml")));
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, new PackChItemPackage.M2C_CHITEM_PACKAGE_GET
                { size_show = 60, items = new System.Collections.Generic.List<PackChItemPackage.ItemPackage>() }));
            PluginMM.zuoqi.model.ChHorseInfoData = new entity.ChHorse { id = 3002 };
            var go = PanelView.Show("zuoqipanel.json", new ZuoqiPanel());
            try
            {
                var slot = PanelView.Find(go, "po_1");
                Assert.True(PanelView.Find(slot, "canenhance").activeSelf); // empty, nothing in the bag to dress
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_ITEM_UPDATE,
                    new PackChItemBar.M2C_CHITEM_BAR_ITEM_UPDATE { order_by = 19, equip_id = 10071006, ch_equip_id = 901, item_type = 0 }));
                Assert.False(PanelView.Find(slot, "canenhance").activeSelf);
                Assert.Equal(901, ((entity.ChItemBar)mygui_ext.GetData(slot)).ch_equip_id); // its tap opens this piece's tips
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipBarControl.model.chItemBarDic.Remove(19);
                PluginMM.packageControl.model.OnRestart();
            }
        }
    }
}
