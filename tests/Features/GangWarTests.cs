extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackGangWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang war: the server's war progress reaches GangWarModel through the handler it registers in OnAppInit, as the
    // game joins it (the gang panel asks for it as it shows: C2B_GANGWAR_INFO); leaving the war's scene clears it.
    [Collection("UnityPlayerLoop")]
    public class GangWarTests
    {
        [Fact]
        public void GlobalInfoAnswerReachesModelAndTellsWhetherAllWarsArePassed()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang_war.model;
            var old_info = model.WarInfo;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventWarInfoUpdate += on_update;
            try
            {
                var wars = new GangWarGlobal();
                wars.war_id = 3;
                wars.cur_score = 40;
                wars.total_score = 100;
                wars.pass_all = false;
                var msg = new B2C_GANGWAR_GLOBAL_INFO();
                msg.all_wars = wars;
                msg.boss_opened = false;
                msg.boos_trigger_hours = new List<int> { 20 };
                int opcode = (int)OpCodes_S2C.B2C_GANGWAR_GLOBAL_INFO;
                object decoded = Wire.EncodeDecode(B2C_GANGWAR_GLOBAL_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(3, model.WarInfo.all_wars.war_id);
                Assert.Equal(40, model.WarInfo.all_wars.cur_score);
                Assert.Equal(new[] { 20 }, model.WarInfo.boos_trigger_hours.ToArray());
                Assert.False(model.IsPassAll());

                wars.pass_all = true;
                decoded = Wire.EncodeDecode(B2C_GANGWAR_GLOBAL_INFO.GetPBMsgInfo(), msg, opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.True(model.IsPassAll());
            }
            finally
            {
                model.EventWarInfoUpdate -= on_update;
                model.WarInfo = old_info;
            }
        }

        [Fact]
        public void LeavingTheWarSceneClearsTheWarsProgress()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang_war.model;
            model.CurWarID = 5;
            model.GoddessInfo = new PKM2C_GANGWAR_GAME_GODD();
            model.ResultInfo = new B2C_GANGWAR_REWARD();

            PluginMM.gang_war.LeaveScene();

            Assert.Equal(0, model.CurWarID);
            Assert.Null(model.GoddessInfo);
            Assert.Null(model.ResultInfo);
        }

        // In a goddess war (war 1) the war's scene message and the goddess progress show on the task bar
        [Fact]
        public void GoddessProgressShowsOnTheTaskBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang_war.model;
            UnityEngine.GameObject go = null;
            try
            {
                if (!DB.GangWarMap.HasKey(1))
                {
                    string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                    DB.ParseAndInitCsvData("GangWar", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangWar.xml")));
                }
                GangWarTaskPanel panel;
                go = PanelView.Show("gangwartaskpanel.json", out panel);
                var scene = new PKM2C_GANGWAR_GAME_SCENE();
                scene.war_id = 1;
                int opcode = (int)OpCodes_S2C.PKM2C_GANGWAR_GAME_SCENE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PKM2C_GANGWAR_GAME_SCENE.GetPBMsgInfo(), scene, opcode)));
                var godd = new PKM2C_GANGWAR_GAME_GODD();
                godd.cur_score = 30;
                godd.total_score = 100;
                opcode = (int)OpCodes_S2C.PKM2C_GANGWAR_GAME_GODD;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PKM2C_GANGWAR_GAME_GODD.GetPBMsgInfo(), godd, opcode)));

                Assert.Equal(1, model.CurWarID);
                Assert.Equal("30", PanelView.Find(go, "scoreInfo").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.gang_war.LeaveScene();
            }
        }

        static void BossSelf(long harm, int rank)
        {
            var self = new PackGangWarBoss.M2C_GANGWAR_BOSS_CH_INFO();
            self.ch_info = new PackGangWarBoss.boss_ch_info();
            self.ch_info.harm = harm;
            self.ch_info.time_long = 300;
            self.ch_info.rank = rank;
            PanelView.Dispatch(PackGangWarBoss.M2C_GANGWAR_BOSS_CH_INFO.GetPBMsgInfo(), self, OpCodes_S2C.M2C_GANGWAR_BOSS_CH_INFO);
        }

        static string Text(UnityEngine.GameObject root, string name)
        {
            return PanelView.Find(root, name).GetComponent<UnityEngine.UI.Text>().text;
        }

        // the gang war boss scene (sort 35) shows its top list as it enters: the battle info fills the rows (a harm
        // of a thousand or more in the game's own short form), the role's own info its damage
        [Fact]
        public void BossTopListShowsTheBattleRowsAndTheRolesDamage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            UnityEngine.GameObject go = null;
            try
            {
                GangWarBossTopListPanel panel;
                go = PanelView.Show("gangwarbosstoplistpanel.json", out panel);
                var battle = new PackGangWarBoss.M2C_GANGWAR_BOSS_BATTLE_INFO();
                battle.end_time = 0;
                var top = new PackGangWarBoss.ch_top_info();
                top.nick = "Bob";
                top.rank = 1;
                top.harm = 250000;
                battle.toplist = new List<PackGangWarBoss.ch_top_info> { top };
                PanelView.Dispatch(PackGangWarBoss.M2C_GANGWAR_BOSS_BATTLE_INFO.GetPBMsgInfo(), battle, OpCodes_S2C.M2C_GANGWAR_BOSS_BATTLE_INFO);
                BossSelf(900, 2);

                var row = PanelView.Find(go, "item 0");
                Assert.Equal("Bob", Text(row, "userName"));
                Assert.Equal(GangWarBossTopListPanel.GetHarmString(250000), Text(row, "harm"));
                Assert.Equal("900", Text(go, "damage"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.gang_war_boss.model.Clear();
            }
        }

        // the fight's end: a killed boss shows the victory title and the rewards; a boss still alive at the
        // time-out shows its hp left and no rewards
        [Fact]
        public void BossResultShowsRewardsOfAKilledBossOrTheHpLeftAtTimeOut()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang_war_boss.model;
            UnityEngine.GameObject go = null;
            try
            {
                GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
                if (mygui2.UIChain.PanelList == null)
                    mygui2.UIChain.Init(); // as BaseApp's start: the control shows its result panel on each end
                BossSelf(900, 2);
                var fin = new PackGangWarBoss.M2C_GANGWAR_BOSS_FINISH();
                fin.killer_nick = "Bob";
                fin.toper_nick = "Bob";
                fin.toper_harm = 250000;
                fin.ch_info = model.SelfInfo;
                fin.equips = new System.Collections.Hashtable { { 21010101, 2 } };
                PanelView.Dispatch(PackGangWarBoss.M2C_GANGWAR_BOSS_FINISH.GetPBMsgInfo(), fin, OpCodes_S2C.M2C_GANGWAR_BOSS_FINISH);
                GangWarBossResultPanel panel;
                go = PanelView.Show("gangwarbossresultpanel.json", out panel);
                Assert.True(PanelView.Find(go, "title_victory").activeSelf);
                Assert.False(PanelView.Find(go, "result_end").activeSelf);
                Assert.NotNull(PanelView.Find(go, "item 0"));
                PanelView.Hide(go);
                go = null;

                model.Clear();
                BossSelf(900, 2);
                var timeout = new PackGangWarBoss.M2C_GANGWAR_BOSS_CH_TIMEOUT();
                timeout.ch_info = model.SelfInfo;
                timeout.hp_perc = 0.25f;
                PanelView.Dispatch(PackGangWarBoss.M2C_GANGWAR_BOSS_CH_TIMEOUT.GetPBMsgInfo(), timeout, OpCodes_S2C.M2C_GANGWAR_BOSS_CH_TIMEOUT);
                go = PanelView.Show("gangwarbossresultpanel.json", out panel);
                Assert.True(PanelView.Find(go, "result_end").activeSelf);
                Assert.False(PanelView.Find(go, "reward_list").activeSelf);
                Assert.Equal(0.25f, PanelView.Find(go, "faceoff").GetComponent<UnityEngine.UI.ClipSlider>().Value);
            }
            finally
            {
                PanelView.Hide(go);
                model.Clear();
                model.BossHpInfo = null;
            }
        }

        // before the fight starts the role's info (no end_time) shows the waiting countdown; a second such info (the
        // damage or rank updated) keeps it shown
        [Fact]
        public void BossWaitingCountdownStaysOnTheRolesNextInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            TimeCountDownPanel count = null;
            UnityEngine.GameObject go = null;
            try
            {
                PluginMM.gang_war_boss.LeaveScene();
                BossSelf(0, 0);
                count = (TimeCountDownPanel)shown.Find(p => p is TimeCountDownPanel);
                go = PanelView.Show("timecountdownpanel.json", count);
                BossSelf(900, 2);
                Assert.True(count.IsShow && count.Visible);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                if (count != null)
                    count.Hide();
                PanelView.Hide(go);
                PluginMM.gang_war_boss.LeaveScene();
            }
        }

        // the war page lists the selected war's rewards (table GangWar) in item boxes: the box's quality, high-level
        // and corner marks are looked up by name on each reward; a tap on another war's box selects it
        [Fact]
        public void WarPageDrawsTheWarsRewardBoxesAndSelectsTheTappedWar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.GangWarMap.HasKey(2))
                DB.ParseAndInitCsvData("GangWar", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangWar.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network();
            var model = PluginMM.gang_war.model;
            var old_info = model.WarInfo;
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>(); // the panel's shop page (shop 1)
            var errors = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (type == UnityEngine.LogType.Error) errors.Add(text); };
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("gangpanel.json", new GangPanel());
                var msg = new B2C_GANGWAR_GLOBAL_INFO();
                msg.all_wars = new GangWarGlobal { war_id = 2, cur_score = 40, total_score = 150 };
                msg.boos_trigger_hours = new List<int> { 20 };
                int opcode = (int)OpCodes_S2C.B2C_GANGWAR_GLOBAL_INFO;
                UnityEngine.Application.logMessageReceived += on_log;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANGWAR_GLOBAL_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.DoesNotContain(errors, e => e.StartsWith("FindChild failed"));
                Assert.Equal("3", Text(PanelView.Find(go, "gangwar_reward_item 0"), "item_stack_num"));
                // a tap on a war's box (its `itembg`, inside `item<n>` as the page finds them) selects that war: the
                // click read the war's number after a '_' the box names never hold, and threw
                var item1 = PanelView.Find(go, "item1");
                var item2 = PanelView.Find(go, "item2");
                Assert.True(PanelView.Find(item2, "itembg5").activeSelf);
                PanelView.Click(item1, "itembg");
                Assert.True(PanelView.Find(item1, "itembg5").activeSelf);
                Assert.False(PanelView.Find(item2, "itembg5").activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.WarInfo = old_info;
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }

        // a tap on a war past the one the gang fights now tips that it is locked and keeps the selected war
        [Fact]
        public void TapOnALaterWarTipsItIsLocked()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.GangWarMap.HasKey(2))
                DB.ParseAndInitCsvData("GangWar", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangWar.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network();
            var model = PluginMM.gang_war.model;
            var old_info = model.WarInfo;
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>();
            UnityEngine.GameObject go = null, notice_go = null;
            try
            {
                go = PanelView.Show("gangpanel.json", new GangPanel());
                var msg = new B2C_GANGWAR_GLOBAL_INFO();
                msg.all_wars = new GangWarGlobal { war_id = 2, cur_score = 40, total_score = 150 };
                msg.boos_trigger_hours = new List<int> { 20 };
                PanelView.Dispatch(B2C_GANGWAR_GLOBAL_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_GANGWAR_GLOBAL_INFO);
                notice_go = PanelView.Notice();
                PanelView.Click(PanelView.Find(go, "item3"), "itembg");
                Assert.Equal(Lang.GetString("gangwar_war_locked"), PanelView.Tip());
                Assert.True(PanelView.Find(PanelView.Find(go, "item2"), "itembg5").activeSelf);
                Assert.False(PanelView.Find(PanelView.Find(go, "item3"), "itembg5").activeSelf);
            }
            finally
            {
                if (notice_go != null)
                    PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
                model.WarInfo = old_info;
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }
    }
}
