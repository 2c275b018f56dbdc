extern alias server;
using System.Collections.Generic;
using System.IO;
using PackReward;
using PackRewardSpecial;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Rewards: the server's pending reward reaches RewardModel (and the right bar's reward button), and the special
    // rewards' daily claim rule, through the handlers the models register in OnAppInit, as the game joins them.
    [Collection("UnityPlayerLoop")]
    public class RewardTests
    {
        static Reward PendingReward(uint id, uint module_id)
        {
            var r = new Reward();
            r.sort_id = 1;
            r.id = id;
            r.title_id = 0;
            r.intro_id = 0;
            r.timestamp = (uint)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            r.module_id = module_id;
            r.incomes = new RewardContent();
            return r;
        }

        [Fact]
        public void ServerRewardReachesModelAndFetchOkClearsIt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.reward_ctrl.model;
            int changes = 0;
            Action on_change = () => changes++;
            model.EventOnRewardChange += on_change;
            try
            {
                var msg = new M2C_REWARD_GET();
                msg.sort_id = 1;
                msg.reward = PendingReward(7, 5); // a module that does not pop the panel up at once
                int opcode = (int)OpCodes_S2C.M2C_REWARD_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_GET.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(1, changes);
                Assert.Equal(7u, model.CurrentReward.id);
                Assert.True(PluginMM.mainui.right_bar.GetIocnLogicOpen(MainButtonMode.Reward));

                var ok = new M2C_REWARD_FETCH_OK();
                ok.sort_id = 1;
                ok.id = 7;
                opcode = (int)OpCodes_S2C.M2C_REWARD_FETCH_OK;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_FETCH_OK.GetPBMsgInfo(), ok, opcode)));
                Assert.Equal(2, changes);
                Assert.Null(model.CurrentReward); // no next reward: nothing left to claim
                Assert.False(PluginMM.mainui.right_bar.GetIocnLogicOpen(MainButtonMode.Reward));
            }
            finally
            {
                model.EventOnRewardChange -= on_change;
            }
        }

        static ChRewardSpecial Card(int id, int status, int fetched_time)
        {
            var c = new ChRewardSpecial();
            c.id = id;
            c.status = status;
            c.period_expire = (int)TimeUtils.GetServerTimeSec() + 10 * 86400;
            c.fetched_time = fetched_time;
            c.en_fetch_num = 30;
            c.fetched_num = 1;
            c.en_fetch_stime = 0;
            return c;
        }

        // the month card's daily reward: claimed today it cannot be claimed again before tomorrow
        // the reward panel (the right bar's btn_reward) built from its view lists the pending reward's items, each with
        // its name and its box
        [Fact]
        public void RewardPanelListsTheRewardsItems()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory));
            var msg = new M2C_REWARD_GET();
            msg.sort_id = 1;
            msg.reward = PendingReward(8, 5);
            var item = new RewardEquipItem();
            item.equip_id = 21010101;
            item.num = 3;
            msg.reward.incomes.equips = new List<RewardEquipItem> { item };
            int opcode = (int)OpCodes_S2C.M2C_REWARD_GET;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_GET.GetPBMsgInfo(), msg, opcode)));
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("rewardcommonpanel.json", new RewardCommonPanel());
                var list = PanelView.Find(go, "lst_reward").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(DB.EquipBaseMap[21010101].title, PanelView.Find(list.GetItem(0), "item_name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("3", PanelView.Find(list.GetItem(0), "item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.reward_ctrl.model.OnRestart();
            }
        }

        // a reward the server sends without its incomes (an optional field) shows with no items: the panel read the
        // incomes' params unchecked and stopped before drawing its list and its win picture
        [Fact]
        public void RewardPanelShowsARewardWithoutIncomes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_REWARD_GET();
            msg.sort_id = 1;
            msg.reward = PendingReward(9, 5);
            msg.reward.incomes = null;
            int opcode = (int)OpCodes_S2C.M2C_REWARD_GET;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_GET.GetPBMsgInfo(), msg, opcode)));
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("rewardcommonpanel.json", new RewardCommonPanel());
                Assert.Equal(0, PanelView.Find(go, "lst_reward").GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.False(PanelView.Find(go, "image_victory").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.reward_ctrl.model.OnRestart();
            }
        }

        // reward boxes drawn by equip_ext.SetEquipBoxUI look up their quality, high-level, corner, level and gem-level
        // marks by name: the adventure panel's task rewards and its step tip (daily task), the gang battle's rank rewards,
        // the global arena's rank rewards, the love task's result, the red goddess's pray result, the wedding flower ball
        [Fact]
        public void RewardBoxesOfTheResultPanelsCarryTheirMarks()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            foreach (var table in new[] { "DailyTaskBase", "DamaoxianBase", "ToplistReward" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var items = new System.Collections.Hashtable { { 21010101, 2 }, { 21020101, 1 } }; // a prop and a gem
            var task = new PackDailyTask.dailyTaskInfo { id = 2, count = 0, is_reward = false, is_opened = true, equip_id = 21020101, equip_num = 1 };
            var info = new PackDailyTask.M2C_DAILY_TASK_GET_INFO { next_refresh_time = 0, level = 1, score = 0, fin_num = 0, task_num = 10, sort_id = 2,
                visible_tasks = new List<PackDailyTask.dailyTaskInfo>(), accum_rewarded_list = new List<int>(), dmx = new PackDailyTask.damaoxianInfo {
                    pos = 1, shaizi_type = 1, times = 3, reward_rate = 1, tasks = new List<PackDailyTask.dailyTaskInfo> { task }, events = new List<PackDailyTask.damaoxianEvent>() } };
            PanelView.Dispatch(PackDailyTask.M2C_DAILY_TASK_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_DAILY_TASK_GET_INFO);
            var temple = new PackLoverTemple.PKM2C_LOVE_TEMPLE_TIME_OUT { fin_task_num = 1, equips = items };
            PanelView.Dispatch(PackLoverTemple.PKM2C_LOVE_TEMPLE_TIME_OUT.GetPBMsgInfo(), temple, OpCodes_S2C.PKM2C_LOVE_TEMPLE_TIME_OUT);
            var ball = new PackWedding.M2C_WEDDING_ROB_FLOWER_BALL { cid = 5, nick = "b", items = new List<PackWedding.WeddingReward> { new PackWedding.WeddingReward { item_id = 21020101, item_num = 1 } } };
            PanelView.Dispatch(PackWedding.M2C_WEDDING_ROB_FLOWER_BALL.GetPBMsgInfo(), ball, OpCodes_S2C.M2C_WEDDING_ROB_FLOWER_BALL);
            var rank = new PackGangBattleNew.rank_reward_conf { rank_b = 1, rank_e = 3, equips = new List<PackGangBattleNew.equip_reward> {
                new PackGangBattleNew.equip_reward { equip_id = 21010101, equip_num = 2 }, new PackGangBattleNew.equip_reward { equip_id = 21020101, equip_num = 1 } } };
            var tip = new DMXTipPanel { stepinfo = new PackDailyTask.M2C_DMX_NEXT_STEP { event_id = 1, reward_rate = 1, reward = items } };
            var arena = new globalarenarewardPanel { toplistid = 101, tipstr = "" };
            var pray = new RedGoddessResultPanel { Itemlist = new List<entity.EquipItem> { new entity.EquipItem { equip_id = 21020101, stack_num = 1 } } };
            var errors = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.StartsWith("FindChild failed") || text.StartsWith("SetSprite, cant find Image")) errors.Add(text); };
            var shown = new List<UnityEngine.GameObject>();
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                shown.Add(PanelView.Show("dailytaskdmxpanel.json", new DailyTaskDMXPanel()));
                shown.Add(PanelView.Show("dmxtippanel.json", tip));
                shown.Add(PanelView.Show("globalarenarewardpanel.json", arena));
                shown.Add(PanelView.Show("lovetaskresultpanel.json", new LoveTaskResultPanel()));
                shown.Add(PanelView.Show("redgoddessresultpanel.json", pray));
                shown.Add(PanelView.Show("weddingballpanel.json", new WeddingBallPanel()));
                shown.Add(PanelView.Show("gangbattlenewrewardpanel.json", new GangBattleNewRewardPanel()));
                var conf = new PackGangBattleNew.B2C_NEW_GANG_BATTLE_REWARD_CONF { ver = 1, gang_rank_rewards = new List<PackGangBattleNew.rank_reward_conf> { rank },
                    ch_rank_rewards = new List<PackGangBattleNew.rank_reward_conf>(), saiji_pk_rank_reward = new List<PackGangBattleNew.rank_reward_conf>() };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_NEW_GANG_BATTLE_REWARD_CONF, conf));
                Assert.Empty(errors);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                foreach (var go in shown)
                    PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.dailytask.model.TaskList.Clear();
                PluginMM.love_task.model.ClearData();
                PluginMM.wedding_scene.model.Clear();
            }
        }

        [Fact]
        public void MonthCardClaimedTodayIsNotFetchableUntilTomorrow()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("RewardSpecialBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "RewardSpecialBase.xml")));
            var model = PluginMM.reward_special.model;
            int now = (int)TimeUtils.GetServerTimeSec();

            var data = new RewardSpecialData();
            data.sort_id = entity.RewardSpecialDefs.REWARD_SPECIAL_SORT_MONTH_CARD;
            data.rewards = new List<ChRewardSpecial> { Card(101, 2, now) };
            data.last_updated = now;
            data.sum_gold = 0;
            var msg = new M2C_REWARD_SPECIAL_INFO_GET();
            msg.arr_data = new List<RewardSpecialData> { data };
            int opcode = (int)OpCodes_S2C.M2C_REWARD_SPECIAL_INFO_GET;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_SPECIAL_INFO_GET.GetPBMsgInfo(), msg, opcode)));
            Assert.False(model.isEnFetch(1, 101));
            Assert.False(model.isHasEnFetchReward(1));
            Assert.False(model.isEnBuy(101)); // the card still runs

            var upd = new M2C_REWARD_SPECIAL_INFO_UPDATE();
            upd.sort_id = 1;
            upd.rewards = new List<ChRewardSpecial> { Card(101, 2, now - 2 * 86400) }; // last claimed two days ago
            opcode = (int)OpCodes_S2C.M2C_REWARD_SPECIAL_INFO_UPDATE;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_SPECIAL_INFO_UPDATE.GetPBMsgInfo(), upd, opcode)));
            Assert.True(model.isEnFetch(1, 101));
        }

        // the vigour reward (TiliRewardPanel, opened by a daily task whose function is 35): btn1 asks for the vigour
        // (C2M_CHARACTER_VIT_FETCH) and closes; btn2 only closes
        [Fact]
        public void VigourRewardFetchSendsItsRequest()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            TiliRewardPanel panel;
            var go = PanelView.Show("tilirewardpanel.json", out panel);
            try
            {
                Assert.Equal("TIPS_calc_integral", PanelView.Find(go, "btn1").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(go, "btn2");
                Assert.DoesNotContain(sent, x => x.Contains("C2M_CHARACTER_VIT_FETCH"));
                go.SetActive(true);
                PanelView.Click(go, "btn1");
                Assert.Contains(sent, x => x.Contains("C2M_CHARACTER_VIT_FETCH"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the reward panel (the right bar's btn_reward) compares its clicks with paths (`Group_junxu/Btn_close`), which the
        // framework's click ids (node names) never are, so neither its close nor its receive did anything and its view
        // lacked MyPanel2's default btn_close: a player who opened it could not leave it
        [Fact]
        public void RewardPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_REWARD_GET();
            msg.sort_id = 1;
            msg.reward = PendingReward(8, 5);
            int opcode = (int)OpCodes_S2C.M2C_REWARD_GET;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_GET.GetPBMsgInfo(), msg, opcode)));
            var panel = new RewardCommonPanel();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("rewardcommonpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.reward_ctrl.model.OnRestart();
            }
        }
    }
}
