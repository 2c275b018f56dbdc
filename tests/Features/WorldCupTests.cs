extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackWorldCup;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // World cup: the event's times and the group predictions reach WorldCupModel through the handlers it registers
    // in OnAppInit, as the socket hands them on.
    [Collection("UnityPlayerLoop")]
    public class WorldCupTests
    {
        static void Dispatch(PBBase.CPBMessageInfo info, PBBase.IPBData msg, OpCodes_S2C op)
        {
            object decoded = Wire.EncodeDecode(info, msg, (int)op);
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, decoded));
        }

        [Fact]
        public void TimesAndGroupPredictionsReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.worldcup.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventTimeInfoUpdate += on_update;
            model.EventTeamPredictUpdate += on_update;
            try
            {
                int now = TimeUtils.GetServerTimeSec();
                var main = new B2C_WORLDCUP_MAIN();
                main.team_predict_begin_time = now - 3600;
                main.team_predict_end_time = now + 3600;
                main.team_predict_result = false;
                main.champion_predict_begin_time = now - 3600;
                main.champion_predict_end_time = now + 3600;
                main.champion_predict_result = false;
                main.team_guess_begin_time = now + 3600;
                main.team_guess_end_time = now + 7200;
                main.team_guess_result = false;
                main.final_guess_begin_time = now + 7200;
                main.final_guess_end_time = now + 9000;
                main.final_guess_result = false;
                main.guess_toplist_begin_time = now + 9000;
                Dispatch(B2C_WORLDCUP_MAIN.GetPBMsgInfo(), main, OpCodes_S2C.B2C_WORLDCUP_MAIN);

                var list = new B2C_WORLDCUP_TEAM_PREDICT_LIST();
                var group = new WorldCupTeamInfo();
                group.is_open = true;
                group.country_info = new List<WorldCupTeamCountryInfo>();
                for (int i = 1; i <= 4; i++)
                {
                    var c = new WorldCupTeamCountryInfo();
                    c.country_id = i;
                    c.is_choice = i == 2;
                    group.country_info.Add(c);
                }
                list.team_info = new List<WorldCupTeamInfo> { group };
                Dispatch(B2C_WORLDCUP_TEAM_PREDICT_LIST.GetPBMsgInfo(), list, OpCodes_S2C.B2C_WORLDCUP_TEAM_PREDICT_LIST);

                Assert.Equal(2, updates);
                Assert.Equal(now + 3600, model.TimeInfo.team_predict_end_time);
                Assert.True(model.TeamPredictInfo.team_info[0].is_open);
                Assert.True(model.TeamPredictInfo.team_info[0].country_info[1].is_choice);
            }
            finally
            {
                model.EventTimeInfoUpdate -= on_update;
                model.EventTeamPredictUpdate -= on_update;
            }
        }
            // The champion predict panel (the enter panel's btn_team) built from its shipped view lists the countries
        // (WorldCupCountryBase) with the server's pick marked; in the predict time a tap on another moves the mark.
        [Fact]
        public void ChampionPanelMarksThePickAndATapMovesIt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.worldcup.model;
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.WorldCupCountryBaseList.Clear();
            DB.WorldCupCountryBaseMap.Clear();
            DB.ParseAndInitCsvData("WorldCupCountryBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "WorldCupCountryBase.xml")));
            UnityEngine.GameObject go = null;
            try
            {
                int now = TimeUtils.GetServerTimeSec();
                var main = new B2C_WORLDCUP_MAIN();
                main.team_predict_begin_time = main.champion_predict_begin_time = now - 3600;
                main.team_predict_end_time = main.champion_predict_end_time = now + 3600;
                main.team_guess_begin_time = main.team_guess_end_time = main.final_guess_begin_time = now + 3600;
                main.final_guess_end_time = main.guess_toplist_begin_time = now + 7200;
                main.team_predict_result = main.champion_predict_result = main.team_guess_result = main.final_guess_result = false;
                Dispatch(B2C_WORLDCUP_MAIN.GetPBMsgInfo(), main, OpCodes_S2C.B2C_WORLDCUP_MAIN);
                var pick = new B2C_WORLDCUP_CHAMPION_PREDICT_LIST();
                pick.country_id = 2;
                Dispatch(B2C_WORLDCUP_CHAMPION_PREDICT_LIST.GetPBMsgInfo(), pick, OpCodes_S2C.B2C_WORLDCUP_CHAMPION_PREDICT_LIST);

                WorldCupChampionPredictPanel panel;
                go = LineupView.Show("worldcupchampionpredictpanel.json", out panel);
                var list = LineupView.Find(go, "List1").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(DB.WorldCupCountryBaseList.Count, list.ItemCount);
                Func<int, bool> marked = i => list.GetItem(i).transform.Find("Image1").gameObject.activeSelf;
                Assert.True(marked(1));
                Assert.False(marked(0));

                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                list.GetItem(0).GetComponent<UnityEngine.UI.Button>().OnPointerClick(ped);
                Assert.True(marked(0));
                Assert.False(marked(1));
            }
            finally
            {
                LineupView.Hide(go);
                model.OnRestart();
            }
        }
            // The team guess panel (the enter panel's btn_guess) built from its shipped view shows the open round of
        // WorldCupTeamBase (its two matches) and asks for their guesses; the right arrow steps to the next round.
        [Fact]
        public void TeamGuessPanelShowsTheOpenRoundAndStepsToTheNext()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.worldcup.model;
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.WorldCupTeamBaseList.Clear();
            DB.WorldCupTeamBaseMap.Clear();
            DB.ParseAndInitCsvData("WorldCupTeamBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "WorldCupTeamBase.xml")));
            model.OnRestart();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            UnityEngine.GameObject go = null;
            try
            {
                WorldCupTeamGuessPanel panel;
                go = LineupView.Show("worldcupteamguesspanel.json", out panel);
                Func<string, UnityEngine.GameObject> find = name => LineupView.Find(go, name);
                Assert.True(find("team2").activeSelf);
                Assert.False(find("team3").activeSelf);
                Assert.False(find("Button_Left").activeSelf);
                Assert.Contains(sent, x => x.Contains("C2B_WORLDCUP_TEAM_GUESS_LIST")); // the round's guesses asked for

                LineupView.Click(go, "Button_Right");
                Assert.True(find("Button_Left").activeSelf);
                Assert.False(find("team2").activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                LineupView.Hide(go);
                model.OnRestart();
                PluginApp.network = network;
            }
        }
    }
}
