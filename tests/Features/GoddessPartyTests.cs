extern alias server;
using System;
using UnityEngine;
using PackGoddessParty;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Goddess party (Nvshen party): the server's notice of the coming party and a won gift reach NvshenPartyModel through
    // the handlers it registers in OnAppInit, as the game joins it; a gift of the red-packet kind (sort 3) is not kept.
    // The party's help panel (its shipped view; tables ToplistReward, EquipDJBase) lists the points rewards with their items.
    // The party's result panel (NvshenResultPanel, opened by the server's rank in the party) shows the rank's reward items.
    [Collection("UnityPlayerLoop")]
    public class GoddessPartyTests
    {
        [Fact]
        public void ServerPreNoticeAndGiftReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.party.model;
            model.ClearData();
            int pres = 0;
            var rewards = new System.Collections.Generic.List<int>();
            Action on_pre = () => pres++;
            Action<int> on_reward = i => rewards.Add(i);
            model.OnReceivePreData += on_pre;
            model.OnReceiveReward += on_reward;
            try
            {
                var pre = new PKB2C_GODDESS_PARTY_PRE();
                pre.open_time = 2000000000;
                pre.scene_id = 50056;
                PanelView.Dispatch(PKB2C_GODDESS_PARTY_PRE.GetPBMsgInfo(), pre, OpCodes_S2C.PKB2C_GODDESS_PARTY_PRE);
                Assert.Equal(1, pres);
                Assert.Equal(50056, model._pre_data.scene_id);

                var join = new PKB2C_GODDESS_PARTY_ACT_JOIN();
                join.sort_id = 1;
                join.drop_equip_type = 2;
                join.gen_time = 100;
                PanelView.Dispatch(PKB2C_GODDESS_PARTY_ACT_JOIN.GetPBMsgInfo(), join, OpCodes_S2C.PKB2C_GODDESS_PARTY_ACT_JOIN);
                var hongbao = new PKB2C_GODDESS_PARTY_ACT_JOIN();
                hongbao.sort_id = 3;
                hongbao.drop_equip_type = 0;
                PanelView.Dispatch(PKB2C_GODDESS_PARTY_ACT_JOIN.GetPBMsgInfo(), hongbao, OpCodes_S2C.PKB2C_GODDESS_PARTY_ACT_JOIN);

                Assert.Equal(new[] { 0 }, rewards.ToArray());
                Assert.Single(model._join_info);
                Assert.Equal(2, model._join_info[0].drop_equip_type);
            }
            finally
            {
                model.OnReceivePreData -= on_pre;
                model.OnReceiveReward -= on_reward;
                model.ClearData();
                model._pre_data = null;
            }
        }

        // the item table (EquipDJBase) as the game keeps it: its rows also in EquipBaseMap, which the item boxes read
        internal static void LoadItems(string repo)
        {
            DB.EquipDJBaseList.Clear();
            DB.ParseAndInitCsvData("EquipDJBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipDJBase.xml")));
            foreach (entity.EquipDJBase item in DB.EquipDJBaseList)
                if (!DB.EquipBaseMap.HasKey(item.id))
                    DB.EquipBaseMap.Add(item.id, item);
        }

        [Fact]
        public void HelpPanelListsPointsRewardsWithTheirItems()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ToplistRewardList.Clear();
            DB.ParseAndInitCsvData("ToplistReward", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ToplistReward.xml")));
            LoadItems(repo);
            NvshenHelpPanel panel;
            var go = PanelView.Show("nvshenhelppanel.json", out panel);
            try
            {
                var rows = panel.FindChild<UnityEngine.UI.List>("ListIntegralAwards");
                Assert.Equal(1, rows.ItemCount); // sort 105's only
                Assert.Equal("100 points", rows.GetItem(0).transform.Find("SkillDescription").GetComponent<UnityEngine.UI.Text>().text);
                var items = rows.GetItem(0).transform.Find("ListIntegralAward_x1").GetComponent<UnityEngine.UI.List>();
                Assert.Equal("2", items.GetItem(0).transform.Find("item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        [Fact]
        public void ResultPanelShowsTheRankRewardsAndCloseLeaves()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ToplistRewardList.Clear();
            DB.ParseAndInitCsvData("ToplistReward", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ToplistReward.xml")));
            LoadItems(repo);
            Tests.Scene.PluginStart.FireOnAppInit();
            GameObject go = null;
            NvshenResultPanel panel = null;
            try
            {
                foreach (int rank in new[] { 2, 1 }) // sort 105's row holds rank 1 only: rank 2 shows nothing
                {
                    var msg = new PKB2C_GODDESS_PARTY_RANK();
                    msg.rank = rank;
                    PanelView.Dispatch(PKB2C_GODDESS_PARTY_RANK.GetPBMsgInfo(), msg, OpCodes_S2C.PKB2C_GODDESS_PARTY_RANK);
                    if (go != null)
                        PanelView.Hide(go);
                    int left = 0;
                    panel = new NvshenResultPanel();
                    panel.callback_confirm = () => left++;
                    go = PanelView.Show("nvshenresultpanel.json", panel);
                    var items = panel.FindChild<UnityEngine.UI.List>("ls_equips");
                    Assert.Equal(rank == 1 ? 1 : 0, items.ItemCount);
                    PanelView.Click(go, "close");
                    Assert.Equal(1, left);
                }
                var item = panel.FindChild<UnityEngine.UI.List>("ls_equips").GetItem(0);
                Assert.Equal("2", item.transform.Find("pos/item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.party.model.ClearData();
            }
        }

        // a red-packet drop's join result (drop type 1) opens the red-packet panel: its counter shows the packets grabbed
        // over all the packets (grabbed + left), not over the seconds the grabbing took
        [Fact]
        public void RedPacketPanelCountsGrabbedOverAllPackets()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.party.model;
            model.ClearData();
            GameObject go = null;
            try
            {
                var join = new PKB2C_GODDESS_PARTY_ACT_JOIN { sort_id = 1, drop_equip_type = 1, gen_time = 100, equip_num = 0, hongbao_left = 2, hongbao_cnt = 3, hongbao_use_seconds = 40 };
                foreach (string nick in new[] { "Bob", "Carol", "Dave" })
                    join.hongbao_data.Add(new HongBaoData { nick = nick, gold_num = 10 });
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_GODDESS_PARTY_ACT_JOIN, join)); // HongBaoData's field names only hidden strings hold
                go = PanelView.Show("nvshenhongbaopanel.json", new NvshenHongbaoPanel { joininfo = model._join_info[0] });
                Assert.Equal(3, PanelView.Find(go, "rewardlist").GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.Equal("\u5F53\u524D\u5DF2\u62A23/5\u4E2A\u7EA2\u5305", PanelView.Find(go, "hongbao_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.ClearData();
            }
        }

        // the party page (NvshenPartyLogic on its shipped view) in the number-guess game (sort 4, no digit placed yet)
        // shows "????"; a won gift's join result (sort 1) that comes before any gift fell shows its tip and leaves the
        // page's gift list as it is
        [Fact]
        public void PartyPageShowsAnUnplacedGuessAndTakesAJoinBeforeAnyDrop()
        {
            LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.party.model;
            var notice = PanelView.Notice();
            var scene = PluginMM.scene.model.scene_base;
            PluginMM.scene.model.scene_base = new entity.SceneBase { scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_GODDESS_PARTY };
            GameObject go = null;
            try
            {
                go = PanelView.Show("nvshenpartylogic.json", new NvshenPartyLogic());
                var main = new PKB2C_GODDESS_PARTY_MAIN { begin_time = 0, scene_id = 0, sort_id = 4, total_num = 3, order_by = 1, end_time = 0 };
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_GODDESS_PARTY_MAIN, main); // its field names only hidden strings hold
                Assert.Equal("????", PanelView.Find(go, "txt_round").GetComponent<UnityEngine.UI.Text>().text);

                var join = new PKB2C_GODDESS_PARTY_ACT_JOIN { sort_id = 1, drop_equip_type = 0, gen_time = 100, equip_id = 21010101, equip_num = 1 };
                PanelView.Dispatch(PKB2C_GODDESS_PARTY_ACT_JOIN.GetPBMsgInfo(), join, OpCodes_S2C.PKB2C_GODDESS_PARTY_ACT_JOIN);
                Assert.Equal(Lang.GetString("nvshen_giftarrive", "potion", 1), PanelView.Tip());
                Assert.Equal(0, PanelView.Find(go, "gift_list").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                PanelView.Hide(go);
                PanelView.NoticeBack(notice);
                model.ClearData();
                model._main_data = null;
                PluginMM.scene.model.scene_base = scene;
            }
        }

        // the party page in the dice game (sort 3) shows its tips in the game's own block (div_2) as the other games do:
        // the block was looked up under the dice panel's path, which names no block, and the page's update threw
        [Fact]
        public void PartyPageShowsTheDiceGameTipsInItsBlock()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var scene = PluginMM.scene.model.scene_base;
            PluginMM.scene.model.scene_base = new entity.SceneBase { scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_GODDESS_PARTY };
            GameObject go = null;
            try
            {
                go = PanelView.Show("nvshenpartylogic.json", new NvshenPartyLogic());
                var main = new PKB2C_GODDESS_PARTY_MAIN { begin_time = 0, scene_id = 0, sort_id = 3, total_num = 3, order_by = 2, end_time = 0 };
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_GODDESS_PARTY_MAIN, main); // its field names only hidden strings hold
                var tips = PanelView.Find(PanelView.Find(go, "div_2"), "txt_tips").GetComponent<UnityEngine.UI.Text>().text;
                Assert.Equal(Lang.GetString("nvshen_game_open_tips", 2, 3, Lang.GetString("nvshen_reward_giftname_3")), tips);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.party.model.ClearData();
                PluginMM.party.model._main_data = null;
                PluginMM.scene.model.scene_base = scene;
            }
        }
    }
}
