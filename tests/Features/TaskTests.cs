extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackTask;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Task list: the server's own-task list (M2C_TASK_GET_OWN_TASKLIST) fills TaskModel, whose update redraws the
    // main UI's left bar list (TaskLogic, node task_logic); a task id above the role's level stays locked (status 13).
    [Collection("UnityPlayerLoop")]
    public class TaskTests
    {
        [Fact]
        public void OwnTaskListShowsInTheLeftBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TaskBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TaskBase.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            var view = PanelView.Show("leftsidebar.json", new mainui.BottomBarLogic()); // the bar's host
            var go = PanelView.Find(view, "task_logic");
            try
            {
                PanelView.Bind(new mainui.TaskLogic(), go);
                var msg = new M2C_TASK_GET_OWN_TASKLIST();
                var t = new ch_task();
                t.task_id = 100001;
                t.status = 1;
                msg.arr_task = new List<ch_task> { t };
                msg.arr_task_id = new List<int> { 100003 };
                int op = (int)OpCodes_S2C.M2C_TASK_GET_OWN_TASKLIST;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_TASK_GET_OWN_TASKLIST.GetPBMsgInfo(), msg, op)));
                Assert.Equal(2, go.GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.NotNull(PanelView.Find(go, "task_item_100001"));
                Assert.Equal(entity.CharacterTask.STATUS_NOT_READY, PluginMM.task.model.GetTaskStatus(100003));
            }
            finally
            {
                PanelView.Hide(view);
                PluginMM.role.model.role = role;
                PluginMM.task.model.OnRestart();
            }
        }

        // A talk with an accepted task's npc ends in the task option box (TaskControl.DoneTalk -> OptionPanel.OpenBox,
        // `optionpanel.json`), which shows the task's title and intro.
        [Fact]
        public void OptionBoxShowsTheAcceptedTask()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TaskBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TaskBase.xml")));
            var panel = new OptionPanel();
            typeof(OptionPanel).GetField("_task_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, 100001);
            var go = PanelView.Show("optionpanel.json", panel);
            try
            {
                Assert.Equal("main task 100001", PanelView.Find(go, "title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("talk to the charm npc", PanelView.Find(go, "intro").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The option box (an accepted task's npc talk ends in it) takes no click of its own: MyPanel2's default
        // btn_close in its view hides it, as the player could not leave it before.
        [Fact]
        public void OptionBoxClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TaskBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TaskBase.xml")));
            var panel = new OptionPanel();
            typeof(OptionPanel).GetField("_task_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, 100001);
            var go = PanelView.Show("optionpanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // A talk with a task the npc offers (status 12, can accept) ends in its accept (TaskControl.DoneTalk ->
        // C2M_TASK_ACCEPT_TASK): the talk's StatusType.NONE was 0, a status no task has, so its skip sent nothing.
        [Fact]
        public void TalkAcceptsTheTaskTheNpcOffers()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TaskBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TaskBase.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            try
            {
                var msg = new M2C_TASK_GET_OWN_TASKLIST();
                msg.arr_task = new List<ch_task>();
                msg.arr_task_id = new List<int> { 100001 };
                PanelView.Dispatch(M2C_TASK_GET_OWN_TASKLIST.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_TASK_GET_OWN_TASKLIST);
                var task = PluginMM.task.model.TasksDic[100001];
                Assert.Equal(entity.CharacterTask.STATUS_CAN_ACCEPT, task.status);
                UnityEngine.Application.logMessageReceived += on_log;
                PluginMM.task.DoneTalk(task);
                Assert.Contains(sent, x => x.Contains("C2M_TASK_ACCEPT_TASK"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginApp.network = network;
                PluginMM.role.model.role = role;
                PluginMM.task.model.OnRestart();
            }
        }

        // A plain NPC's talk (a tapped charm npc, `npctalkpanel.json`) closes once the player taps it away: the talk
        // routine (_Talk_DialogNpc) ends and, as it leaves, clicks the dialog for the player (panel.Click(0), unless
        // a scenario locks it); that click set the clicked mark only, which nothing read any more, so the talk stayed.
        [Fact]
        public void NpcTalkClosesWhenItsTalkRoutineLeaves()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("NpcBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "NpcBase.xml")));
            var panel = new NpcTalkPanel();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(NpcTalkPanel).GetField("_npc_base", flags).SetValue(panel, DB.NpcBaseMap[10073]); // as its Dialog sets them
            typeof(NpcTalkPanel).GetField("_npc_appear_data", flags).SetValue(panel, ObjUtils.CreateNpcAppearData(10073, false));
            typeof(NpcTalkPanel).GetField("_dailog_content", flags).SetValue(panel, "hello");
            var go = PanelView.Show("npctalkpanel.json", panel);
            try
            {
                PanelView.Click(go, "skip_area"); // the player's tap: the routine goes on and ends
                mygui2.MyPanel2 hidden = null;
                Action<mygui2.MyPanel2> on_hide = p => hidden = p;
                mygui2.MyPanel2.OnStartPlayHideEvent += on_hide;
                try { panel.Click(0); } // the routine's leave (OnLeave)
                finally { mygui2.MyPanel2.OnStartPlayHideEvent -= on_hide; }
                Assert.Same(panel, hidden);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // An npc's talk that carries rewards (a task's last line, as the talk routine hands the task's rewards, or the
        // lovers' gift talk) draws them in its reward list: each row's item box carries the marks the box drawing looks
        // up by name (it threw at item_icon, so the talk showed no reward)
        [Fact]
        public void NpcTalkDrawsItsRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("NpcBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "NpcBase.xml")));
            GoddessPartyTests.LoadItems(repo); // the reward, the stand-in potion 21010101
            var panel = new NpcTalkPanel();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(NpcTalkPanel).GetField("_npc_base", flags).SetValue(panel, DB.NpcBaseMap[10073]); // as its Dialog sets them
            typeof(NpcTalkPanel).GetField("_npc_appear_data", flags).SetValue(panel, ObjUtils.CreateNpcAppearData(10073, false));
            typeof(NpcTalkPanel).GetField("_dailog_content", flags).SetValue(panel, "hello");
            var go = PanelView.Show("npctalkpanel.json", panel);
            try
            {
                panel.Dialog(DB.NpcBaseMap[10073], "take these", AutoPlayControl.TalkType.Npc, null, null, new List<entity.EquipItem> { new entity.EquipItem { equip_id = 21010101, stack_num = 5 } }, null);
                var row = PanelView.Find(go, "reward_list").transform.GetChild(1);
                Assert.Equal("5", row.Find("item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The npc a done task is handed in to shows the hand-in mark over its head (HeadInfo's task_state): the task
        // model names that state Done (in progress InProgress), the head info CanDeliver (CanNotDeliver), and the two
        // were told apart, so no mark showed over the npc of a done or running task.
        [Fact]
        public void DoneTasksNpcShowsItsHeadMark()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TaskBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TaskBase.xml")));
            var go = PanelView.Show("headinfopanel.json", new mainui.BottomBarLogic()); // the head infos' host
            try
            {
                var msg = new M2C_TASK_GET_OWN_TASKLIST();
                var t = new ch_task();
                t.task_id = 100001;
                t.status = entity.CharacterTask.STATUS_DONE;
                msg.arr_task = new List<ch_task> { t };
                msg.arr_task_id = new List<int>();
                PanelView.Dispatch(M2C_TASK_GET_OWN_TASKLIST.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_TASK_GET_OWN_TASKLIST);
                var model = PluginMM.task.model;
                var head = new HeadInfo(PanelView.Find(go, "seed")); // the charm npc 10073's (SceneAoi 1007301)
                head._Init("hp_-1", false);
                head.SetTaskState(model.GetHeadTaskState(model.GetTaskListByNpc(1007301))); // as its ObjBehaviour
                Assert.True(PanelView.Find(PanelView.Find(go, "hp_-1"), "task_state").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.task.model.OnRestart();
            }
        }

        // The limit task bar (node limittaskLogic) shows its chapter once function 1000 is open and the server's
        // M2C_TASK_LIMIT_GET names one in progress.
        [Fact]
        public void LimitTaskBarShowsTheChapterInProgress()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TaskLimitBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TaskLimitBase.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            var open = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
            var f = new PackOpenFunc.OpenFuncInfo();
            f.open_func_id = 1000;
            f.condition = 1;
            open.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { f };
            int op = (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), open, op)));
            var view = PanelView.Show("leftsidebar.json", new mainui.BottomBarLogic()); // the bar's host
            var go = PanelView.Find(view, "limittaskLogic");
            try
            {
                PanelView.Bind(new LimitTaskBarLogic(), go);
                Assert.False(PanelView.Find(go, "now_bar").activeSelf);
                var msg = new PackTaskLimit.M2C_TASK_LIMIT_GET();
                var t = new PackTaskLimit.TaskLimit();
                t.task_id = 1;
                t.end_time = 0;
                t.status = 0;
                t.arr_target = new List<PackTaskLimit.TaskLimitTarget>();
                msg.arr_task = new List<PackTaskLimit.TaskLimit> { t };
                op = (int)OpCodes_S2C.M2C_TASK_LIMIT_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackTaskLimit.M2C_TASK_LIMIT_GET.GetPBMsgInfo(), msg, op)));
                Assert.True(PanelView.Find(go, "now_bar").activeSelf);
            }
            finally
            {
                PanelView.Hide(view);
                PluginMM.role.model.role = role;
                PluginMM.func_open.model.OnRestart();
                PluginMM.limittask.model.OnRestart();
            }
        }

        // LimitTaskPanel (now_bar's ShowTask) lists the chapter's targets from M2C_TASK_LIMIT_GET: a done target offers
        // Get, which fetches its reward (C2M_TASK_LIMIT_AWARD); one in progress offers only Go.
        [Fact]
        public void LimitTaskPanelFetchesADoneTargetsReward()
        {
            LoadLimitTables();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.prof = 1;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new PackTaskLimit.M2C_TASK_LIMIT_GET();
                var t = new PackTaskLimit.TaskLimit();
                t.task_id = 1;
                t.end_time = 0;
                t.status = 0;
                t.arr_target = new List<PackTaskLimit.TaskLimitTarget>();
                foreach (int id in new[] { 101, 102 })
                {
                    var g = new PackTaskLimit.TaskLimitTarget();
                    g.target_id = id;
                    g.status = (byte)(id == 101 ? 1 : 0);
                    t.arr_target.Add(g);
                }
                msg.arr_task = new List<PackTaskLimit.TaskLimit> { t };
                int op = (int)OpCodes_S2C.M2C_TASK_LIMIT_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackTaskLimit.M2C_TASK_LIMIT_GET.GetPBMsgInfo(), msg, op)));
                go = PanelView.Show("limittaskpanel.json", new LimitTaskPanel());
                var done = PanelView.Find(go, "item 0");
                Assert.Equal("limit target 101", PanelView.Find(done, "Title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(PanelView.Find(go, "item 1"), "Get").activeSelf);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(done, "Get");
                Assert.Contains(sent, x => x.Contains("C2M_TASK_LIMIT_AWARD"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                if (go != null)
                    PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.role.model.role = role;
                PluginMM.limittask.model.OnRestart();
            }
        }

        // LimitTaskPanel takes no close of its own (only a target in progress's Go leaves it): MyPanel2's default
        // btn_close in its view hides it, as the player could not leave it once every target was fetched.
        [Fact]
        public void LimitTaskPanelClosesByItsCloseButton()
        {
            LoadLimitTables();
            UnityEngine.GameObject go = null;
            try
            {
                SendLimitChapters(2); // its one target fetched
                var panel = new LimitTaskPanel();
                go = PanelView.Show("limittaskpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                if (go != null)
                    PanelView.Hide(go);
                PluginMM.limittask.model.OnRestart();
            }
        }

        static void LoadLimitTables() // the limit task's tables and the stand-in items its rewards name
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (var n in new[] { "TaskLimitBase", "TaskLimitDetail" })
                DB.ParseAndInitCsvData(n, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", n + ".xml")));
            GoddessPartyTests.LoadItems(repo);
        }

        static void SendLimitChapters(params int[] targets_status) // one chapter of task 1 per target (101, 102 ...)
        {
            var msg = new PackTaskLimit.M2C_TASK_LIMIT_GET();
            msg.arr_task = new List<PackTaskLimit.TaskLimit>();
            for (int i = 0; i < targets_status.Length; i++)
            {
                var t = new PackTaskLimit.TaskLimit();
                t.task_id = 1;
                t.end_time = 0;
                t.status = (byte)targets_status[i];
                var g = new PackTaskLimit.TaskLimitTarget();
                g.target_id = 101 + i;
                g.status = (byte)targets_status[i];
                t.arr_target = new List<PackTaskLimit.TaskLimitTarget> { g };
                msg.arr_task.Add(t);
            }
            PanelView.Dispatch(PackTaskLimit.M2C_TASK_LIMIT_GET.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_TASK_LIMIT_GET);
        }

        // the open LimitTaskPanel hears the model (its update and reward handlers were never subscribed): once the
        // shown chapter's rewards are all fetched (M2C_TASK_LIMIT_AWARD), the server's next list turns it to the
        // chapter in progress
        [Fact]
        public void LimitTaskPanelTurnsToTheNextChapterOnceOneIsFetched()
        {
            LoadLimitTables();
            UnityEngine.GameObject go = null;
            try
            {
                SendLimitChapters(2, 0); // chapter 0 done, chapter 1 in progress
                go = PanelView.Show("limittaskpanel.json", new LimitTaskPanel());
                System.Func<string> title = () => Array.Find(go.GetComponentsInChildren<UnityEngine.UI.Text>(false), x => x.name == "Title").text;
                Assert.Equal("limit target 102", title()); // it opens on the chapter in progress
                PanelView.Click(go, "Button_Left");
                Assert.Equal("limit target 101", title());
                var award = new PackTaskLimit.M2C_TASK_LIMIT_AWARD();
                award.task_id = 1;
                award.target_id = 0;
                int op = (int)OpCodes_S2C.M2C_TASK_LIMIT_AWARD;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackTaskLimit.M2C_TASK_LIMIT_AWARD.GetPBMsgInfo(), award, op)));
                SendLimitChapters(2, 0);
                Assert.Equal("limit target 102", title());
            }
            finally
            {
                if (go != null)
                    PanelView.Hide(go);
                PluginMM.limittask.model.OnRestart();
            }
        }
    }
}
