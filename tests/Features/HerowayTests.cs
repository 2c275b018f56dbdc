extern alias server;
using System;
using System.Collections.Generic;
using PackHeroWay;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Heroway: the server's toplists and joinable teams reach HerowayModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class HerowayTests
    {
        static toplist_team Team(string id, int rank)
        {
            var t = new toplist_team();
            t.id = id;
            t.title = "team " + id;
            t.total_fc = 1000;
            t.score = 50 - rank;
            t.rank = rank;
            t.members = new List<toplist_member_base>();
            return t;
        }

        // The local toplist (sort 52) sets the local rank, the global one the global rank; each keeps its own list.
        [Fact]
        public void ToplistsReachModelBySort()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.heroway.model;
            int updates = 0;
            global::Action on_update = () => updates++;
            model.OnToplistUpdate += on_update;
            try
            {
                var local = new B2C_HERO_WAY_GET_TOPLIST();
                local.sort_id = 52;
                local.teams = new List<toplist_team> { Team("a", 1), Team("b", 2) };
                local.my_rank = 2;
                PanelView.Dispatch(B2C_HERO_WAY_GET_TOPLIST.GetPBMsgInfo(), local, OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST);

                var global = new B2C_HERO_WAY_GET_TOPLIST();
                global.sort_id = 53;
                global.teams = new List<toplist_team> { Team("c", 1) };
                global.my_rank = 9;
                PanelView.Dispatch(B2C_HERO_WAY_GET_TOPLIST.GetPBMsgInfo(), global, OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST);

                Assert.Equal(2, updates);
                Assert.Equal(2, model.local_rank);
                Assert.Equal(9, model.global_rank);
                Assert.Equal(2, model.GetToplistlist(52).Count);
                Assert.Equal("team b", model.GetToplistlist(52)[1].title);
                Assert.Equal("c", model.GetToplistlist(53)[0].id);
            }
            finally
            {
                model.OnToplistUpdate -= on_update;
            }
        }

        static team_base_info Joinable(string id, int members, int fc)
        {
            var t = new team_base_info();
            t.id = id;
            t.title = "team " + id;
            t.cpt_nick = "cpt " + id;
            t.member_num = members;
            t.total_fc = fc;
            t.is_code = 0;
            return t;
        }

        // Joinable teams list the emptiest first, and among equals the strongest first.
        [Fact]
        public void JoinableTeamsSortFewestMembersThenStrongest()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.heroway.model;
            var msg = new B2C_HERO_WAY_GET_TEAM_LIST();
            msg.teams = new List<team_base_info> { Joinable("x", 3, 500), Joinable("y", 1, 100), Joinable("z", 1, 900) };
            PanelView.Dispatch(B2C_HERO_WAY_GET_TEAM_LIST.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_HERO_WAY_GET_TEAM_LIST);
            Assert.Equal(new[] { "z", "y", "x" }, model.join_teamlist.ConvertAll(t => t.id).ToArray());
        }
            static GameObject ShowWithNetwork(string view, mygui2.UILogic panel, List<string> sent, out Network saved, out UnityEngine.Application.LogCallback on_log)
        {
            saved = PluginApp.network;
            if (saved == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            return PanelView.Show(view, panel);
        }

        static void Close(GameObject go, Network saved, UnityEngine.Application.LogCallback on_log)
        {
            UnityEngine.Application.logMessageReceived -= on_log;
            PanelView.Hide(go);
            PluginApp.network = saved;
            PluginMM.heroway.model.OnRestart();
            PluginMM.heroway.model.has_last_data = false;
        }

        // The team panel (from the tip panel's detailgroup) lists the joinable teams answered to its request (the panel's own
        // OnTeamupdate handler shows the last season's reward_button), and its local
        // rank page redraws when the local toplist (sort 52) arrives after it shows.
        [Fact]
        public void TeamPanelListsJoinableTeamsAndRedrawsLocalToplist()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PluginMM.heroway.model.OnRestart(); // no toplist from another test
            var sent = new List<string>();
            Network saved;
            UnityEngine.Application.LogCallback on_log;
            var go = ShowWithNetwork("herowayteampanel.json", new HerowayTeamPanel(), sent, out saved, out on_log);
            try
            {
                Assert.Contains(sent, x => x.Contains("C2B_HERO_WAY_GET_TEAM_LIST"));
                Assert.False(PanelView.Find(go, "reward_button").activeSelf); // no last season yet
                PluginMM.heroway.model.has_last_data = true;
                var list = new B2C_HERO_WAY_GET_TEAM_LIST(); // the answer redraws the team page and panel (OnTeamupdate)
                list.teams = new List<team_base_info> { Joinable("x", 1, 500), Joinable("y", 2, 900) };
                PanelView.Dispatch(B2C_HERO_WAY_GET_TEAM_LIST.GetPBMsgInfo(), list, OpCodes_S2C.B2C_HERO_WAY_GET_TEAM_LIST);
                Assert.True(PanelView.Find(go, "reward_button").activeSelf);
                var content = go.transform.Find("my/joinbox/content").gameObject;
                Assert.Equal("team x", PanelView.Find(PanelView.Find(content, "item 0"), "faction_name").GetComponent<Text>().text);
                Assert.False(PanelView.Find(PanelView.Find(content, "item 1"), "btn_join").activeSelf); // full team

                var local = go.transform.Find("local/@rankbox").gameObject;
                Assert.False(local.activeSelf); // no toplist yet
                var top = new B2C_HERO_WAY_GET_TOPLIST();
                top.sort_id = 52;
                top.teams = new List<toplist_team> { Team("a", 1) };
                top.my_rank = 1;
                PanelView.Dispatch(B2C_HERO_WAY_GET_TOPLIST.GetPBMsgInfo(), top, OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST);
                Assert.True(local.activeSelf);
                Assert.Equal("team a", PanelView.Find(PanelView.Find(local, "ranklist"), "item 0").transform.Find("data").GetComponent<Text>().text);
            }
            finally
            {
                Close(go, saved, on_log);
            }
        }

        // The team panel's global and last-season pages ask for and draw their own toplists (ToplistDefs 102 and 103, as
        // the local page has 52; they had none, so they asked for sort 0 and stayed empty whatever came).
        [Fact]
        public void TeamPanelGlobalAndLastPagesDrawTheirToplists()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PluginMM.heroway.model.OnRestart();
            var sent = new List<string>();
            Network saved;
            UnityEngine.Application.LogCallback on_log;
            var go = ShowWithNetwork("herowayteampanel.json", new HerowayTeamPanel(), sent, out saved, out on_log);
            try
            {
                foreach (var page in new[] { "global", "last" })
                {
                    var top = new B2C_HERO_WAY_GET_TOPLIST();
                    top.sort_id = page == "global" ? 102 : 103;
                    top.teams = new List<toplist_team> { Team(page, 1) };
                    PanelView.Dispatch(B2C_HERO_WAY_GET_TOPLIST.GetPBMsgInfo(), top, OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST);
                    var box = go.transform.Find(page + "/@rankbox").gameObject;
                    Assert.True(box.activeSelf);
                    Assert.Equal("team " + page, PanelView.Find(PanelView.Find(box, "ranklist"), "item 0").transform.Find("data").GetComponent<Text>().text);
                }
            }
            finally
            {
                Close(go, saved, on_log);
            }
        }

        // Each rank page's list picks in its own @changerole (the view has three groups of that name): the global page's
        // first team asks for its members from the PK server (C2PKB), not as the local page's (the stand-in tied every
        // page's rows to the first @changerole of the view, the local one, so the local page took the global pick).
        [Fact]
        public void GlobalPagePickStaysOnTheGlobalPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PluginMM.heroway.model.OnRestart();
            var sent = new List<string>();
            Network saved;
            UnityEngine.Application.LogCallback on_log;
            var go = ShowWithNetwork("herowayteampanel.json", new HerowayTeamPanel(), sent, out saved, out on_log);
            try
            {
                sent.Clear();
                var top = new B2C_HERO_WAY_GET_TOPLIST();
                top.sort_id = 102;
                top.teams = new List<toplist_team> { Team("g", 1) };
                PanelView.Dispatch(B2C_HERO_WAY_GET_TOPLIST.GetPBMsgInfo(), top, OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST);
                Assert.Contains(sent, x => x.Contains("C2PKB_HERO_WAY_GET_TOPLIST_MEMBERS"));
                Assert.DoesNotContain(sent, x => x.Contains("C2B_HERO_WAY_GET_TOPLIST_MEMBERS"));
            }
            finally
            {
                Close(go, saved, on_log);
            }
        }

        // The team panel's local rank page asks for the picked team's members (on its toplist and on a pick in @changerole);
        // their answer (B2C_HERO_WAY_GET_TOPLIST_MEMBERS) now draws the right-hand roles (updateRoleview never heard
        // OnToplistTeamUpdate).
        [Fact]
        public void RankPageDrawsThePickedTeamsMembersOnTheirAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PluginMM.heroway.model.OnRestart();
            var sent = new List<string>();
            Network saved;
            UnityEngine.Application.LogCallback on_log;
            var go = ShowWithNetwork("herowayteampanel.json", new HerowayTeamPanel(), sent, out saved, out on_log);
            try
            {
                var top = new B2C_HERO_WAY_GET_TOPLIST();
                top.sort_id = 52;
                top.teams = new List<toplist_team> { Team("a", 1) };
                PanelView.Dispatch(B2C_HERO_WAY_GET_TOPLIST.GetPBMsgInfo(), top, OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST);
                Assert.Contains(sent, x => x.Contains("C2B_HERO_WAY_GET_TOPLIST_MEMBERS"));
                var content = go.transform.Find("local/@rankbox/right/content").gameObject;
                Assert.False(content.activeSelf); // no members yet
                var answer = new B2C_HERO_WAY_GET_TOPLIST_MEMBERS();
                answer.sort_id = 52;
                answer.id = "a";
                var member = new toplist_member();
                member.nick = "Bob";
                member.level = 1;
                member.fc = 700;
                member.prof = 1;
                var appear = new PackTeam.appear_base();
                appear.prof = 1;
                appear.gender = 1;
                appear.weaponid = 0;
                appear.avatar = 0;
                appear.wing_base_id = 0;
                appear.qihun_yifu = 0;
                appear.qihun_wuqi = 0;
                member.appear_base_data = appear;
                answer.members = new List<toplist_member> { member };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST_MEMBERS, answer));
                Assert.True(content.activeSelf);
                Assert.Equal(1, PanelView.Find(content, "@rolelist").GetComponent<List>().ItemCount);
            }
            finally
            {
                Close(go, saved, on_log);
            }
        }

        // A role with no team but a last-season rank (B2C_HERO_WAY_GET_TEAM) gets the new-season panel from EnterActive
        // (daily task 181), which shows that rank; its btn_info opens the tip panel.
        [Fact]
        public void NoTeamWithLastRankOpensNewSeasonPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var answer = new B2C_HERO_WAY_GET_TEAM();
            answer.local_rank = 3;
            answer.saiji_start = 0;
            answer.saiji_end = 0;
            answer.jiesan_score = 0;
            PanelView.Dispatch(B2C_HERO_WAY_GET_TEAM.GetPBMsgInfo(), answer, OpCodes_S2C.B2C_HERO_WAY_GET_TEAM);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = shown.Add;
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            GameObject go = null;
            try
            {
                PluginMM.heroway.EnterActive();
                Assert.IsType<HerowayNewPanel>(Assert.Single(shown));
                go = PanelView.Show("herowaynewpanel.json", new HerowayNewPanel());
                Assert.Equal("3", PanelView.Find(go, "ui_bg.ui_local.num").GetComponent<Text>().text);
                PanelView.Click(go, "btn_info");
                Assert.IsType<HerowayTipPanel>(shown[1]);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                PluginMM.heroway.model.OnRestart();
            }
        }

        // The password panel (a coded team's btn_join) hands the typed password to its caller and hides.
        [Fact]
        public void PasswordPanelGivesTypedTextToItsCaller()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new HerowaypassPanel();
            string got = null;
            panel.title = "code";
            panel.callback = x => got = x;
            var go = PanelView.Show("herowaypasspanel.json", panel);
            try
            {
                Assert.Equal("code", PanelView.Find(go, "title").GetComponent<Text>().text);
                PanelView.Find(go, "input").GetComponent<InputField>().text = "1234";
                PanelView.Click(go, "btn_ok");
                Assert.Equal("1234", got);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The reward panel (the tip panel's charpoin) lists the local toplist's rewards (ToplistReward sort 52).
        [Fact]
        public void RewardPanelListsLocalRankRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.ToplistRewardList.Clear();
            DB.ParseAndInitCsvData("ToplistReward", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ToplistReward.xml")));
            var go = PanelView.Show("herowayrewardpanel.json", new HerowayRewardPanel());
            try
            {
                var rows = PanelView.Find(go, "sort_list");
                Assert.NotNull(PanelView.Find(rows, "item 1")); // the two sort-52 rows
                Assert.Null(PanelView.Find(rows, "item 2"));
                var first = PanelView.Find(PanelView.Find(rows, "item 0"), "lb_reward");
                Assert.Equal("2", PanelView.Find(PanelView.Find(first, "item 0"), "item_stack_num").GetComponent<Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The team-building panel (the team panel's my page, btn_build) refuses an empty name; a named team is created
        // (C2M_HERO_WAY_CREATE) and the panel hides.
        [Fact]
        public void BuildPanelCreatesANamedTeamOnly()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var sent = new List<string>();
            Network saved;
            UnityEngine.Application.LogCallback on_log;
            var go = ShowWithNetwork("herowaybuildpanel.json", new HerowayBuildPanel(), sent, out saved, out on_log);
            try
            {
                PanelView.Click(go, "ture");
                Assert.DoesNotContain(sent, x => x.Contains("C2M_HERO_WAY_CREATE"));
                PanelView.Find(go, "inputName").GetComponent<InputField>().text = "Tigers";
                PanelView.Click(go, "ture");
                Assert.Contains(sent, x => x.Contains("C2M_HERO_WAY_CREATE"));
            }
            finally
            {
                Close(go, saved, on_log);
            }
        }

        // The team view (a joinable team's member_info) shows the team's name and asks for its members; their answer
        // (B2C_HERO_WAY_GET_TOPLIST_MEMBERS) fills its list (its redraw was never subscribed to OnToplistTeamUpdate).
        [Fact]
        public void TeamViewShowsNameAndAsksForMembers()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new HerowayViewPanel();
            panel.team_info = Joinable("x", 1, 500);
            var sent = new List<string>();
            Network saved;
            UnityEngine.Application.LogCallback on_log;
            var go = ShowWithNetwork("herowayviewpanel.json", panel, sent, out saved, out on_log);
            try
            {
                Assert.Equal("team x", PanelView.Find(go, "team_name").GetComponent<Text>().text);
                Assert.Contains(sent, x => x.Contains("C2B_HERO_WAY_GET_TOPLIST_MEMBERS"));
                var answer = new B2C_HERO_WAY_GET_TOPLIST_MEMBERS();
                answer.sort_id = 52;
                answer.id = "x";
                var member = new toplist_member();
                member.nick = "Bob";
                member.fc = 700;
                var appear = new PackTeam.appear_base(); // its fields only hidden strings name: handed on decoded
                appear.prof = 1;
                appear.gender = 1;
                appear.weaponid = 0;
                appear.avatar = 0;
                appear.wing_base_id = 0;
                appear.qihun_yifu = 0;
                appear.qihun_wuqi = 0;
                member.appear_base_data = appear;
                answer.members = new List<toplist_member> { member };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST_MEMBERS, answer));
                var list = PanelView.Find(go, "appearlist").GetComponent<List>();
                Assert.Equal(1, list.ItemCount);
                Assert.Equal("Bob", PanelView.Find(list.GetItem(0), "professionImage").GetComponent<Text>().text);
            }
            finally
            {
                Close(go, saved, on_log);
            }
        }

        // A started team below the disband score (HeroWayDefs.DISBAND_SCORE, 11000) is asked to confirm its team page's
        // btn_daytionew, which disbands it (C2B_HERO_WAY_DISBAND_TEAM); the page's limit was never set, so at 0 every
        // team's score was above it and the tap only tipped.
        [Fact]
        public void StartedTeamBelowTheDisbandScoreDisbandsOnConfirm()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PluginMM.heroway.model.OnRestart();
            var sent = new List<string>();
            Network saved;
            UnityEngine.Application.LogCallback on_log;
            var go = ShowWithNetwork("herowayteampanel.json", new HerowayTeamPanel(), sent, out saved, out on_log);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            try
            {
                PluginMM.role.model.role.unique_key = "6_1";
                var me = new team_member();
                me.nick = "Alice";
                me.unique_key = "6_1";
                me.is_cpt = 1;
                me.is_confirm = 1;
                var team = new team_detail_info();
                team.id = "t1";
                team.title = "Tigers";
                team.score = entity.HeroWayDefs.INIT_SCORE;
                team.is_start = 1;
                team.members = new List<team_member>();
                var msg = new B2C_HERO_WAY_GET_TEAM();
                msg.team = team;
                msg.saiji_start = 0;
                msg.saiji_end = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_HERO_WAY_GET_TEAM, msg));
                Assert.True(PanelView.Find(go, "btn_daytionew").activeSelf);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "btn_daytionew");
                var confirm = shown.Find(p => p is CommonMessagePanel) as CommonMessagePanel;
                Assert.NotNull(confirm);
                confirm.Callback_fn1();
                Assert.Contains(sent, x => x.Contains("C2B_HERO_WAY_DISBAND_TEAM"));
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                Close(go, saved, on_log);
                PluginMM.heroway.model.OnRestart();
            }
        }

        // A started team whose score is the disband score itself (not above it, so not refused) is asked to confirm too
        // and disbands; at that score the page's button did nothing
        [Fact]
        public void StartedTeamAtTheDisbandScoreDisbandsOnConfirm()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PluginMM.heroway.model.OnRestart();
            var sent = new List<string>();
            Network saved;
            UnityEngine.Application.LogCallback on_log;
            var go = ShowWithNetwork("herowayteampanel.json", new HerowayTeamPanel(), sent, out saved, out on_log);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            try
            {
                PluginMM.role.model.role.unique_key = "6_1";
                var team = new team_detail_info();
                team.id = "t1";
                team.title = "Tigers";
                team.score = entity.HeroWayDefs.DISBAND_SCORE;
                team.is_start = 1;
                team.members = new List<team_member>();
                var msg = new B2C_HERO_WAY_GET_TEAM();
                msg.team = team;
                msg.saiji_start = 0;
                msg.saiji_end = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_HERO_WAY_GET_TEAM, msg));
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "btn_daytionew");
                var confirm = shown.Find(p => p is CommonMessagePanel) as CommonMessagePanel;
                Assert.NotNull(confirm);
                confirm.Callback_fn1();
                Assert.Contains(sent, x => x.Contains("C2B_HERO_WAY_DISBAND_TEAM"));
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                Close(go, saved, on_log);
                PluginMM.heroway.model.OnRestart();
            }
        }

        static camp_vs Camp(int zhenying, string nick, int fc)
        {
            var member = new member_vs();
            member.nick = nick;
            member.fc = fc;
            member.prof = 1;
            member.gender = 1;
            var camp = new camp_vs();
            camp.zhenying = zhenying;
            camp.jidi_aoi_id = zhenying;
            camp.members = new List<member_vs> { member };
            return camp;
        }

        // HerowayStartPanel (herowaystartpanel.json), shown on entering the fight scene, never took the model's fight
        // update (its handler was not subscribed): the camps' match info now draws each side. The match info's own fields
        // only hidden strings name, so it is handed on decoded.
        [Fact]
        public void StartPanelDrawsTheCampsOfTheMatchInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginMM.camera.LockView == null)
            {
                if (CameraUtils.main == null)
                    new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
                PluginMM.camera.Config(); // as SceneControl does before a scene's EnterScene
            }
            PluginMM.camera.LockView.angle_y = 0; // the camera faces the own camp 1
            var go = PanelView.Show("herowaystartpanel.json", new HerowayStartPanel());
            var vs = new PKM2C_HERO_WAY_VS_INFO();
            vs.my_zhenying = 1;
            vs.end_time = TimeUtils.GetServerTimeSec() + 300;
            vs.camps = new List<camp_vs> { Camp(2, "Bob", 450), Camp(1, "Ann", 300) };
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_HERO_WAY_VS_INFO, vs));
                Assert.Equal("Ann", go.transform.Find("left_camp/BattleField/1/name").GetComponent<Text>().text);
                Assert.Equal("Bob", go.transform.Find("right_camp/BattleField/1/name").GetComponent<Text>().text);
            }
            finally
            {
                PluginMM.heroway.model.fight_match_data = null;
                PanelView.Hide(go);
            }
        }
    }
}
