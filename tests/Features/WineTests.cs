extern alias server;
using System.Collections.Generic;
using PackWine;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Wine making: the server's wine info (step, score, the step's rewards) reaches WineModel through the opcode map,
    // as the game joins it, and its page hears of it.
    [Collection("UnityPlayerLoop")]
    public class WineTests
    {
        [Fact]
        public void ServerWineInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new B2C_MAKE_WINE_INFO();
            msg.step_id = 2;
            msg.score_has = 150;
            msg.score_upgrade = 300;
            var award = new PackChristmas.DayAwardInfo();
            award.equip_id = 21010101;
            award.equip_num = 3;
            msg.award_random = new List<PackChristmas.DayAwardInfo> { award };
            msg.award_fixed = new List<PackChristmas.DayAwardInfo>();
            int opcode = (int)OpCodes_S2C.B2C_MAKE_WINE_INFO;
            object decoded = Wire.EncodeDecode(B2C_MAKE_WINE_INFO.GetPBMsgInfo(), msg, opcode);
            int updated = 0;
            global::Action on_update = () => updated++;
            var model = PluginMM.opewine.model;
            model.OnWineUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                model.OnWineUpdate -= on_update;
            }
            Assert.Equal(1, updated);
            Assert.Equal(2, model.snow_step);
            Assert.Equal(150, model.snow_cur_score);
            Assert.Equal(300, model.snow_need_score);
            Assert.Equal(21010101, model.snow_rand_reward[0].equip_id);
            Assert.Empty(model.snow_award_fixed);
        }

        class SnowPage : ChristmasSnowLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        // The operations panel's wine / snowman page (ChristmasSnowLogic; built in code: its menus only hidden strings
        // name, so no view ships) redraws on the wine info and shows the rewards of a wine made (its handlers were never
        // subscribed); the candy kind (5) as OpeActivityPanel's page type 50 makes it.
        [Fact]
        public void SnowPageRedrawsOnWineInfoAndShowsWhatWasMade()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo); // the candy 21011559
            LineupView.Ready();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var root = LineupView.Node(null, "snow_page");
            var content = LineupView.Node(root, "Panel/Content");
            var score = LineupView.Node(content, "scorinfo/str").AddComponent<UnityEngine.UI.Text>();
            foreach (string n in new[] { "timeout/str", "tipbox/tiptext", "awardbox/award", "awardbox/prize", "title", "step", "prizestr", "itemiconinfo/count" })
                LineupView.Node(content, n).AddComponent<UnityEngine.UI.Text>();
            foreach (string n in new[] { "ice", "itemiconinfo/itemicon" })
                LineupView.Node(content, n).AddComponent<UnityEngine.UI.RawImage>();
            LineupView.Node(content, "scorinfo/prog").AddComponent<UnityEngine.UI.ClipSlider>();
            foreach (string n in new[] { "awardrandlist", "awardboxlist" })
            {
                LineupView.Node(content, n + "/item").SetActive(false); // the list's item prototype
                LineupView.Node(content, n).AddComponent<UnityEngine.UI.List>();
            }
            var shown = new List<mygui2.MyPanel2>();
            global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                var page = new SnowPage();
                page.opetype = ChristmasSnowLogic.TANGGUO;
                page.BindTo(root);
                root.SetActive(true);
                var msg = new B2C_MAKE_WINE_INFO();
                msg.step_id = 1;
                msg.score_has = 30;
                msg.score_upgrade = 100;
                msg.award_random = new List<PackChristmas.DayAwardInfo>();
                msg.award_fixed = new List<PackChristmas.DayAwardInfo>();
                int opcode = (int)OpCodes_S2C.B2C_MAKE_WINE_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_MAKE_WINE_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal("30/100", score.text);

                var award = new PackChristmas.DayAwardInfo();
                award.equip_id = 21010101;
                award.equip_num = 2;
                var made = new B2C_MAKE_WINE_MAKE();
                made.equips = new List<PackChristmas.DayAwardInfo> { award };
                opcode = (int)OpCodes_S2C.B2C_MAKE_WINE_MAKE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_MAKE_WINE_MAKE.GetPBMsgInfo(), made, opcode)));
                Assert.Contains(shown, x => x is CommonRewardPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                UnityEngine.Object.DestroyImmediate(root);
            }
        }
    }
}
