extern alias server;
using System.Collections.Generic;
using PackChristmas;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Christmas sign-in: the server's sign info reaches ChristmasModel through the opcode map, as the game joins it,
    // and the top menu's red dot shows while a signed day's award is not fetched.
    [Collection("UnityPlayerLoop")]
    public class ChristmasTests
    {
        static string RED_DOT { get { return MainUIUtils.GetMenu2FlagId(TopMenuType2.shengdansign); } }

        static void Dispatch(int signed_days_num, params string[] award_dates)
        {
            var msg = new M2C_CHRISTMAS_SIGN_INFO();
            msg.signed_days_num = signed_days_num;
            msg.detail = new List<DaySignInfo>();
            for (int i = 0; i < award_dates.Length; i++)
            {
                var day = new DaySignInfo();
                day.day_num = i + 1;
                day.award_date = award_dates[i];
                day.equips = new List<DayAwardInfo>();
                msg.detail.Add(day);
            }
            PanelView.Dispatch(M2C_CHRISTMAS_SIGN_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CHRISTMAS_SIGN_INFO);
        }

        [Fact]
        public void ServerSignInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Dispatch(2, "2026-12-10", "", "", "", "", "");
            var model = PluginMM.christmas.model;
            Assert.Equal(2, model.sign_num);
            Assert.Equal(6, model.sign_rewardlist.Count);
            Assert.Equal("2026-12-10", model.sign_rewardlist[0].award_date);
            Assert.True(mygui2.UILogic.HasFlag(RED_DOT)); // day 2 is signed, its award not fetched
        }

        // ChrismasSignPanel asks for the sign info as it shows and redraws on it (its handler was never subscribed):
        // day 1 signed and not fetched offers its award; fetched, the button waits for day 2
        [Fact]
        public void SignPanelRedrawsOnTheSignInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var act = new M2C_CHRISTMAS_SIGN_ACT();
            act.act_begin_time = TimeUtils.GetServerTimeSec() - 3600;
            act.act_end_time = act.act_begin_time + 86400;
            act.style_id = 1;
            act.style_title = "chrismassignpanel";
            act.open_day = 6;
            int opcode = (int)OpCodes_S2C.M2C_CHRISTMAS_SIGN_ACT;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CHRISTMAS_SIGN_ACT.GetPBMsgInfo(), act, opcode)));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("chrismassignpanel.json", new ChrismasSignPanel("chrismassignpanel"));
                var text = PanelView.Find(PanelView.Find(go, "GetBtn"), "Text").GetComponent<UnityEngine.UI.Text>();
                Dispatch(1, "", "", "", "", "", "");
                Assert.Equal("JH_CHRISTMAS_BTN_GET", text.text);
                Dispatch(1, "2026-12-10", "", "", "", "", "");
                Assert.StartsWith("JH_CHRISTMAS_BTN_WAIT", text.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        [Fact]
        public void RedDotGoesWhenEverySignedDayIsFetched()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Dispatch(2, "2026-12-10", "2026-12-11", "", "", "", "");
            Assert.False(mygui2.UILogic.HasFlag(RED_DOT));
            Dispatch(1, "", "", "", "", "", ""); // day 1 signed again and its award not fetched
            Assert.True(mygui2.UILogic.HasFlag(RED_DOT));
        }

        // the operations-activity panel's snowman/wine/candy page (ChristmasSnowLogic, no view: OpeActivityPanel hangs
        // its pages under a node and loads their views by names only hidden strings hold) on the children its code
        // looks up; the candy page (opetype 5) is the wine model's: its info answer draws the score and its make answer
        // shows the rewards (both handlers were never subscribed)
        class SnowPage : ChristmasSnowLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void CandyPageDrawsTheWineInfoAndShowsTheMakeRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory)); // the candy 21011559
            PanelView.Ready(); // as BaseApp's start: bundles and the lists' item cache
            var root = PanelView.Node(null, "candy_page");
            var content = PanelView.Node(root, "Panel/Content");
            foreach (string text in new[] { "timeout/str", "tipbox/tiptext", "scorinfo/str", "awardbox/award", "awardbox/prize",
                "title", "step", "prizestr", "itemiconinfo/count" })
                PanelView.Node(content, text).AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(content, "ice").AddComponent<UnityEngine.UI.RawImage>();
            PanelView.Node(content, "itemiconinfo/itemicon").AddComponent<UnityEngine.UI.RawImage>();
            PanelView.Node(content, "scorinfo/prog").AddComponent<UnityEngine.UI.ClipSlider>();
            PanelView.Node(content, "awardrandlist").AddComponent<UnityEngine.UI.List>();
            PanelView.Node(content, "awardboxlist").AddComponent<UnityEngine.UI.List>();
            PluginMM.opewine.model.snow_step = 0; // no info yet
            var page = new SnowPage();
            page.opetype = ChristmasSnowLogic.TANGGUO;
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                var info = new PackWine.B2C_MAKE_WINE_INFO();
                info.step_id = 2;
                info.score_has = 150;
                info.score_upgrade = 300;
                PanelView.Dispatch(PackWine.B2C_MAKE_WINE_INFO.GetPBMsgInfo(), info, OpCodes_S2C.B2C_MAKE_WINE_INFO);
                Assert.Equal("150/300", PanelView.Find(content, "scorinfo").transform.Find("str").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(content, "tipbox").activeSelf);
                var made = new PackWine.B2C_MAKE_WINE_MAKE();
                var award = new DayAwardInfo();
                award.equip_id = 21010101;
                award.equip_num = 3;
                made.equips = new List<DayAwardInfo> { award };
                PanelView.Dispatch(PackWine.B2C_MAKE_WINE_MAKE.GetPBMsgInfo(), made, OpCodes_S2C.B2C_MAKE_WINE_MAKE);
                Assert.True(PanelView.Find(content, "tipbox").activeSelf); // the make's tip, beside the reward panel
            }
            finally
            {
                mygui2.UIManager.HidePanel("CommonRewardPanel");
                UnityEngine.Object.DestroyImmediate(root);
            }
        }

        // ChristmasGIftPanel (opened by a tap on the scene's gift tree, whose art is not shipped; its view
        // christmasgiftpanel.json) asks for the boxes as it shows and draws them on the answer (OnGiftUpdate was never
        // subscribed): a box sent keeps its data on its m_giftN
        [Fact]
        public void GiftPanelDrawsTheBoxesOnTheAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("christmasgiftpanel.json", new ChristmasGIftPanel());
                var gift = new GiftExchangeBox();
                gift.box_id = 3;
                gift.open_date = "2026-12-10";
                gift.award_date = "";
                var msg = new M2C_CHRISTMAS_GIFT_EXCHANGE_INFO();
                msg.gift_in_end_time = 0;
                msg.gift_out_begin_time = 0;
                msg.detail = new List<GiftExchangeBox> { gift };
                PanelView.Dispatch(M2C_CHRISTMAS_GIFT_EXCHANGE_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CHRISTMAS_GIFT_EXCHANGE_INFO);
                Assert.Equal(3, ((GiftExchangeBox)mygui_ext.GetData(PanelView.Find(go, "m_gift1"))).box_id);
            }
            finally
            {
                PluginMM.christmas.model.giftlist = null;
                PanelView.Hide(go);
            }
        }

        // a gift taken from the tree (M2C_CHRISTMAS_GIFT_EXCHANGE_OUT) shows its reward with the giver's words, name and
        // count filled in the tip (its text has three places; with two the tip kept its raw {0} {1} {2})
        [Fact]
        public void TakenGiftTipNamesTheGiver()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var shown = new List<mygui2.MyPanel2>();
            global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                var msg = new M2C_CHRISTMAS_GIFT_EXCHANGE_OUT();
                msg.equip_id = 21010101;
                msg.equip_num = 3;
                msg.nick = "Bob";
                msg.content = "merry";
                PanelView.Dispatch(M2C_CHRISTMAS_GIFT_EXCHANGE_OUT.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CHRISTMAS_GIFT_EXCHANGE_OUT);
                var panel = (CommonRewardPanel)shown.Find(p => p is CommonRewardPanel);
                Assert.Contains("【merry】", panel.tip);
                Assert.Contains("【Bob】", panel.tip);
                Assert.Contains("【3】", panel.tip);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                mygui2.UIManager.HidePanel("CommonRewardPanel");
            }
        }

        // ChrismasSnowRewardPanel (the snowman page's `btn_reward`: ChristmasControl.showSnowRewardPanel) shows the snowman
        // rewards on three pages: the single (random), session (fixed) and rank rewards, by their type (which the prefab
        // gave; no page drew a list) set as the panel inits, and redraws when the answer to its request arrives
        [Fact]
        public void SnowRewardPanelShowsEachRewardKindOnItsPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new B2C_CHRISTMAS_SNOWMAN_AWARD_INFO();
                msg.award_random = new List<SnowmanAwardInfo>();
                for (int i = 1; i <= 2; i++)
                    msg.award_random.Add(new SnowmanAwardInfo { step_id = i, equips = new List<DayAwardInfo>() });
                msg.award_fixed = new List<SnowmanAwardInfo> { new SnowmanAwardInfo { step_id = 1, equips = new List<DayAwardInfo>() } };
                msg.award_rank = new List<SnowmanRankAwardInfo>();
                for (int i = 1; i <= 3; i++)
                    msg.award_rank.Add(new SnowmanRankAwardInfo { rank_begin = i, rank_end = 0, equips = new List<DayAwardInfo>() });
                var panel = new ChrismasSnowRewardPanel();
                panel.opetype = ChristmasSnowLogic.SNOW; // as the snowman page hands its kind
                go = PanelView.Show("chrismassnowrewardpanel.json", panel); // asks for the rewards
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHRISTMAS_SNOWMAN_AWARD_INFO, msg)); // as decoded (its field names are hidden)
                Assert.Equal(2, PanelView.Find(PanelView.Find(go, "onereward"), "scrollview").GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.Equal(1, PanelView.Find(PanelView.Find(go, "sessionReward"), "scrollview").GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.Equal(3, PanelView.Find(PanelView.Find(go, "rankReward"), "scrollview").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.christmas.model.snow_rewardinfo = null;
                PluginApp.network = network;
            }
        }
    }
}
