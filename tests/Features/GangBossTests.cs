extern alias server;
using System;
using System.Collections.Generic;
using PackGangBoss;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang boss: the server's boss state reaches GangBossModel through the handler it registers in OnAppInit, as the
    // game joins it (the gang panel asks for it as it shows: C2B_GANG_BOSS_MAIN; its boss page redraws on the answer).
    [Collection("UnityPlayerLoop")]
    public class GangBossTests
    {
        [Fact]
        public void BossMainAnswerReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangboss.model;
            var old_main = model._boss_main;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnRecvGangBossMain += on_update;
            try
            {
                var top = new GangBossToplist();
                top.nick = "Bob";
                top.harm = 250000;
                var msg = new B2C_GANG_BOSS_MAIN();
                msg.boss_id = 30001;
                msg.level = 5;
                msg.hp_percent = 42.5f;
                msg.finish_time = 2000000000;
                msg.next_open_time = 2000086400;
                msg.data = new List<GangBossToplist> { top };
                int opcode = (int)OpCodes_S2C.B2C_GANG_BOSS_MAIN;
                object decoded = Wire.EncodeDecode(B2C_GANG_BOSS_MAIN.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(30001u, model._boss_main.boss_id);
                Assert.Equal(5u, model._boss_main.level);
                Assert.Equal(42.5f, model._boss_main.hp_percent);
                Assert.Equal(2000000000, model._boss_main.finish_time);
                Assert.Equal("Bob", model._boss_main.data[0].nick);
                Assert.Equal(250000, model._boss_main.data[0].harm);
            }
            finally
            {
                model.OnRecvGangBossMain -= on_update;
                model._boss_main = old_main;
            }
        }

        // the boss page of the gang panel (GangBossLogic) and the toplist panel (subm) show each top harm in 万 (ten
        // thousand): 250000 is 25万
        [Fact]
        public void TopHarmsShowInTenThousands()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            if (!DB.MonsterBaseMap.HasKey(30001))
                DB.ParseAndInitCsvData("MonsterBase", System.IO.File.ReadAllText(System.IO.Path.Combine(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory), "003_Assets", "data", "producedata2", "MonsterBase.xml")));
            var model = PluginMM.gangboss.model;
            var old_main = model._boss_main;
            var old_top = model._top_list;
            string page = GangPanel.SelectPageid;
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>(); // the panel's shop page (shop 1)
            UnityEngine.GameObject go = null, top_go = null;
            try
            {
                var top = new GangBossToplist();
                top.nick = "Bob";
                top.harm = 250000;
                GangPanel.SelectPageid = GangPanel.BOSS;
                go = PanelView.Show("gangpanel.json", new GangPanel());
                var msg = new B2C_GANG_BOSS_MAIN();
                msg.boss_id = 30001;
                msg.level = 5;
                msg.hp_percent = 42.5f;
                msg.finish_time = 2000000000;
                msg.next_open_time = 2000086400;
                msg.data = new List<GangBossToplist> { top };
                PanelView.Dispatch(B2C_GANG_BOSS_MAIN.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_GANG_BOSS_MAIN);
                var list = PanelView.Find(PanelView.Find(go, "m_boss"), "list").transform;
                Assert.Equal("25万", list.GetChild(list.childCount - 1).Find("value").GetComponent<UnityEngine.UI.Text>().text);

                top_go = PanelView.Show("gangbosstoplistpanel.json", new GangBossToplistPanel());
                var top_msg = new B2C_GANG_BOSS_TOPLIST();
                top_msg.data = new List<GangBossToplist> { top };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GANG_BOSS_TOPLIST, top_msg));
                list = PanelView.Find(top_go, "list").transform;
                Assert.Equal("25万", list.GetChild(list.childCount - 1).Find("txt2").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(top_go);
                PanelView.Hide(go);
                GangPanel.SelectPageid = page;
                model._boss_main = old_main;
                model._top_list = old_top;
                PluginApp.network = network;
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }

        // The gang boss scene (sort 61) shows its countdown panel as it is entered; before the first harm message (its
        // fields only hidden strings name) there is no end time: the waiting text and no harm.
        [Fact]
        public void CountdownPanelWaitsForTheFirstHarm()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Assert.Null(PluginMM.gangbossscene.model._harm_info);
            var go = PanelView.Show("gangbosscounttimepanel.json", new GangBossCountTimePanel());
            try
            {
                Assert.Equal(Lang.GetString("392"), PanelView.Find(go, "BB_2").transform.Find("L_HP").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(Lang.GetString("388", 0), PanelView.Find(go, "BB_5").transform.Find("L_HP").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the boss page's `award` opens GangBossRewardPanel: the gang boss's rank rewards (ToplistReward sort 56) in item
        // boxes, whose level text and high-level and corner marks are looked up by name on each reward
        [Fact]
        public void RewardPanelDrawsTheRankRewardBoxes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.ToplistRewardList.Clear();
            DB.ParseAndInitCsvData("ToplistReward", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ToplistReward.xml")));
            var errors = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (type == UnityEngine.LogType.Error) errors.Add(text); };
            UnityEngine.Application.logMessageReceived += on_log;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("gangbossrewardpanel.json", new GangBossRewardPanel());
                Assert.DoesNotContain(errors, e => e.StartsWith("FindChild failed"));
                Assert.Equal("2", PanelView.Find(PanelView.Find(go, "cost_item 0"), "item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
            }
        }

        // the boss page's `award` (GangBossRewardPanel) and `subm` (GangBossToplistPanel) panels take no click of their
        // own and their views lacked MyPanel2's default btn_close, so a player who opened one could not leave it
        [Fact]
        public void RewardPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new GangBossRewardPanel();
            var go = PanelView.Show("gangbossrewardpanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        [Fact]
        public void ToplistPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the panel asks for the toplist at init
            var panel = new GangBossToplistPanel();
            var go = PanelView.Show("gangbosstoplistpanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // In the gang boss scene (sort 61) the main UI's leave button and the back key ask whether to leave (its own
        // OnClickLeave): the scene's buttons hold the leave button, as the xunlong scenes' do
        [Fact]
        public void SceneBackKeyAsksToLeave()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                Assert.True(PluginMM.gangbossscene.OnPressBack());
                Assert.Contains(shown, p => p is CommonMessagePanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
            }
        }
    }
}
