using System;
using System.Collections.Generic;
using PackLuckyCat;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Lucky cat (scratch card, piggy bank): the server's lucky-cat info and scratch results reach LuckycatModel
    // through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class LuckyCatTests
    {
        static LuckyCat Cat(int unused_gold, params int[] piggy_golds)
        {
            var cat = new LuckyCat();
            cat.start_time = (uint)TimeUtils.GetServerTimeSec();
            cat.unuse_cgold = unused_gold;
            cat.price = 100;
            cat.total_cgold = 500;
            cat.piggys = new List<piggy>();
            for (int i = 0; i < piggy_golds.Length; i++)
            {
                var p = new piggy();
                p.day = i + 1;
                p.gold_num = piggy_golds[i];
                p.is_reward = false;
                cat.piggys.Add(p);
            }
            return cat;
        }

        [Fact]
        public void InfoAndScratchResultsReachTheModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.luckycat.model;
            int updates = 0;
            var lucks = new List<int[]>();
            Action on_update = () => updates++;
            Action<int, int> on_luck = (gold, day) => lucks.Add(new[] { gold, day });
            model.OnUpdate += on_update;
            model.OnGetLuck += on_luck;
            try
            {
                var info = new M2C_LUCKY_CAT_GET_INFO();
                info.lucky_cat = Cat(300, 0, 0, 0);
                PanelView.Dispatch(M2C_LUCKY_CAT_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_LUCKY_CAT_GET_INFO);
                Assert.Equal(1, updates);
                Assert.Equal(300, model.luckInfo.unuse_cgold);
                Assert.Equal(3, model.luckInfo.piggys.Count);

                var scratch = new M2C_LUCKY_CAT_SCRATCH();
                scratch.num = 1;
                scratch.lucky_cat = Cat(200, 88, 0, 0);
                scratch.gold_num = 88;
                scratch.day = 1;
                PanelView.Dispatch(M2C_LUCKY_CAT_SCRATCH.GetPBMsgInfo(), scratch, OpCodes_S2C.M2C_LUCKY_CAT_SCRATCH);
                Assert.Equal(new[] { 88, 1 }, Assert.Single(lucks));
                Assert.Equal(200, model.luckInfo.unuse_cgold);
                Assert.Equal(88, model.luckInfo.piggys[0].gold_num);

                // a result without the cat's state keeps the state the model holds
                var bare = new M2C_LUCKY_CAT_SCRATCH();
                bare.num = 1;
                bare.gold_num = 12;
                bare.day = 2;
                PanelView.Dispatch(M2C_LUCKY_CAT_SCRATCH.GetPBMsgInfo(), bare, OpCodes_S2C.M2C_LUCKY_CAT_SCRATCH);
                Assert.Equal(2, lucks.Count);
                Assert.Equal(200, model.luckInfo.unuse_cgold);
            }
            finally
            {
                model.OnUpdate -= on_update;
                model.OnGetLuck -= on_luck;
                model.OnRestart();
            }
        }

        // the operations-activity panel's lucky cat page (LuckycatLogic, no view: OpeActivityPanel hangs its pages
        // under a node and loads their views by names only hidden strings hold) on the children its code looks up: a
        // scratch result starts the piggy's money play and a fetched purse redraws the page (its handlers were never
        // subscribed): on the cat's last day the scratch buttons hide
        class CatPage : LuckycatLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
            public bool Playing { get { return IsTaskRuning("_playeffect"); } }
        }

        [Fact]
        public void PagePlaysAScratchAndRedrawsOnAFetchedPurse()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            PluginMM.luckycat.model.OnRestart();
            var root = PanelView.Node(null, "luckycat_page");
            PanelView.Node(PanelView.Node(root, "roompanel"), "roomimg").AddComponent<UnityEngine.UI.RawImage>();
            var scratch_btn = PanelView.Node(root, "getluckbtn");
            PanelView.Node(root, "getluckTenbtn");
            PanelView.Node(PanelView.Node(PanelView.Node(root, "piggy1"), "moneyeffect"), "Text").AddComponent<UnityEngine.UI.ArtText>();
            var page = new CatPage();
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                var scratch = new M2C_LUCKY_CAT_SCRATCH();
                scratch.num = 1;
                scratch.gold_num = 88;
                scratch.day = 1;
                PanelView.Dispatch(M2C_LUCKY_CAT_SCRATCH.GetPBMsgInfo(), scratch, OpCodes_S2C.M2C_LUCKY_CAT_SCRATCH);
                Assert.True(page.Playing);

                var reward = new M2C_LUCKY_CAT_REWARD();
                reward.day = 1;
                reward.gold_num = 88;
                reward.lucky_cat = Cat(0); // no piggies left: the cat's last day is today
                PanelView.Dispatch(M2C_LUCKY_CAT_REWARD.GetPBMsgInfo(), reward, OpCodes_S2C.M2C_LUCKY_CAT_REWARD);
                Assert.False(scratch_btn.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.luckycat.model.OnRestart();
            }
        }
    }
}
