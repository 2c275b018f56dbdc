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
                PanelView.Dispatch(B2C_WORLDCUP_MAIN.GetPBMsgInfo(), main, OpCodes_S2C.B2C_WORLDCUP_MAIN);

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
                PanelView.Dispatch(B2C_WORLDCUP_TEAM_PREDICT_LIST.GetPBMsgInfo(), list, OpCodes_S2C.B2C_WORLDCUP_TEAM_PREDICT_LIST);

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
                PanelView.Dispatch(B2C_WORLDCUP_MAIN.GetPBMsgInfo(), main, OpCodes_S2C.B2C_WORLDCUP_MAIN);
                var pick = new B2C_WORLDCUP_CHAMPION_PREDICT_LIST();
                pick.country_id = 2;
                PanelView.Dispatch(B2C_WORLDCUP_CHAMPION_PREDICT_LIST.GetPBMsgInfo(), pick, OpCodes_S2C.B2C_WORLDCUP_CHAMPION_PREDICT_LIST);

                WorldCupChampionPredictPanel panel;
                go = PanelView.Show("worldcupchampionpredictpanel.json", out panel);
                var list = PanelView.Find(go, "List1").GetComponent<UnityEngine.UI.List>();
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
                PanelView.Hide(go);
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
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0); // the rounds' times are read against it
            TimeUtils.UpdateFrame();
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
                go = PanelView.Show("worldcupteamguesspanel.json", out panel);
                Func<string, UnityEngine.GameObject> find = name => PanelView.Find(go, name);
                Assert.True(find("team2").activeSelf);
                Assert.False(find("team3").activeSelf);
                Assert.False(find("Button_Left").activeSelf);
                Assert.Contains(sent, x => x.Contains("C2B_WORLDCUP_TEAM_GUESS_LIST")); // the round's guesses asked for
                var shown = new List<mygui2.MyPanel2>();
                Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "Button_Guess"); // the open round's match, read from its slot: the bet panel
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                Assert.Contains(shown, p => p is WorldCupXiazhuPanel);

                PanelView.Click(go, "Button_Right");
                Assert.True(find("Button_Left").activeSelf);
                Assert.False(find("team2").activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.OnRestart();
                PluginApp.network = network;
            }
        }

        // The final guess panel (the enter panel's btn_last) built from its shipped view shows the server's 16 match
        // slots (the list's wire field names are hidden, so it is handed on decoded): odds and the own bet, and a won
        // match fills its team into the next round's slot; a tap on a team of an open slot (table WorldCupFinalGuess)
        // opens the bet panel, one of a slot not yet open only a tip.
        [Fact]
        public void FinalGuessPanelShowsTheSlotsAndATapOpensTheBet()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.worldcup.model;
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.WorldCupFinalGuessList.Clear();
            DB.WorldCupFinalGuessMap.Clear();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0); // the slots' times are read against it
            TimeUtils.UpdateFrame();
            DB.ParseAndInitCsvData("WorldCupFinalGuess", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "WorldCupFinalGuess.xml")));
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                WorldCupFinalGuessPanel panel;
                go = PanelView.Show("worldcupfinalguesspanel.json", out panel);
                var list = new B2C_WORLDCUP_FINAL_GUESS_LIST();
                list.arr_data = new List<WorldCupFinalGuessInfo>();
                for (int i = 11; i <= 26; i++)
                {
                    var d = new WorldCupFinalGuessInfo();
                    d.order_by = i;
                    d.unique_key = 200 + i;
                    d.country_id1 = 1;
                    d.country_id2 = 2;
                    list.arr_data.Add(d);
                }
                list.arr_data[0].ratio = "1:2";
                list.arr_data[0].bet_country_id = 2;
                list.arr_data[0].equip_num = 5;
                list.arr_data[0].country_id = 3;
                list.arr_data[8].country_id1 = null; // slot 19 waits for the winner of 11
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_WORLDCUP_FINAL_GUESS_LIST, list));

                Func<string, UnityEngine.GameObject> at = path => go.transform.Find(path).gameObject;
                Assert.Equal("1:2", at("Team11/Ratio").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(at("Team11/Lock").activeSelf);
                Assert.True(at("Team12/Lock").activeSelf);
                Assert.Equal("X5", at("Team11/Target2/Num").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(at("Team11/Target1/Selected").activeSelf);
                Assert.Equal(3, model.FinalGuessList.arr_data[8].country_id1);

                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                at("Team19/Target1").GetComponent<UnityEngine.UI.Button>().OnPointerClick(ped);
                Assert.DoesNotContain(shown, p => p is WorldCupXiazhuPanel);
                at("Team12/Target2").GetComponent<UnityEngine.UI.Button>().OnPointerClick(ped);
                Assert.Contains(shown, p => p is WorldCupXiazhuPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                model.OnRestart();
            }
        }

        // The enter panel's btn_help shows the common help panel (BossHomeHelpPanel, bosshomehelppanel.json) with the
        // world cup's awards (table WorldCupAward): a title and its items each, and the rules text on its other tab.
        [Fact]
        public void HelpShowsTheAwardsAndTheRules()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.WorldCupAwardList.Clear();
            DB.ParseAndInitCsvData("EquipDJBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipDJBase.xml")));
            foreach (entity.EquipDJBase item in DB.EquipDJBaseList)
                if (!DB.EquipBaseMap.HasKey(item.id))
                    DB.EquipBaseMap.Add(item.id, item); // the awards' item boxes
            DB.ParseAndInitCsvData("WorldCupAward", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "WorldCupAward.xml")));
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                PluginMM.worldcup.ShowHelp();
                var panel = shown.Find(p => p is BossHomeHelpPanel);
                Assert.NotNull(panel);
                go = PanelView.Show("bosshomehelppanel.json", panel);
                var list = PanelView.Find(go, "item_list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, list.ItemCount);
                var first = list.GetItem(0);
                Assert.Equal("champion predict", first.transform.Find("panel/reward_title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(1, first.transform.Find("reward_item_list").GetComponent<UnityEngine.UI.List>().ItemCount);

                PanelView.Click(go, "introduce_btn");
                Assert.Equal("WORLD_CUP_AWARD_HELP", PanelView.Find(go, "text_info").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
            }
        }

        // the champion predict panel (the enter panel's btn_team) hides on `Content1/Btn1`, a path, which the framework's
        // click ids (node names) never are, and its view lacked MyPanel2's default btn_close: a player could not leave it
        [Fact]
        public void ChampionPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new WorldCupChampionPredictPanel();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("worldcupchampionpredictpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.worldcup.model.OnRestart();
            }
        }

        // the group predict panel (the enter panel's btn_day) hides on a path id (`.../back_btn`), which click ids never
        // are, and its view lacked MyPanel2's default btn_close: a player could not leave it
        [Fact]
        public void GroupPredictPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new WorldCupTeamPredictPanel();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("worldcupteampredictpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.worldcup.model.OnRestart();
            }
        }

        // the bet panel (a guess in the open round) hides on `MainPanel/bg/close`, a path, which click ids never are, and
        // its view lacked MyPanel2's default btn_close: a player could not leave it
        [Fact]
        public void BetPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.WorldCupCountryBaseList.Clear();
            DB.WorldCupCountryBaseMap.Clear();
            DB.ParseAndInitCsvData("WorldCupCountryBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "WorldCupCountryBase.xml")));
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the shown panel hides through it
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                WorldCupXiazhuPanel.ShowXiazhu(211, 1, 2, false, 0, 0, null);
                var panel = shown.Find(p => p is WorldCupXiazhuPanel);
                go = PanelView.Show("worldcupxiazhupanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
            }
        }
    }
}
