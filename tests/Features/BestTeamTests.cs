extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackBestTeam;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Best team: the season's times from the server reach BestTeamModel through the game's codec and OpcodeMap, and the
    // model tells the season's stage from them by the server's clock.
    [Collection("UnityPlayerLoop")]
    public class BestTeamTests
    {
        static time_info Span(int start, int end)
        {
            var t = new time_info();
            t.start_time = start;
            t.end_time = end;
            return t;
        }

        static B2C_BEST_TEAM_GET_TIME_INFO Season(int now, int sign_up_start)
        {
            var msg = new B2C_BEST_TEAM_GET_TIME_INFO();
            msg.baoming = Span(sign_up_start, now + 3600);
            msg.chusai = Span(now + 86400, now + 90000);
            msg.juesai = Span(now + 2 * 86400, now + 2 * 86400 + 3600);
            msg.show = Span(now + 3 * 86400, now + 4 * 86400);
            msg.level = 1;
            return msg;
        }

        static void Dispatch(B2C_BEST_TEAM_GET_TIME_INFO msg)
        {
            PanelView.Dispatch(B2C_BEST_TEAM_GET_TIME_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_BEST_TEAM_GET_TIME_INFO);
        }

        [Fact]
        public void ServerTimeInfoReachesModelInSignUp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.level = 10;
            var model = PluginMM.best_team.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventTimeInfoUpdate += on_update;
            try
            {
                Assert.Equal(BestTeamStatus.Invalid, model.GetBestTeamStatus()); // no season known yet
                Dispatch(Season(now, now - 3600));
                Assert.Equal(1, updates);
                Assert.Equal(1, model.TimeInfo.level);
                Assert.Equal(now + 3600, model.TimeInfo.baoming.end_time);
                Assert.Equal(BestTeamStatus.Prepare, model.GetBestTeamStatus()); // sign-up runs, the prelims are tomorrow
            }
            finally
            {
                model.EventTimeInfoUpdate -= on_update;
                model.OnRestart();
                role_model.role = role;
            }
        }

        // the schedule page (BT_SaiChenLogic on the main panel's view), shown in the sign-up (prelim entry grayed), when the
        // season's times move it to the prelims: a role of the season's level gets the prelim (初赛) entry lit and no level
        // tip; the page lit it only for a role below the level, beside the tip
        [Fact]
        public void PrelimEntryLitForARoleOfTheSeasonsLevel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.level = 10;
            var model = PluginMM.best_team.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the main panel asks for the team info
            UnityEngine.GameObject go = null;
            try
            {
                Dispatch(Season(now, now - 3600));
                go = PanelView.Show("bestteammainpanel.json", new BestTeamMainPanel());
                Assert.True(PanelView.Find(go, "初赛").GetComponent<UnityEngine.UI.Gray>().enabled);
                var msg = Season(now, now - 2 * 86400);
                msg.baoming.end_time = now - 86400;
                msg.chusai = Span(now - 600, now + 3600);
                Dispatch(msg);
                Assert.Equal(BestTeamStatus.PreWar, model.GetBestTeamStatus());
                var gray = PanelView.Find(go, "初赛").GetComponent<UnityEngine.UI.Gray>();
                Assert.True(gray == null || !gray.enabled);
                Assert.True(PanelView.Find(go, "报名").GetComponent<UnityEngine.UI.Gray>().enabled);
                Assert.False(PanelView.Find(go, "tex_tips").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.OnRestart();
                role_model.role = role;
                PluginApp.network = network;
            }
        }

        // A season whose sign-up has not begun is no season yet: the stage is Invalid (the main panel then is not shown)
        [Fact]
        public void SeasonNotYetBegunIsInvalid()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var model = PluginMM.best_team.model;
            try
            {
                Dispatch(Season(now, now + 600));
                Assert.NotNull(model.TimeInfo);
                Assert.Equal(BestTeamStatus.Invalid, model.GetBestTeamStatus());
            }
            finally
            {
                model.OnRestart();
            }
        }

        static object Wired(PBBase.CPBMessageInfo info, PBBase.IPBData msg, OpCodes_S2C opcode)
        {
            return Wire.EncodeDecode(info, msg, (int)opcode);
        }

        // Sign-up (schedule) page: the role without a team gets an empty team info; the model keeps it (no team id), which
        // shows the team page's create/join state, and the schedule's five npcs (10083-10087) have their looks in NpcBase.
        [Fact]
        public void NoTeamInfoFromServerAndScheduleNpcs()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("NpcBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "NpcBase.xml")));
            var model = PluginMM.best_team.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventSelfTeamUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO,
                    Wired(PKB2C_BEST_TEAM_GET_MY_TEAM_INFO.GetPBMsgInfo(), new PKB2C_BEST_TEAM_GET_MY_TEAM_INFO(), OpCodes_S2C.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO)));
                Assert.Equal(1, updates);
                Assert.NotNull(model.SelfTeam);
                Assert.Null(model.SelfTeam.team_info);
                Assert.Equal(0, model.GetSelfTeamID());
                for (int npc_id = 10083; npc_id <= 10087; npc_id++)
                    Assert.IsType<RoleAppearData>(ObjUtils.CreateNpcAppearData(npc_id, false));
            }
            finally
            {
                model.EventSelfTeamUpdate -= on_update;
                model.OnRestart();
            }
        }

        // Team page: the sign-up list of teams to join reaches the model. team_base_info's field names only hidden strings
        // hold, so the list is handed on as decoded, without the codec.
        [Fact]
        public void SignUpTeamListReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.best_team.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventPrepareTeamUpdate += on_update;
            try
            {
                var team = new team_base_info();
                team.id = 5;
                team.title = "Dragons";
                team.cpt_nick = "Bob";
                team.member_num = 3;
                team.total_fc = 9000;
                team.is_code = 1;
                team.sort_id = 1;
                var msg = new PKB2C_BEST_TEAM_GET_TEAM_LIST_BM();
                msg.team_list = new List<team_base_info> { team };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_BEST_TEAM_GET_TEAM_LIST_BM, msg));
                Assert.Equal(1, updates);
                Assert.Single(model.PrepareList);
                Assert.Equal("Dragons", model.PrepareList[0].title);
                Assert.Equal(1, model.PrepareList[0].is_code); // joining asks for the password
            }
            finally
            {
                model.EventPrepareTeamUpdate -= on_update;
            }
        }

        // Final page: the final's rounds reach BT_JSModel by zone and round size; before the server names a zone's round
        // size the page uses the config's top n.
        [Fact]
        public void FinalRoundsReachJsModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.best_team.model;
            var js = PluginMM.bt_js.model;
            int updates = 0;
            Action on_update = () => updates++;
            js.EventVSInfoUpdate += on_update;
            try
            {
                var conf = new PKB2C_BEST_TEAM_GET_CONFIG();
                conf.king_fc_limit = 100;
                conf.top_n = 8;
                conf.top_max = 8;
                conf.series_id = 1;
                conf.jie = 3;
                conf.level_zone = new List<level_zone_conf>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_BEST_TEAM_GET_CONFIG,
                    Wired(PKB2C_BEST_TEAM_GET_CONFIG.GetPBMsgInfo(), conf, OpCodes_S2C.PKB2C_BEST_TEAM_GET_CONFIG)));
                Assert.Equal(8, js.GetLevelTopn(-1));

                var vs = new best_team_js_vs_info();
                vs.key = 1;
                vs.group_id = 1;
                vs.team1_id = 5;
                vs.team1_title = "Dragons";
                vs.team2_id = 6;
                vs.team2_title = "Tigers";
                vs.team1_score = 0;
                vs.team2_score = 0;
                var round = new best_team_round();
                round.level_key = -1;
                round.top_n = 8;
                round.start_time = 100;
                round.end_time = 200;
                round.vs_list = new List<best_team_js_vs_info> { vs };
                var msg = new PKB2C_BEST_TEAM_JS_GET_VS_LIST();
                msg.updated_time = 7;
                msg.vs_lists = new List<best_team_round> { round };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_BEST_TEAM_JS_GET_VS_LIST,
                    Wired(PKB2C_BEST_TEAM_JS_GET_VS_LIST.GetPBMsgInfo(), msg, OpCodes_S2C.PKB2C_BEST_TEAM_JS_GET_VS_LIST)));
                Assert.Equal(1, updates);
                var got = js.VSInfo[-1][8];
                Assert.Equal("Tigers", got.vs_list[0].team2_title);
                Assert.Equal(6, got.vs_list[0].team2_id);
            }
            finally
            {
                js.EventVSInfoUpdate -= on_update;
                js.OnRestart();
                model.OnRestart();
            }
        }

        // Show page: the champion of a zone reaches the model under its zone key
        [Fact]
        public void ChampionReachesModelByZone()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.best_team.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventChampionUpdate += on_update;
            try
            {
                var msg = new PKB2C_BEST_TEAM_SHOW_CHAMPION();
                msg.title = "Dragons";
                msg.level_key = 2;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_BEST_TEAM_SHOW_CHAMPION,
                    Wired(PKB2C_BEST_TEAM_SHOW_CHAMPION.GetPBMsgInfo(), msg, OpCodes_S2C.PKB2C_BEST_TEAM_SHOW_CHAMPION)));
                Assert.Equal(1, updates);
                Assert.Equal("Dragons", model.ChampionInfo[2].title);
                Assert.False(model.ChampionInfo.ContainsKey(1));
            }
            finally
            {
                model.EventChampionUpdate -= on_update;
                model.OnRestart();
            }
        }

        // The other team's view (a prelim row's root): the server's team info shows its title and five member rows
        // (the rows of members not sent stay empty)
        [Fact]
        public void OtherTeamInfoShowsInItsPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.best_team.model;
            UnityEngine.GameObject go = null;
            try
            {
                BTViewOtherTeamPanel panel;
                go = PanelView.Show("btviewotherteampanel.json", out panel);
                panel.TeamId = 5;
                var msg = new PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO();
                msg.team_info = new team_detail_info();
                msg.team_info.id = 5;
                msg.team_info.title = "Dragons";
                msg.team_info.cpt_nick = "Bob";
                msg.team_info.member_num = "0";
                msg.team_info.total_fc = 0; msg.team_info.is_stop = 0; msg.team_info.sort_id = 0; msg.team_info.score = 0;
                msg.team_info.members = new List<team_member>();
                msg.team_info.level_key = 1;
                msg.team_info.top_n = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO,
                    Wired(PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO)));
                Assert.Equal("Dragons", PanelView.Find(go, "UIID_002_020").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(5, PanelView.Find(go, "BT_VIEW_OTHER_TEAM_IMG").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                PanelView.Hide(go);
                model.OnRestart();
            }
        }

        // The prelim fight's score bar (scene 37): the fight's lives show as the own side's and the enemy's nodes
        [Fact]
        public void PrelimFightLivesShowOnTheScoreBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            UnityEngine.GameObject go = null;
            try
            {
                role_model.role = new entity.Character();
                role_model.role.gcid = 7;
                BT_cs_score_panel panel;
                go = PanelView.Show("bt_cs_score_panel.json", out panel);
                var msg = new PKM2C_BEST_TEAM_CS_VS_INFO();
                msg.start_time = 0;
                msg.end_time = 0;
                msg.vs_infos = new List<best_team_cs_vs_info>();
                msg.vs_infos.Add(new best_team_cs_vs_info { gcid = 7, life = 3 });
                msg.vs_infos.Add(new best_team_cs_vs_info { gcid = 8, life = 5 });
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_BEST_TEAM_CS_VS_INFO,
                    Wired(PKM2C_BEST_TEAM_CS_VS_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.PKM2C_BEST_TEAM_CS_VS_INFO)));
                Assert.True(go.transform.Find("left_node/node3").gameObject.activeSelf);
                Assert.False(go.transform.Find("left_node/node4").gameObject.activeSelf);
                Assert.True(go.transform.Find("right_node/node5").gameObject.activeSelf);
                Assert.False(go.transform.Find("right_node/node6").gameObject.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                role_model.role = saved_role;
                PluginMM.bt_cs.model.ScoreInfo = null;
            }
        }

        // The final's waiting scene (38): the pairing's teams and scores and the round's title show on its top bar
        [Fact]
        public void FinalPairingShowsOnThePrepareTopBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            UnityEngine.GameObject go = null;
            try
            {
                BT_js_prepare_top_panel panel;
                go = PanelView.Show("bt_js_prepare_top_panel.json", out panel);
                var msg = new PKM2C_BEST_TEAM_JS_PRE_INFO();
                msg.top_n = 2;
                msg.start_time = 0;
                msg.vs_info = new best_team_js_vs_info { key = 1, group_id = 1, team1_id = 5, team1_title = "Dragons", team1_score = 2, team2_id = 6, team2_title = "Tigers", team2_score = 1 };
                msg.pre_members = new List<js_pre_member_info>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_BEST_TEAM_JS_PRE_INFO,
                    Wired(PKM2C_BEST_TEAM_JS_PRE_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.PKM2C_BEST_TEAM_JS_PRE_INFO)));
                Assert.Equal("[Dragons] 2", PanelView.Find(go, "team1_score").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("best_team_js_final_title", PanelView.Find(go, "big_title").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.bt_js.model.PrepareInfo = null;
            }
        }

        // The final's fight scene (39): the two camps' lives show as nodes on its score bar
        [Fact]
        public void FinalFightLivesShowOnTheScoreBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.bt_js.model;
            UnityEngine.GameObject go = null;
            try
            {
                BT_js_score_panel panel;
                go = PanelView.Show("bt_js_score_panel.json", out panel);
                var vs = new PKM2C_BEST_TEAM_JS_VS_INFO();
                vs.top_n = 8; vs.round = 1; vs.start_time = 0; vs.end_time = 0;
                vs.camp1 = new js_vs_camp_info { team_id = 5, total_fc = 0, members = new List<js_vs_member_info>() };
                vs.camp2 = new js_vs_camp_info { team_id = 6, total_fc = 0, members = new List<js_vs_member_info>() };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_BEST_TEAM_JS_VS_INFO,
                    Wired(PKM2C_BEST_TEAM_JS_VS_INFO.GetPBMsgInfo(), vs, OpCodes_S2C.PKM2C_BEST_TEAM_JS_VS_INFO)));
                var life = new PKM2C_BEST_TEAM_JS_UPDATE();
                life.camp1_life = 3; life.camp2_life = 5;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_BEST_TEAM_JS_UPDATE,
                    Wired(PKM2C_BEST_TEAM_JS_UPDATE.GetPBMsgInfo(), life, OpCodes_S2C.PKM2C_BEST_TEAM_JS_UPDATE)));
                Assert.True(PanelView.Find(go, "$score_r3").activeSelf);
                Assert.False(PanelView.Find(go, "$score_r4").activeSelf);
                Assert.True(PanelView.Find(go, "$score_5").activeSelf);
                Assert.False(PanelView.Find(go, "$score_6").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.StartFightInfo = null;
                model.FightLifeInfo = null;
            }
        }

        // the final's result notice in the main city (sort 1) opens BT_js_simple_result_panel (a stopped top 4 keeps
        // StopN and shows the share node); `btn_d1` shares it as a world message (C2B_CHAT), nothing while the world
        // chat (function 58) is closed
        [Fact]
        public void FinalResultNoticeSharesToWorldChat()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2B_CHAT")) sent.Add(text); };
            var scene_base = PluginMM.scene.model.scene_base;
            var scene = new entity.SceneBase();
            scene.scene_sort_id = 1;
            PluginMM.scene.model.scene_base = scene;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 10;
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new B2C_BEST_TEAM_NOTICE_RESULT();
                msg.top_n = 4;
                msg.is_stop = true;
                int opcode = (int)OpCodes_S2C.B2C_BEST_TEAM_NOTICE_RESULT;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_BEST_TEAM_NOTICE_RESULT.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(4, PluginMM.bt_js.model.StopN);

                var panel = new BT_js_simple_result_panel();
                panel.top_n = 4;
                panel.is_stop = true;
                go = PanelView.Show("bt_js_simple_result_panel.json", panel);
                Assert.Equal(Lang.GetString("JJS_BEST_4"), PanelView.Find(go, "title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(go, "btn_share").activeSelf);
                Assert.False(PanelView.Find(go, "text_bottom").activeSelf);
                PluginMM.chat_sys.model.SetSendChatType(entity.ChatDefs.CHAT_TYPE_WORLD);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.OpenFuncs();
                PanelView.Click(go, "btn_d1");
                Assert.Empty(sent);
                PanelView.OpenFuncs(58);
                PanelView.Click(go, "btn_d1");
                Assert.Contains("C2B_CHAT", Assert.Single(sent));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.OpenFuncs();
                PanelView.Hide(go);
                PluginMM.bt_js.model.StopN = 0;
                PluginMM.role.model.role = role;
                PluginMM.scene.model.scene_base = scene_base;
                PluginApp.network = network;
            }
        }

        // The final fight's start (a vs info at most 5 s old) pops up BT_juesai_vs_info_panel: the role's own team (here
        // camp 1) on the right with its fighting capacity and members, the missing members' places hidden.
        [Fact]
        public void FinalFightStartShowsTheOwnTeamOnTheRight()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.bt_js.model;
            UnityEngine.GameObject go = null;
            try
            {
                var mine = new PKB2C_BEST_TEAM_GET_MY_TEAM_INFO();
                mine.team_info = new team_detail_info { id = 5, title = "Tigers", cpt_nick = "Alice", member_num = "1", total_fc = 900, level_key = 1, top_n = 0, is_stop = 0, sort_id = 1, score = 0,
                    members = new List<team_member>() };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO,
                    Wired(PKB2C_BEST_TEAM_GET_MY_TEAM_INFO.GetPBMsgInfo(), mine, OpCodes_S2C.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO)));
                var vs = new PKM2C_BEST_TEAM_JS_VS_INFO();
                vs.top_n = 8; vs.round = 1; vs.start_time = 0; vs.end_time = 0;
                vs.camp1 = new js_vs_camp_info { team_id = 5, total_fc = 900, members = new List<js_vs_member_info>
                    { new js_vs_member_info { nick = "Alice", fc = 900, prof = 1, gender = 1, is_entry = true } } };
                vs.camp2 = new js_vs_camp_info { team_id = 6, total_fc = 1200, members = new List<js_vs_member_info>() };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_BEST_TEAM_JS_VS_INFO,
                    Wired(PKM2C_BEST_TEAM_JS_VS_INFO.GetPBMsgInfo(), vs, OpCodes_S2C.PKM2C_BEST_TEAM_JS_VS_INFO)));
                BT_juesai_vs_info_panel panel;
                go = PanelView.Show("bt_juesai_vs_info_panel.json", out panel);
                Assert.Equal("1200", PanelView.Find(go, "atk1_").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("900", PanelView.Find(go, "atk2_").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("Alice", PanelView.Find(go, "p2_1").transform.Find("title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "p2_2").activeSelf);
                Assert.False(PanelView.Find(go, "p1_1").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.StartFightInfo = null;
                PluginMM.best_team.model.OnRestart();
            }
        }
    
        // The prelim's waiting scene (sort 36, BT_CSControl): its enter shows the matching panel (its children only
        // hidden strings name) and asks for the match status
        [Fact]
        public void PrelimWaitingShowsTheMatchingPanelAndAsksTheMatchStatus()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Assert.Same(PluginMM.bt_cs, PluginMM.scene.GetBehaviour(36));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2PKB_BEST_TEAM_CS_MATCH_STATUS")) sent.Add(text); };
            var scene = PluginMM.scene.model;
            var saved_base = scene.scene_base;
            scene.scene_base = new entity.SceneBase { scene_sort_id = 36 };
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // level 0: the voice chat stays closed
            if (PluginMM.camera.LockView == null)
            {
                if (CameraUtils.main == null)
                    new UnityEngine.GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<UnityEngine.Camera>();
                PluginMM.camera.Config(); // as SceneControl does before a scene's EnterScene
            }
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                PluginMM.bt_cs.EnterScene();
                Assert.Single(sent);
                Assert.Contains(shown, p => p is BT_CSPipeiPanel);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                scene.scene_base = saved_base;
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the help panel (the schedule page's btn_xiangqing), built from its view: its tabs take the player's tap as its
        // code reads them (OnClick): the description tab shows the season's text (the tabs were toggles alone, so a tap
        // only switched the toggle and the page stayed empty)
        [Fact]
        public void HelpPanelDescriptionTabShowsTheSeasonsText()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.level = 10;
            var model = PluginMM.best_team.model;
            UnityEngine.GameObject go = null;
            try
            {
                Dispatch(Season(now, now - 3600));
                go = PanelView.Show("bestteamhelppanel.json", new BestTeamHelpPanel());
                var text = PanelView.Find(go, "Text").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("", text.text);
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                UnityEngine.EventSystems.ExecuteEvents.Execute(PanelView.Find(go, "title_describe"), ped, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                Assert.NotEqual("", text.text);
            }
            finally
            {
                PanelView.Hide(go);
                model.OnRestart();
                role_model.role = role;
            }
        }

        // the help panel's reward tab (title_reward) lists the king rewards of the season's series from BestTeamReward,
        // which no shipped table held: the tab showed an empty list
        [Fact]
        public void HelpPanelRewardTabListsTheRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.BestTeamRewardList.Clear();
            DB.ParseAndInitCsvData("BestTeamReward", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "BestTeamReward.xml")));
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("bestteamhelppanel.json", new BestTeamHelpPanel());
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                UnityEngine.EventSystems.ExecuteEvents.Execute(PanelView.Find(go, "title_reward"), ped, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                Assert.True(PanelView.Find(go, "KingReward").GetComponent<UnityEngine.UI.List>().ItemCount > 0);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
    }
}
