using System.Collections.Generic;
using PackGashapon;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // NiuDan (gashapon): the server's gashapon info and use counts reach NiuDanModel through the opcode map, as the
    // game joins it; the rewards left are the pool's totals less the used times, never below none.
    [Collection("UnityPlayerLoop")]
    public class NiuDanTests
    {
        static void DispatchCounts(params int[] use_times)
        {
            var cnts = new B2C_GASHAPON_CNTS();
            cnts.cnts = new List<gashapon_cnt>();
            for (int i = 0; i < use_times.Length; i++)
            {
                var c = new gashapon_cnt();
                c.id = i + 1;
                c.use_times = use_times[i];
                cnts.cnts.Add(c);
            }
            PanelView.Dispatch(B2C_GASHAPON_CNTS.GetPBMsgInfo(), cnts, OpCodes_S2C.B2C_GASHAPON_CNTS);
        }

        [Fact]
        public void ServerGashaponInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new B2C_GASHAPON_GET();
            msg.update_time = 5;
            msg.start_time = 1000;
            msg.end_time = 2000000000;
            msg.gashapons = new gashapon_info();
            msg.gashapons.item_id = 21011157;
            msg.gashapons.equip_id = 21011157;
            msg.gashapons.equip_num = 1;
            msg.gashapons.is_use_gold = false;
            msg.gashapons.equips = new List<gashapon_equip>();
            foreach (int total in new[] { 3, 4 })
            {
                var e = new gashapon_equip();
                e.id = msg.gashapons.equips.Count + 1;
                e.equip_id = 21010101;
                e.totel_times = total;
                e.once_num = 1;
                e.is_gold = 0;
                e.order_by = e.id;
                msg.gashapons.equips.Add(e);
            }
            int updated = 0;
            global::Action on_update = () => updated++;
            PluginMM.niudan.model.EventUpdate += on_update;
            try
            {
                PanelView.Dispatch(B2C_GASHAPON_GET.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_GASHAPON_GET);
            }
            finally
            {
                PluginMM.niudan.model.EventUpdate -= on_update;
            }
            Assert.Equal(1, updated);
            Assert.Equal(2000000000u, PluginMM.niudan.model.BaseInfo.end_time);

            DispatchCounts(2, 1);
            Assert.Equal(4, PluginMM.niudan.model.GetLeftRewardNumber()); // 3 + 4 in the pool, 3 used
            DispatchCounts(5, 4);
            Assert.Equal(0, PluginMM.niudan.model.GetLeftRewardNumber()); // more used than the pool holds: none left
        }

        // a draw's answer (outside the activity page) shows the drawn goods on CommonRewardPanel; an answer without
        // goods shows nothing
        [Fact]
        public void DrawAnswerShowsTheDrawnGoods()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var shown = new List<mygui2.MyPanel2>();
            global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                var msg = new M2C_GASHAPON_GASHAPON();
                msg.times = 10;
                PanelView.Dispatch(M2C_GASHAPON_GASHAPON.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_GASHAPON_GASHAPON);
                Assert.DoesNotContain(shown, p => p is CommonRewardPanel);
                var drawn = new equip();
                drawn.equip_id = 21010101;
                drawn.equip_num = 2;
                drawn.is_gold = 0;
                msg.equips = new List<equip> { drawn };
                PanelView.Dispatch(M2C_GASHAPON_GASHAPON.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_GASHAPON_GASHAPON);
                var panel = Assert.Single(shown.FindAll(p => p is CommonRewardPanel)) as CommonRewardPanel;
                Assert.Equal(21010101, Assert.Single(panel.Itemlist).equip_id);
                Assert.Equal(2, panel.Itemlist[0].stack_num);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                mygui2.UIManager.HidePanel("CommonRewardPanel");
            }
        }

        // the draw's panel shows its close button (ShowRewardPanel's default) while its code closes only on "btn": the
        // button holds MyPanel2's default btn_close, which hides the panel
        [Fact]
        public void DrawPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new CommonRewardPanel();
            panel.Itemlist = new List<entity.EquipItem>();
            panel.titletext = "";
            panel.showCloseBtn = true;
            var go = PanelView.Show("commonrewardpanel.json", panel);
            try
            {
                Assert.True(PanelView.Find(go, "CloseButton").activeSelf);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
    }
}
