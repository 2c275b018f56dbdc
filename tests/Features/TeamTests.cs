extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackTeam;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Team: the team server's answers reach TeamModel through the game's codec and OpcodeMap, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class TeamTests
    {
        static team_member Member(ulong gcid, string nick)
        {
            var m = new team_member();
            m.gcid = gcid;
            m.nick = nick;
            m.total_fc = 1000;
            m.level = 10;
            m.is_robot = 0;
            return m;
        }

        [Fact]
        public void ServerTeamListReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.team.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.TeamListChangeEvent += on_update;
            try
            {
                var team = new team_base_info();
                team.child_game_type_id = 10501;
                team.id = 7;
                team.captain_nick = "Bob";
                team.total_fc = 3000;
                team.member_num = 2;
                team.is_code = 1;
                team.captain_gang_id = 0;
                team.captain_gcid = 20001;
                team.members = new List<team_member_base>();
                var msg = new PKB2C_TEAM_GET_TEAM_LIST();
                msg.child_game_type_id = 10501;
                msg.team_list = new List<team_base_info> { team };
                int opcode = (int)OpCodes_S2C.PKB2C_TEAM_GET_TEAM_LIST;
                object decoded = Wire.EncodeDecode(PKB2C_TEAM_GET_TEAM_LIST.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(10501u, model.cur_room_id);
                Assert.Single(model.cur_team_list);
                Assert.Equal("Bob", model.cur_team_list[0].captain_nick);
                Assert.Equal(1u, model.cur_team_list[0].is_code); // a team with a password
            }
            finally
            {
                model.TeamListChangeEvent -= on_update;
            }
        }

        // The role's own team (is_self): the model takes the team, its room and game from the tables, and whether the role
        // leads it. PKB2C_TEAM_GET_CH_TEAM's is_self and team fields only hidden strings name, so the message is handed on
        // as decoded, without the codec.
        [Fact]
        public void OwnTeamInfoSetsStateAndCaptain()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (var table in new[] { "ActiveBase", "ActiveSubBase" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.gcid = 10001;
            var model = PluginMM.team.model;
            try
            {
                var team = new team_detail_info();
                team.child_game_type_id = 10501;
                team.id = 7;
                team.captain_gcid = 20001;
                team.total_fc = 3000;
                team.status = 0;
                team.is_code = 0;
                team.members = new List<team_member> { Member(20001, "Bob"), Member(10001, "Alice") };
                var msg = new PKB2C_TEAM_GET_CH_TEAM();
                msg.is_self = 1;
                msg.team = team;

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_TEAM_GET_CH_TEAM, msg));
                Assert.Equal(TeamState.InTeam, model.team_state);
                Assert.Equal(7, model.team_id);
                Assert.False(model.is_master); // Bob leads
                Assert.True(model.IsInTeam(20001));
                Assert.False(model.IsInTeam(30001));
                Assert.Equal(105, model.team_abase.id); // room 10501 belongs to game 105
                Assert.Equal(0u, model.cur_playing_room_id); // not playing: no rejoin

                var none = new PKB2C_TEAM_GET_CH_TEAM();
                none.is_self = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_TEAM_GET_CH_TEAM, none));
                Assert.Equal(TeamState.NoTeam, model.team_state);
                Assert.False(model.IsInTeam(20001));
            }
            finally
            {
                model.OnRestart();
                role_model.role = role;
            }
        }

        // The team panel's title: a team game with no title desc (game 105, not arena, xxz, fight online or leave mine) shows
        // the game's title
        [Fact]
        public void TeamPanelTitleShowsTheGameTitle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (var table in new[] { "ActiveBase", "ActiveSubBase" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.gcid = 20001;
            var model = PluginMM.team.model;
            var panel = new TeamPanel();
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new PKB2C_TEAM_GET_CH_TEAM();
                msg.is_self = 1;
                msg.team = new team_detail_info();
                msg.team.child_game_type_id = 10501;
                msg.team.id = 7;
                msg.team.captain_gcid = 20001;
                msg.team.status = 0;
                msg.team.is_code = 0;
                msg.team.total_fc = 1000;
                var bob = Member(20001, "Bob");
                bob.appear_base_data = new appear_base(); // the member's look in the room
                bob.appear_base_data.prof = 1;
                bob.appear_base_data.gender = 1;
                bob.appear_base_data.weaponid = 0;
                bob.appear_base_data.avatar = 0;
                bob.appear_base_data.wing_base_id = 0;
                bob.appear_base_data.qihun_yifu = 0;
                bob.appear_base_data.qihun_wuqi = 0;
                msg.team.members = new List<team_member> { bob };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_TEAM_GET_CH_TEAM, msg));

                go = PanelView.Show("teampanel.json", panel);
                Assert.Equal("team dungeon", PanelView.Find(go, "lab_title").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                // as MyPanel2's hide: the panel no longer redraws on the team info
                typeof(mygui2.UILogic).GetMethod("Unbind1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(panel, null);
                PanelView.Hide(go);
                model.OnRestart();
                role_model.role = role;
            }
        }

        // a kick from the team (M2C_TEAM_KICK; the role's own gcid shows the kicked tip first) asks for the role's team again
        [Fact]
        public void KickAsksForTheTeamAgain()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                PluginMM.role.model.role = new entity.Character(); // the logged-in role
                PluginMM.role.model.role.gcid = 10001;
                var kick = new M2C_TEAM_KICK();
                kick.id = 7;
                kick.kick_gcid = 5;
                int opcode = (int)OpCodes_S2C.M2C_TEAM_KICK;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TEAM_KICK.GetPBMsgInfo(), kick, opcode)));
                Assert.Contains(sent, x => x.Contains("C2PKB_TEAM_GET_CH_TEAM"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }
    }
}
