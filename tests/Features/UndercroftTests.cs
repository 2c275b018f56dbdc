extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using PackUndercroft;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Undercroft: the server's undercroft info reaches UndercroftModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class UndercroftTests
    {
        [Fact]
        public void ServerUndercroftInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.undercroft.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventSelfInfoUpdate += on_update;
            try
            {
                var info = new undercroft_cls();
                info.level = 2;
                info.last_day_lv = 1;
                info.last_reward_date = 0;
                info.exp = 150;
                info.exp_reward_lv = 0;
                var msg = new M2C_UNDER_CROFT_GET_INFO();
                msg.undercroft = info;
                int opcode = (int)OpCodes_S2C.M2C_UNDER_CROFT_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_UNDER_CROFT_GET_INFO.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(1, updates);
                Assert.Equal(2, model.Undercroft.level);
                Assert.Equal(1, model.Undercroft.last_day_lv);
                Assert.Equal(150, model.Undercroft.exp);
            }
            finally
            {
                model.EventSelfInfoUpdate -= on_update;
                model.OnRestart(); // a restart clears what the server sent
            }
        }

        // Past the table's last row the exp rewards go on: every step adds loop_exp and the rewards repeat the last loop_layer rows.
        [Fact]
        public void ExpRewardsPastTheTableRepeatItsLastRows()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var saved = DB.UndercroftExpRewardList;
            var rows = new List<UndercroftExpReward>();
            for (int i = 1; i <= 4; i++)
            {
                var row = new UndercroftExpReward { id = i, need_exp = 100 * i, reward = new ArrayList { new ArrayList { 21010005, i } } };
                rows.Add(row);
            }
            rows[3].loop_layer = 2;
            rows[3].loop_exp = 100;
            DB.UndercroftExpRewardList = rows;
            try
            {
                UndercroftExpReward fifth = PluginMM.undercroft.GetExpRewardEntity(5);
                UndercroftExpReward sixth = PluginMM.undercroft.GetExpRewardEntity(6);
                Assert.Equal(500, fifth.need_exp);
                Assert.Same(rows[3].reward, fifth.reward);
                Assert.Equal(600, sixth.need_exp);
                Assert.Same(rows[2].reward, sixth.reward);
                Assert.Equal(300, PluginMM.undercroft.GetExpRewardEntity(3).need_exp);
            }
            finally
            {
                DB.UndercroftExpRewardList = saved;
            }
        }

        // UndercroftMainPanel and, for a won floor (M2C_UNDER_CROFT_FINISH), UndercroftPassPanel draw the next exp rewards
        // (UndercroftExpReward) in item boxes on their exp bars, whose quality, high-level and corner marks are looked up by name
        [Fact]
        public void MainAndPassPanelsDrawTheNextExpRewardBoxes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            string dir = System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2");
            if (!DB.UndercroftBaseMap.HasKey(2))
                DB.ParseAndInitCsvData("UndercroftBase", System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "UndercroftBase.xml")));
            if (DB.UndercroftExpRewardList.Count == 0)
                DB.ParseAndInitCsvData("UndercroftExpReward", System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "UndercroftExpReward.xml")));
            var info = new undercroft_cls { level = 2, last_day_lv = 0, last_reward_date = 0, exp = 150, exp_reward_lv = 0 };
            var msg = new M2C_UNDER_CROFT_GET_INFO { undercroft = info };
            int opcode = (int)OpCodes_S2C.M2C_UNDER_CROFT_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_UNDER_CROFT_GET_INFO.GetPBMsgInfo(), msg, opcode)));
            var errors = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (type == UnityEngine.LogType.Error) errors.Add(text); };
            UnityEngine.Application.logMessageReceived += on_log;
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the main panel asks for the info
            UnityEngine.GameObject main = null, go = null;
            try
            {
                main = PanelView.Show("undercroftmainpanel.json", new UndercroftMainPanel());
                Assert.Equal("400", PanelView.Find(PanelView.Find(main, "ExpIcon_4"), "text").GetComponent<UnityEngine.UI.Text>().text);
                var result = new M2C_UNDER_CROFT_FINISH { is_win = true, undercroft = info, old_exp = 150, is_miaosha = false };
                go = PanelView.Show("undercroftpasspanel.json", new UndercroftPassPanel { result = result });
                Assert.DoesNotContain(errors, e => e.StartsWith("FindChild failed"));
                Assert.Equal("200", PanelView.Find(PanelView.Find(go, "Bg_3_2"), "Text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PanelView.Hide(main);
                PluginMM.undercroft.model.OnRestart();
            }
        }
    }
}
