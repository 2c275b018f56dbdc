extern alias server;
using System.Collections.Generic;
using PackRotaryJiFen;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Rotary score (roulette): the server's roulette info reaches RotaryScoreModel through the opcode map, as the game
    // joins it; a spin's answer replaces its roulette's detail (or adds a roulette not yet listed) and the day's score.
    [Collection("UnityPlayerLoop")]
    public class RotaryScoreTests
    {
        static RotaryJiFenDetail Detail(int sort_id, int level)
        {
            var d = new RotaryJiFenDetail();
            d.sort_id = sort_id;
            d.rotary_level = level;
            d.odds_value = 10;
            d.cond_value = 100;
            return d;
        }

        [Fact]
        public void ServerRouletteInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_ROTARY_JIFEN_INFO();
            msg.detail = new List<RotaryJiFenDetail> { Detail(1, 1), Detail(2, 3) };
            msg.jifen_today = 40;
            msg.uptime = 7;
            int updated = 0;
            global::Action on_update = () => updated++;
            PluginMM.rotary_score.model.RotaryScoreInfoUpEvent += on_update;
            try
            {
                PanelView.Dispatch(M2C_ROTARY_JIFEN_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_ROTARY_JIFEN_INFO);
            }
            finally
            {
                PluginMM.rotary_score.model.RotaryScoreInfoUpEvent -= on_update;
            }
            var data = PluginMM.rotary_score.model.rotary_score_data;
            Assert.Equal(1, updated);
            Assert.Equal(7, data.uptime);
            Assert.Equal(40, data.jifen_today);
            Assert.Equal(3, data.detail_dic[2].rotary_level);
        }

        [Fact]
        public void SpinAnswerReplacesItsRouletteOrAddsANewOne()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_ROTARY_JIFEN_INFO();
            msg.detail = new List<RotaryJiFenDetail> { Detail(1, 1) };
            msg.jifen_today = 40;
            PanelView.Dispatch(M2C_ROTARY_JIFEN_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_ROTARY_JIFEN_INFO);

            var spun = new List<int>();
            global::Action<int> on_spin = sort_id => spun.Add(sort_id);
            var model = PluginMM.rotary_score.model;
            model.RotaryScoreActionEvent += on_spin;
            try
            {
                foreach (var d in new[] { Detail(1, 2), Detail(4, 1) })
                {
                    var act = new M2C_ROTARY_JIFEN_ACTION();
                    act.sort_id = d.sort_id;
                    act.detail = d;
                    act.jifen_today = 40 + d.sort_id;
                    PanelView.Dispatch(M2C_ROTARY_JIFEN_ACTION.GetPBMsgInfo(), act, OpCodes_S2C.M2C_ROTARY_JIFEN_ACTION);
                }
            }
            finally
            {
                model.RotaryScoreActionEvent -= on_spin;
            }
            Assert.Equal(new[] { 1, 4 }, spun.ToArray());
            var data = model.rotary_score_data;
            Assert.Equal(2, data.detail_list.Count);
            Assert.Equal(2, data.detail_list[0].rotary_level);
            Assert.Equal(1, data.detail_dic[4].rotary_level);
            Assert.Equal(44, data.jifen_today);
        }

        // the operations-activity panel's rotary score page (RotaryScoreLogic, no view: OpeActivityPanel hangs its
        // pages under a node and loads their views by names only hidden strings hold) on the children its code looks
        // up: the server's info draws the day's score, and a spin's answer for a roulette the page does not list
        // redraws it (its handlers were never subscribed)
        class ScorePage : RotaryScoreLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void PageDrawsTheServersScoreAndRedrawsOnASpin()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory)); // the spin's prop 21011128
            PanelView.Ready(); // as BaseApp's start: bundles and the lists' item cache
            var model = PluginMM.rotary_score.model;
            model.OnRestart();
            var root = PanelView.Node(null, "rotary_page");
            var top = PanelView.Node(root, "img_CarRotaryScorePanel");
            PanelView.Node(top, "img_TimeOut").AddComponent<UnityEngine.UI.Text>();
            var score = PanelView.Node(top, "text_JiFen");
            var num = PanelView.Node(score, "text_Num").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(score, "text_Name").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(PanelView.Node(root, "idList_Prizes"), "prize_item").SetActive(false); // the list's item prototype
            root.transform.Find("idList_Prizes").gameObject.AddComponent<UnityEngine.UI.List>();
            var consume = PanelView.Node(root, "img_CarRotaryScorePanel_item");
            PanelView.Node(consume, "GUIT_UI_DaoJu001").AddComponent<UnityEngine.UI.RawImage>();
            PanelView.Node(consume, "text_num").AddComponent<UnityEngine.UI.Text>();
            var page = new ScorePage();
            page.cur_opeinfo = new OpeActivityMenu();
            page.cur_opeinfo.etime = TimeUtils.GetServerTimeSec() + 10 * 86400;
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                Assert.False(top.activeSelf); // no info yet
                var info = new M2C_ROTARY_JIFEN_INFO();
                info.detail = new List<RotaryJiFenDetail>();
                info.jifen_today = 40;
                info.uptime = 7;
                PanelView.Dispatch(M2C_ROTARY_JIFEN_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_ROTARY_JIFEN_INFO);
                Assert.True(top.activeSelf);
                Assert.Equal("40", num.text);

                model.OnRestart(); // the info is gone (a restart): the redraw on a spin's answer hides the page's parts
                var spin = new M2C_ROTARY_JIFEN_ACTION();
                spin.sort_id = 1;
                spin.detail = Detail(1, 1);
                spin.jifen_today = 41;
                PanelView.Dispatch(M2C_ROTARY_JIFEN_ACTION.GetPBMsgInfo(), spin, OpCodes_S2C.M2C_ROTARY_JIFEN_ACTION);
                Assert.False(top.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.OnRestart();
            }
        }

        // the operations-activity panel's score return page (RotaryScoreReturnLogic, no view, as the score page) on the
        // children its code looks up: the server's return info draws the score to return and the return's steps (its
        // handler was never subscribed)
        class ReturnPage : RotaryScoreReturnLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void ReturnPageDrawsTheServersReturnInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            PanelView.Ready(); // as BaseApp's start: bundles and the lists' item cache
            var model = PluginMM.rotary_score.model;
            model.OnRestart();
            var root = PanelView.Node(null, "return_page");
            var top = PanelView.Node(root, "FrameA_mask");
            PanelView.Node(top, "top_time").AddComponent<UnityEngine.UI.Text>();
            var score = PanelView.Node(top, "top_score");
            var num = PanelView.Node(score, "score_num").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(score, "FrameA_name").AddComponent<UnityEngine.UI.Text>();
            var process = PanelView.Node(root, "FrameC_mask");
            var steps = PanelView.Node(process, "FrameA_list");
            var step = PanelView.Node(steps, "step_item"); // the list's item prototype
            step.AddComponent<UnityEngine.EventSystems.UIState>();
            step.AddComponent<UnityEngine.UI.Image>();
            PanelView.Node(step, "item_number1").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(step, "item_number2").AddComponent<UnityEngine.UI.Text>();
            step.SetActive(false);
            var list = steps.AddComponent<UnityEngine.UI.List>();
            list.item_proto_id = "step_item";
            PanelView.Node(PanelView.Node(process, "FrameC_top"), "Slider").AddComponent<UnityEngine.UI.ClipSlider>();
            PanelView.Node(root, "FrameB_yestoday").AddComponent<UnityEngine.UI.Text>();
            var page = new ReturnPage();
            page.cur_opeinfo = new OpeActivityMenu();
            page.cur_opeinfo.etime = TimeUtils.GetServerTimeSec() + 10 * 86400;
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                Assert.False(top.activeSelf); // no info yet
                var info = new M2C_ROTARY_JIFEN_RETURN();
                info.jifen_return = 120;
                info.jifen_return_conf = new System.Collections.Hashtable { { 100, 5 }, { 300, 10 } };
                info.return_percent = 5;
                info.voucher_today = 150;
                info.jifen_yesterday = 80;
                info.uptime = 3;
                PanelView.Dispatch(M2C_ROTARY_JIFEN_RETURN.GetPBMsgInfo(), info, OpCodes_S2C.M2C_ROTARY_JIFEN_RETURN);
                Assert.True(top.activeSelf);
                Assert.Equal("120", num.text);
                Assert.Equal(3, list.ItemCount); // the start and the two steps
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.OnRestart();
            }
        }
    }
}
