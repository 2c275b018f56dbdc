extern alias server;
using System;
using System.Collections.Generic;
using PackTianmo;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Boss home: the server's team list and damage list reach BossHomeModel through the handlers it registers in
    // OnAppInit, as the game joins it, once the role is in the boss home's behaviour (BossHomeControl.EnterBehavior).
    [Collection("UnityPlayerLoop")]
    public class BossHomeTests
    {
        static PKM2C_TIANMO_TOPLIST Toplist(params long[] team_harm)
        {
            var msg = new PKM2C_TIANMO_TOPLIST();
            msg.arr_team = new List<TeamTianmoInfo>();
            for (int i = 0; i < team_harm.Length; i += 2)
            {
                var t = new TeamTianmoInfo();
                t.team_id = (int)team_harm[i];
                t.harm = team_harm[i + 1];
                msg.arr_team.Add(t);
            }
            return msg;
        }

        [Fact]
        public void DamageListReachesModelAndRanksOwnTeam()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var control = PluginMM.bosshome;
            var model = control.model;
            int updates = 0;
            Action on_update = () => updates++;
            control.EnterBehavior();
            model.Info.team_id = 5;
            model.EventTopListUpdate += on_update;
            try
            {
                var simple = new PKM2C_TIANMO_TEAM_SIMPLE_INFO();
                simple.arr_team_simple = new List<TeamSimpleInfo>();
                var bob = new TeamSimpleInfo();
                bob.team_id = 6;
                bob.caption_nick = "Bob";
                bob.fc = 900;
                simple.arr_team_simple.Add(bob);
                PanelView.Dispatch(PKM2C_TIANMO_TEAM_SIMPLE_INFO.GetPBMsgInfo(), simple, OpCodes_S2C.PKM2C_TIANMO_TEAM_SIMPLE_INFO);
                PanelView.Dispatch(PKM2C_TIANMO_TOPLIST.GetPBMsgInfo(), Toplist(6, 3400, 5, 1200), OpCodes_S2C.PKM2C_TIANMO_TOPLIST);

                Assert.Equal(1, updates);
                Assert.Equal(2, model.HarmDict.Count);
                Assert.Equal(3400, model.HarmDict[0].harm);
                Assert.Equal("Bob", model.TeamSimpleInfoDict[6].caption_nick);
                Assert.Equal(2, model.Info.boss_room_rank);
            }
            finally
            {
                model.EventTopListUpdate -= on_update;
                control.LeaveBehavior();
            }
        }

        // leaving the boss home before any damage list came (PKM2C_TIANMO_TOPLIST) clears the model too
        [Fact]
        public void LeavingBeforeAnyDamageListClearsTheModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var control = PluginMM.bosshome;
            var model = control.model;
            ModuleBase.ModuleMap.Remove(typeof(BossHomeModel));
            control.model = new BossHomeModel(); // a model as the game's start makes it
            try
            {
                control.LeaveBehavior();
                Assert.Empty(control.model.HarmDict);
            }
            finally
            {
                ModuleBase.ModuleList.Remove(control.model);
                ModuleBase.ModuleMap[typeof(BossHomeModel)] = model;
                control.model = model;
            }
        }

        [Fact]
        public void DamageListOutsideTheBossHomeIsIgnored()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var control = PluginMM.bosshome;
            var model = control.model;
            control.EnterBehavior();
            PanelView.Dispatch(PKM2C_TIANMO_TOPLIST.GetPBMsgInfo(), Toplist(), OpCodes_S2C.PKM2C_TIANMO_TOPLIST);
            control.LeaveBehavior();
            Assert.Null(model.Info);

            PanelView.Dispatch(PKM2C_TIANMO_TOPLIST.GetPBMsgInfo(), Toplist(6, 3400), OpCodes_S2C.PKM2C_TIANMO_TOPLIST);

            Assert.Empty(model.HarmDict);
        }

        // a damage list without teams (its arr_team absent on the wire) empties the list; leaving clears the model
        [Fact]
        public void DamageListWithoutTeamsEmptiesTheList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var control = PluginMM.bosshome;
            var model = control.model;
            control.EnterBehavior();
            try
            {
                PanelView.Dispatch(PKM2C_TIANMO_TOPLIST.GetPBMsgInfo(), new PKM2C_TIANMO_TOPLIST(), OpCodes_S2C.PKM2C_TIANMO_TOPLIST);
                Assert.Empty(model.HarmDict);
            }
            finally
            {
                control.LeaveBehavior();
            }
            Assert.Null(model.Info);
        }
            // The boss home's end on its last floor (PKM2C_TIANMO_END, no boss killer) opens the result panel; built from
        // its shipped view it shows the victory and the damage list with the own team's rank; its close button leaves
        // the scene (C2M_SCENE_MOVE_SCENE_TO_LAST).
        [Fact]
        public void EndOnLastFloorShowsResultAndCloseLeaves()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var control = PluginMM.bosshome;
            var model = control.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            control.EnterBehavior();
            model.Info.team_id = 5;
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                var simple = new PKM2C_TIANMO_TEAM_SIMPLE_INFO();
                var bob = new TeamSimpleInfo();
                bob.team_id = 6;
                bob.caption_nick = "Bob";
                bob.fc = 900;
                simple.arr_team_simple = new List<TeamSimpleInfo> { bob };
                PanelView.Dispatch(PKM2C_TIANMO_TEAM_SIMPLE_INFO.GetPBMsgInfo(), simple, OpCodes_S2C.PKM2C_TIANMO_TEAM_SIMPLE_INFO);
                PanelView.Dispatch(PKM2C_TIANMO_TOPLIST.GetPBMsgInfo(), Toplist(6, 3400, 5, 1200), OpCodes_S2C.PKM2C_TIANMO_TOPLIST);
                model.Info.cur_lay = 7;
                var end = new PKM2C_TIANMO_END();
                end.kill_boss_gcid = 0;
                end.killer_nick = "";
                PanelView.Dispatch(PKM2C_TIANMO_END.GetPBMsgInfo(), end, OpCodes_S2C.PKM2C_TIANMO_END);
                Assert.Contains(shown, p => p is BossHomeResultPanel);

                BossHomeResultPanel panel;
                go = PanelView.Show("bosshomeresultpanel.json", out panel);
                Assert.True(PanelView.Find(go, "Victory").activeSelf);
                Assert.False(PanelView.Find(go, "Fail").activeSelf);
                var list = PanelView.Find(go, "Rank_List").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, list.ItemCount);
                Assert.Equal("Bob", list.GetItem(0).transform.Find("Nick/Nick").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("2", go.transform.Find("Rank/My_Rank/Value").GetComponent<UnityEngine.UI.Text>().text);

                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "Close_Button");
                Assert.Contains(sent, x => x.Contains("C2M_SCENE_MOVE_SCENE_TO_LAST"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                control.LeaveBehavior();
                PluginApp.network = network;
            }
        }
        // On the last floor the damage list shows the boss home's time left (the team's game list from the PK server,
        // game 3, an ActiveBase row) in WanfaTimePanel, built from its shipped view (wanfatimepanel.json).
        [Fact]
        public void DamageListShowsTheGamesTimeLeft()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("ActiveBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActiveBase.xml")));
            var control = PluginMM.bosshome;
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            role_model.role = new entity.Character();
            var info = new PackActive.active_info();
            info.game_type = 3;
            info.prepare_time = (uint)TimeUtils.GetServerTimeSec() - 120;
            info.start_time = info.prepare_time + 60;
            info.end_time = (uint)TimeUtils.GetServerTimeSec() + 600;
            var list = new PackActive.PKB2C_ACTIVE_GET_INFO();
            list.infos = new List<PackActive.active_info> { info };
            list.finished_list = new List<uint>();
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null, time_go = null;
            control.EnterBehavior();
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                PanelView.Dispatch(PackActive.PKB2C_ACTIVE_GET_INFO.GetPBMsgInfo(), list, OpCodes_S2C.PKB2C_ACTIVE_GET_INFO);
                BossHomeTopListPanel panel;
                go = PanelView.Show("bosshometoplistpanel.json", out panel);
                var timer = shown.Find(p => p is WanfaTimePanel);
                Assert.NotNull(timer);

                time_go = PanelView.Show("wanfatimepanel.json", timer);
                for (int i = 0; i < 3; i++)
                    UnityEngine.StandInLoop.Frame(0.02f);
                var left = PanelView.Find(time_go, "time").GetComponent<UnityEngine.UI.Text>().text;
                Assert.Contains(left, new[] { TimeUtils.Format_Time_By_Seconds(600, false), TimeUtils.Format_Time_By_Seconds(599, false) });
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(time_go);
                PanelView.Hide(go);
                list.infos = new List<PackActive.active_info>(); // an empty active list: the team model keeps no game
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_ACTIVE_GET_INFO, list);
                control.LeaveBehavior();
                role_model.role = role;
            }
        }

        // the waiting scene counts down to the start of the boss home's game (game 3, PK_GAME_TYPE_ID_TIANMO, which
        // BossHomeControl registers) from the active list; a start 10 minutes away once counted 0 and asked to enter
        [Fact]
        public void WaitingSceneCountsTheGamesStart()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("ActiveBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActiveBase.xml")));
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            role_model.role = new entity.Character();
            var info = new PackActive.active_info();
            info.game_type = 3;
            info.prepare_time = (uint)TimeUtils.GetServerTimeSec();
            info.start_time = info.prepare_time + 600;
            info.end_time = info.start_time + 900;
            var list = new PackActive.PKB2C_ACTIVE_GET_INFO();
            list.infos = new List<PackActive.active_info> { info };
            list.finished_list = new List<uint>();
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                PanelView.Dispatch(PackActive.PKB2C_ACTIVE_GET_INFO.GetPBMsgInfo(), list, OpCodes_S2C.PKB2C_ACTIVE_GET_INFO);
                PluginMM.bosshome_pre.EnterBehavior();
                var count = (TimeCountDownPanel)shown.Find(p => p is TimeCountDownPanel);
                go = PanelView.Show("timecountdownpanel.json", count);
                var left = PanelView.Find(go, "time").GetComponent<UnityEngine.UI.Text>().text;
                Assert.Contains(left, new[] { TimeUtils.Format_Time_By_Seconds(600, false), TimeUtils.Format_Time_By_Seconds(599, false) });
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PluginMM.bosshome_pre.LeaveBehavior();
                list.infos = new List<PackActive.active_info>(); // an empty active list: the team model keeps no game
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_ACTIVE_GET_INFO, list);
                role_model.role = role;
            }
        }

        // the boss home's waiting scene (sort 10, stand-in row 50010) takes BossHomePreControl as its behaviour: entering
        // counts down to the start (then its confirm asks to enter), leaving hides the count
        [Fact]
        public void WaitingSceneCountsDownUntilLeft()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the scene's panels hide as it is left
            Assert.Same(PluginMM.bosshome_pre, PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_TIANMO_PRE));
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                PluginMM.bosshome_pre.EnterBehavior();
                var count = (TimeCountDownPanel)shown.Find(p => p is TimeCountDownPanel);
                Assert.True(count != null && count.IsShow);
                PluginMM.bosshome_pre.LeaveBehavior();
                Assert.False(count.IsShow);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
            }
        }
    }
}
