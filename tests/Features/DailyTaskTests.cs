extern alias server;
using System;
using System.Collections.Generic;
using PackDailyTask;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Daily task: the bottom menu's btn-dailytask (function 37) opens DailyTaskPanel for the plain task list (sort 1);
    // the server's task list reaches DailyTaskModel through the handlers it registers in OnAppInit and shows in the
    // panel; a covered task's tap asks to open it, a done task's reward button asks for its reward.
    [Collection("UnityPlayerLoop")]
    public class DailyTaskTests
    {
        static dailyTaskInfo Task(uint id, uint count, bool is_opened)
        {
            var t = new dailyTaskInfo();
            t.id = id;
            t.count = count;
            t.is_reward = false;
            t.is_opened = is_opened;
            t.equip_id = 21010101;
            t.equip_num = 2;
            return t;
        }

        [Fact]
        public void ServerTaskListShowsInPanelAndItsButtonsSendRequests()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.DailyTaskBaseMap.Clear();
            DB.ParseAndInitCsvData("DailyTaskBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "DailyTaskBase.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            var info = new M2C_DAILY_TASK_GET_INFO();
            info.next_refresh_time = 0;
            info.level = 1;
            info.score = 50;
            info.visible_tasks = new List<dailyTaskInfo> { Task(1, 1, true), Task(2, 0, false) };
            info.accum_rewarded_list = new List<int> { 1 };
            info.fin_num = 1;
            info.task_num = 10;
            info.sort_id = 1;
            int op = (int)OpCodes_S2C.M2C_DAILY_TASK_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_DAILY_TASK_GET_INFO.GetPBMsgInfo(), info, op)));
            DailyTaskPanel panel;
            var go = PanelView.Show("dailytaskpanel.json", out panel);
            try
            {
                Assert.Equal("50/150", PanelView.Find(go, "Text_taskschedule").GetComponent<UnityEngine.UI.Text>().text);
                // the score marks sit along the bar by score over the top level's score (level 4, as the schedule text)
                var bar = PanelView.Find(go, "Slider").GetComponent<UnityEngine.RectTransform>().rect.width;
                Assert.Equal(bar, ((UnityEngine.RectTransform)PanelView.Find(go, "Image_mark4").transform).anchoredPosition.x);
                var doing = PanelView.Find(go, "dailytask_0");
                Assert.Equal("pass the tollgates(1/3)", PanelView.Find(doing, "Text_Progress").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(doing, "Image_right").activeSelf); // not done: its goto button
                Assert.False(PanelView.Find(doing, "Image_bottom").activeSelf);

                PanelView.Click(go, "dailytask_1"); // a covered task: asks to open it
                Assert.Contains(sent, x => x.Contains("C2M_DAILY_TASK_OPEN"));
                var done = PanelView.Find(go, "dailytask_1");
                var gain = PanelView.Find(done, "Image_bottom");
                Assert.True(gain.activeSelf); // need count 0: done, its reward button
                PanelView.Click(done, "Image_bottom");
                Assert.Contains(sent, x => x.Contains("C2M_DAILY_TASK_REWARD"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.dailytask.model.TaskList.Clear();
            }
        }

        // The left bar's daily task item goes once the server's task list has every task and box done.
        [Fact]
        public void TaskBarEmptiesWhenTheServerSaysAllIsDone()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            var open = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
            var f = new PackOpenFunc.OpenFuncInfo();
            f.open_func_id = 37;
            f.condition = 1;
            open.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { f };
            int op = (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), open, op)));
            var view = PanelView.Show("leftsidebar.json", new mainui.BottomBarLogic()); // the bar's host
            var go = PanelView.Find(view, "daily_task_bar_logic");
            try
            {
                PanelView.Bind(new DailyTaskBarLogic(), go);
                Assert.Equal(1, go.GetComponent<UnityEngine.UI.List>().ItemCount);
                var info = new M2C_DAILY_TASK_GET_INFO();
                info.next_refresh_time = 0;
                info.level = 1;
                info.score = 0;
                info.visible_tasks = new List<dailyTaskInfo>();
                info.accum_rewarded_list = new List<int>();
                info.fin_num = 10;
                info.task_num = 10;
                info.sort_id = 1;
                op = (int)OpCodes_S2C.M2C_DAILY_TASK_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_DAILY_TASK_GET_INFO.GetPBMsgInfo(), info, op)));
                Assert.Equal(0, go.GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                PanelView.Hide(view);
                PluginMM.role.model.role = role;
                PluginMM.func_open.model.OnRestart();
                PluginMM.dailytask.model.done_flag = false;
            }
        }

        // the main UI's bottom menu redraws its lueduo icon when the server's daily info says which sort is on
        // (updateMainuiIcon, which nothing subscribed to the model's OnDailyIconChange)
        [Fact]
        public void DailyInfoRedrawsTheBottomMenuIcon()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dailytask.model;
            var saved = PluginMM.mainui.bottom_menu;
            var bar = new mainui.MenuBar_Bottom();
            PluginMM.mainui.bottom_menu = bar; // as MainUIControl takes it from the main panel
            model.sort_type = 0;
            var go = PanelView.Show("menu_bottom_bar_root.json", bar);
            try
            {
                var text = PanelView.Find(go, "text_lueduo").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal(Lang.GetString(mainui.UIName2Id.label_lueduo), text.text);
                var info = new M2C_DAILY_TASK_GET_INFO();
                info.next_refresh_time = 0;
                info.level = 1;
                info.score = 0;
                info.visible_tasks = new List<dailyTaskInfo>();
                info.accum_rewarded_list = new List<int>();
                info.fin_num = 0;
                info.task_num = 10;
                info.sort_id = 1;
                int op = (int)OpCodes_S2C.M2C_DAILY_TASK_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_DAILY_TASK_GET_INFO.GetPBMsgInfo(), info, op)));
                Assert.Equal(Lang.GetString(mainui.UIName2Id.label_lueduo2), text.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.mainui.bottom_menu = saved;
                model.sort_type = 0;
            }
        }

        // a score box the server says is claimed (M2C_DAILY_TASK_ACCUM_REWAR) is no longer claimable
        [Fact]
        public void ClaimedScoreBoxIsNoLongerClaimable()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dailytask.model;
            var info = new M2C_DAILY_TASK_GET_INFO();
            info.next_refresh_time = 0;
            info.level = 1;
            info.score = 50;
            info.visible_tasks = new List<dailyTaskInfo>();
            info.accum_rewarded_list = new List<int>();
            info.fin_num = 0;
            info.task_num = 10;
            info.sort_id = 1;
            try
            {
                int op = (int)OpCodes_S2C.M2C_DAILY_TASK_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_DAILY_TASK_GET_INFO.GetPBMsgInfo(), info, op)));
                Assert.Equal(DailyTaskStatus.canGet, model.GetBoxAwardStatus(1)); // score 50 reaches box 1 (40)
                var claimed = new M2C_DAILY_TASK_ACCUM_REWAR();
                claimed.type = 1;
                op = (int)OpCodes_S2C.M2C_DAILY_TASK_ACCUM_REWAR;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_DAILY_TASK_ACCUM_REWAR.GetPBMsgInfo(), claimed, op)));
                Assert.Equal(DailyTaskStatus.over, model.GetBoxAwardStatus(1));
            }
            finally
            {
                model.GetRewardList.Clear();
                model.sort_type = 0;
            }
        }

        // the adventure panel (DailyTaskDMXPanel, sort 2) draws its task rows as the task panel does; a row's go button
        // (Image_right, which carries the task) goes to the task: a task of the kind 149 tips where to do it
        [Fact]
        public void AdventureTaskRowsGoButtonGoesToTheTask()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.DailyTaskBaseMap.Clear();
            DB.ParseAndInitCsvData("DailyTaskBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "DailyTaskBase.xml"))); // its task 149
            var model = PluginMM.dailytask.model;
            model.sort_type = 2;
            model.maoxian_info = new damaoxianInfo { pos = 0, shaizi_type = 1, times = 1, reward_rate = 1, events = new List<damaoxianEvent>() };
            model.TaskList.Add(new entity.ChDailyTaskInfo { id = 149, count = 0, is_opened = true, equip_id = 21010101, equip_num = 1 });
            var notice_go = PanelView.Notice();
            DailyTaskDMXPanel panel;
            var go = PanelView.Show("dailytaskdmxpanel.json", out panel);
            try
            {
                var row = PanelView.Find(PanelView.Find(go, "tasklist"), "item 0");
                Assert.True(PanelView.Find(row, "Image_right").activeSelf); // not done: its go button
                PanelView.Click(row, "Image_right");
                Assert.Equal(Lang.GetString("UI_DAILYTASK_GOTO_TIPS"), PanelView.Tip());
            }
            finally
            {
                PanelView.Hide(go);
                PanelView.NoticeBack(notice_go);
                model.TaskList.Clear();
                model.maoxian_info = null;
                model.sort_type = 0;
            }
        }
    }
}
