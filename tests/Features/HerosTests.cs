extern alias server;
using System.Collections.Generic;
using PBBase;
using PackHeroic;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Heros (hero mansion): the server's heroic ranks reach HerosModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class HerosTests
    {
        static HeroicRank Rank(int rank, string nick, int max_gate)
        {
            var r = new HeroicRank();
            r.rank = rank;
            r.cid = 100 + rank;
            r.nick = nick;
            r.prof = 1;
            r.gang_title = "";
            r.cur_gates = new List<HeroicInfo>();
            r.max_gate = max_gate;
            r.compare_pre = 0;
            return r;
        }

        // Ranks are kept by their place: a later page of the list replaces the rows of the places it names.
        [Fact]
        public void RanksReachModelByPlace()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.heros.model;
            int updates = 0;
            System.Action on_update = () => updates++;
            var before = model.EventTopListUpdate;
            model.EventTopListUpdate += on_update;
            try
            {
                int opcode = (int)OpCodes_S2C.B2C_HEROIC_GET_RANK;
                var msg = new B2C_HEROIC_GET_RANK();
                msg.ranks = new List<HeroicRank> { Rank(1, "Alice", 12), Rank(2, "Bob", 9) };
                msg.max_gate = 7;
                msg.self_rank = 15;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_HEROIC_GET_RANK.GetPBMsgInfo(), msg, opcode)));

                var again = new B2C_HEROIC_GET_RANK();
                again.ranks = new List<HeroicRank> { Rank(2, "Eve", 10) };
                again.max_gate = 8;
                again.self_rank = 14;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_HEROIC_GET_RANK.GetPBMsgInfo(), again, opcode)));

                Assert.Equal(2, updates);
                Assert.Equal(8, model.MaxLevel);
                Assert.Equal(14, model.SelfRank);
                Assert.Equal("Alice", model.RanksInfo[1].nick);
                Assert.Equal("Eve", model.RanksInfo[2].nick);
                Assert.Equal(10, model.RanksInfo[2].max_gate);
            }
            finally
            {
                model.EventTopListUpdate = before;
            }
        }

        // the hero info (B2C_HEROIC_INFO, handed on as the codec cannot carry it: its gates' field names are hidden) redraws
        // the main panel from its view: the card's remaining time and each open gate's level on its map spot
        [Fact]
        public void HeroInfoShowsCardTimeAndGateLevel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadHeroic(); // gate 2006 (type 2, level 6)
            var model = PluginMM.heros.model;
            var before = model.EventHeroInfoUpdate;
            var go = PanelView.Show("herosmainpanel.json", new HerosMainPanel());
            try
            {
                var msg = new PackHeroic.B2C_HEROIC_INFO();
                msg.cur_gates = new List<HeroicInfo> { new HeroicInfo { gate_type = 2, cur_gateid = 2006 } };
                msg.gateids = new List<int>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_HEROIC_INFO, msg));
                Assert.NotEqual("", PanelView.Find(PanelView.Find(go, "card"), "time").GetComponent<UnityEngine.UI.Text>().text);
                Assert.NotEqual("", PanelView.Find(PanelView.Find(go, "bottom_Crime"), "txt_level").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                model.HeorsInfo = null;
                model.EventHeroInfoUpdate = before;
                PanelView.Hide(go);
            }
        }

        static void LoadHeroic()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("Heroic", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "Heroic.xml")));
        }

        internal static void ListCache()
        {
            PanelView.Ready(); // as BaseApp's start: bundles and the lists' item cache
        }

        // a heroic gate won (HerosControl's fight result) shows HerosPassOKPanel (its view herospassokpanel.json): it
        // lists the gate's rewards the best quality first
        [Fact]
        public void PassPanelListsTheBestRewardFirst()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadHeroic(); // gate 1003 (type 1, level 3)
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory)); // the potion (quality 1), the huanjing (3)
            UnityEngine.GameObject root = null;
            var reward = new List<entity.EquipItem> { new entity.EquipItem { equip_id = 21010101, stack_num = 5 }, new entity.EquipItem { equip_id = 21010014, stack_num = 1 } };
            try
            {
                var panel = new HerosPassOKPanel();
                panel.passed_reward_equips = reward;
                typeof(HerosPassOKPanel).GetField("gate_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, 1003);
                root = PanelView.Show("herospassokpanel.json", panel, true);
                Assert.Equal(21010014, reward[0].equip_id);
                Assert.Equal(2, PanelView.Find(root, "nd_reward_equips").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                PanelView.Hide(root);
            }
        }
    }
}
