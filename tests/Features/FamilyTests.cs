extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackFamily;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Family (jiazu): the server's answer with the role's family reaches JiaZuModel through the opcode map, as the
    // game joins it; the model tells captain, member and no family apart by the role's id.
    [Collection("UnityPlayerLoop")]
    public class FamilyTests
    {
        static family_member Member(int cid, int cpt, string nick)
        {
            var m = new family_member();
            m.cid = cid;
            m.cpt = cpt;
            m.nick = nick;
            m.fight_capacity = 1000 + cid;
            return m;
        }

        static family Family(params family_member[] members)
        {
            var f = new family();
            f.id = 7;
            f.title = "Oak";
            f.type = 1;
            f.tree_level = 2;
            f.notice = "hello";
            f.members = new List<family_member>(members);
            var fb = new family_fb();
            fb.fb_id = 2;
            fb.scene_id = 20055;
            fb.status = 1;
            f.trees = new family_tree();
            f.trees.exp = 50;
            f.trees.cnt = 1;
            f.trees.fb = fb;
            return f;
        }

        static void Dispatch(family f)
        {
            var msg = new B2C_FAMILY_GET_MY_FAMILY();
            msg.my_family = f;
            PanelView.Dispatch(B2C_FAMILY_GET_MY_FAMILY.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_FAMILY_GET_MY_FAMILY);
        }

        [Fact]
        public void MyFamilyAnswerReachesModelWithRoleAsCaptain()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.id = 10001;
            var model = PluginMM.jiazu.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnReceiveMyFamily += on_update;
            try
            {
                Dispatch(Family(Member(10003, 0, "Carol"), Member(10001, 1, "Alice")));

                Assert.Equal(1, updates);
                Assert.Equal("Oak", model._family.title);
                Assert.Equal(2, model._family.members.Count);
                Assert.Equal(20055, model._family.trees.fb.scene_id);
                Assert.Equal(3, model.usertype);
            }
            finally
            {
                model.OnReceiveMyFamily -= on_update;
                model._family = null;
                model.usertype = 0;
                role_model.role = old_role;
            }
        }

        // the create answer (M2C_FAMILY_CREATE) makes the role its new family's captain and tells the family page
        [Fact]
        public void CreateAnswerMakesTheRoleCaptainAndTellsThePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.jiazu.model;
            int created = 0;
            Action on_create = () => created++;
            model.OnReceiveCreateFamily += on_create;
            try
            {
                var msg = new M2C_FAMILY_CREATE();
                msg.data = new B2C_FAMILY_GET_MY_FAMILY();
                msg.data.my_family = Family(Member(10001, 1, "Alice"));
                PanelView.Dispatch(M2C_FAMILY_CREATE.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_FAMILY_CREATE);
                Assert.Equal("Oak", model._family.title);
                Assert.Equal(3, model.usertype);
                Assert.Equal(1, created);
            }
            finally
            {
                model.OnReceiveCreateFamily -= on_create;
                model._family = null;
                model.usertype = 0;
            }
        }

        [Fact]
        public void MemberIsNoCaptainAndEmptyAnswerMeansNoFamily()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.id = 10001;
            var model = PluginMM.jiazu.model;
            try
            {
                Dispatch(Family(Member(10003, 1, "Carol"), Member(10001, 0, "Alice")));
                Assert.Equal(2, model.usertype);

                // the role left its family: the answer holds none
                Dispatch(null);
                Assert.Null(model._family);
                Assert.Equal(1, model.usertype);
            }
            finally
            {
                model._family = null;
                model.usertype = 0;
                role_model.role = old_role;
            }
        }
            // the family battle's ghost game (M2C_FAMILY_SUBLINE_DATA game_type 1 in scene 20055) shows
        // JiazuBattleGhostPanel (jiazubattleghostpanel.json): three pillars a camp, those at or above the camp's count
        // lit; at status 2 the pillars go
        [Fact]
        public void GhostPanelLightsThePillarsOfEachCampThenClearsThem()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.jiazu.model;
            var old_data = model._subline_data;
            UnityEngine.GameObject go = null;
            try
            {
                JiazuBattleGhostPanel panel;
                go = PanelView.Show("jiazubattleghostpanel.json", out panel);
                var data = new M2C_FAMILY_SUBLINE_DATA();
                data.game_type = 1;
                data.end_time = 0;
                data.game1 = new subline_game1();
                data.game1.status = 1;
                data.game1.zhu_nums = new List<int> { 1, 3, 0 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_FAMILY_SUBLINE_DATA, data));

                var red = PanelView.Find(go, "redBuXianList").GetComponent<UnityEngine.UI.List>();
                Func<int, bool> lit = i => red.GetItem(i).transform.Find("zhu_img").gameObject.activeSelf;
                Assert.Equal(3, red.ItemCount);
                Assert.False(lit(0));
                Assert.True(lit(1) && lit(2));
                Assert.Equal("jiazu_first_battle_get_transfer_desc1", PanelView.Find(go, "tips").GetComponent<UnityEngine.UI.Text>().text);

                data.game1.status = 2;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_FAMILY_SUBLINE_DATA, data));
                Assert.Equal(0, red.ItemCount);
            }
            finally
            {
                PanelView.Hide(go);
                model._subline_data = old_data;
            }
        }

        // the mirror game (game_type 2 in scene 20055) shows JiazuBattleMirrorPanel (jiazubattlemirrorpanel.json): while a
        // side's door is shut the trophies hide and the open side's name turns green, the shut one's gray
        [Fact]
        public void MirrorPanelGraysTheSideWhoseDoorIsShut()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.jiazu.model;
            var old_data = model._subline_data;
            UnityEngine.GameObject go = null;
            try
            {
                JiazuBattleMirrorPanel panel;
                go = PanelView.Show("jiazubattlemirrorpanel.json", out panel);
                var data = new M2C_FAMILY_SUBLINE_DATA();
                data.game_type = 2;
                data.end_time = 0;
                data.game2 = new subline_game2();
                data.game2.sides.Add(new game2_side { sort_id = 1, is_open = true });
                data.game2.sides.Add(new game2_side { sort_id = 2, is_open = false });
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_FAMILY_SUBLINE_DATA, data));

                Func<string, UnityEngine.GameObject> side = n => PanelView.Find(go, n).transform.Find("left_info").gameObject;
                Func<string, UnityEngine.Color> name_color = n => side(n).transform.Find("down/team_name").GetComponent<UnityEngine.UI.Text>().color;
                Assert.Equal(UnityEngine.Color.green, name_color("left_info"));
                Assert.Equal(UnityEngine.Color.gray, name_color("right_info"));
                Assert.False(side("left_info").transform.Find("trophy").gameObject.activeSelf);
                Assert.False(side("right_info").transform.Find("trophy").gameObject.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model._subline_data = old_data;
            }
        }

        // the family battle's waiting panel (jiazubattletoppanel.json, scene 20054) for a member, no captain: it shows the
        // stage's text instead of start_challenge, and a tap on start_challenge opens nothing (C2B_FAMILY_SUBLINE_OPEN)
        [Fact]
        public void WaitingPanelStartsNoBattleForAMember()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            if (DB.FamilySublineList.Count == 0)
                DB.ParseAndInitCsvData("FamilySubline", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "FamilySubline.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.id = 10001;
            var model = PluginMM.jiazu.model;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                Dispatch(Family(Member(10003, 1, "Carol"), Member(10001, 0, "Alice")));
                go = PanelView.Show("jiazubattletoppanel.json", new JiazuBattleTopPanel());
                Assert.False(PanelView.Find(go, "start_challenge").activeSelf);
                Assert.True(PanelView.Find(go, "txt_info").activeSelf);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "start_challenge");
                Assert.DoesNotContain(sent, x => x.Contains("C2B_FAMILY_SUBLINE_OPEN"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model._family = null;
                model.usertype = 0;
                role_model.role = old_role;
            }
        }

        // the family battle's result panel (jiazubattleresultpanel.json, shown at M2C_FAMILY_SUBLINE_FIN) lists the
        // rewards the best quality first, in item boxes with their quality, high-level and corner marks
        [Fact]
        public void ResultPanelListsTheBestRewardFirst()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("SceneBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "SceneBase.xml"))); // the family battle (20055)
            GoddessPartyTests.LoadItems(repo); // a tollgate ticket (21010005, quality 1) and a flower basket (21010262, quality 3)
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new JiazuBattleResultPanel();
                panel.passed_scene_id = 20055;
                panel.is_win = true;
                panel.passed_reward_equips = new List<entity.EquipItem> { new entity.EquipItem { equip_id = 21010005, stack_num = 5 }, new entity.EquipItem { equip_id = 21010262, stack_num = 1 } };
                var errors = new List<string>();
                UnityEngine.Application.LogCallback on_log = (text, stack, type) => errors.Add(text);
                UnityEngine.Application.logMessageReceived += on_log;
                go = PanelView.Show("jiazubattleresultpanel.json", panel);
                UnityEngine.Application.logMessageReceived -= on_log;
                Assert.DoesNotContain(errors, e => e.StartsWith("FindChild failed")); // each reward box's marks
                Assert.Equal(21010262, panel.passed_reward_equips[0].equip_id);
                Assert.Equal(2, PanelView.Find(go, "list_gift").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
    

        // the family invitations panel (jiazuinvitedpanel.json) names each invitation's accept/refuse buttons after its
        // family (UpdateInvitedList: "tongyi" + id, "jujue" + id); a click answers that family
        [Fact]
        public void InvitationButtonsAnswerTheirFamily()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.jiazu.model;
            var old_list = model._invited_list;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new B2C_FAMILY_INVITE_LIST();
                msg.invites.Add(new invite_family { id = 7, title = "Oak", type = 1, captain_nick = "Bob" });
                int opcode = (int)OpCodes_S2C.B2C_FAMILY_INVITE_LIST;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_FAMILY_INVITE_LIST.GetPBMsgInfo(), msg, opcode)));
                JiaZuInvitedPanel panel;
                go = PanelView.Show("jiazuinvitedpanel.json", out panel);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "tongyi7");
                PanelView.Click(go, "jujue7");
                Assert.Contains(sent, x => x.Contains("C2B_FAMILY_JOIN"));
                Assert.Contains(sent, x => x.Contains("C2B_FAMILY_INVITE_REFUSE"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model._invited_list = old_list;
            }
        }

        // the family plant panel (the family tab's plant button) shows the tree's exp over the next level's need
        // (FamilyTree's add_exp of level + 1): a middle tree at level 2 of 3 with 50 exp needs 200 more
        [Fact]
        public void PlantPanelShowsTheExpTowardTheNextLevel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            if (DB.FamilyTreeList.Count == 0)
                DB.ParseAndInitCsvData("FamilyTree", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "FamilyTree.xml")));
            var model = PluginMM.jiazu.model;
            var old_family = model._family;
            model._family = Family();
            UnityEngine.GameObject go = null;
            try
            {
                JiaZuPlantPanel panel;
                go = PanelView.Show("jiazuplantpanel.json", out panel);
                Assert.True(PanelView.Find(go, "item_back").activeSelf);
                Assert.False(PanelView.Find(go, "img_tree").activeSelf);
                Assert.EndsWith("50/200", PanelView.Find(go, "need_exp").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model._family = old_family;
            }
        }

        // the plant panel's contribute button, greyed while the watering counter (176) has nothing stored, wakes when a
        // counters update brings a stored watering: it stayed greyed for the panel's life
        [Fact]
        public void PlantButtonWakesWhenTheWateringCounterFills()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.jiazu.model;
            var old_family = model._family;
            model._family = Family();
            var counters = PluginMM.counter.model.counters;
            counters[176] = new PackCounters.counter { base_id = 176, count = 0, now_storeup_count = 0 };
            UnityEngine.GameObject go = null;
            try
            {
                JiaZuPlantPanel panel;
                go = PanelView.Show("jiazuplantpanel.json", out panel);
                var button = PanelView.Find(go, "btn_pull_down").GetComponent<UnityEngine.UI.Button>();
                Assert.False(button.interactable);
                var msg = new PackCounters.M2C_COUNTER_UPDATE();
                msg.counters = new List<PackCounters.counter> { new PackCounters.counter { base_id = 176, count = 0, now_storeup_count = 1 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_COUNTER_UPDATE, msg));
                Assert.True(button.interactable);
            }
            finally
            {
                PanelView.Hide(go);
                counters.Remove(176);
                model._family = old_family;
            }
        }
    }
}
