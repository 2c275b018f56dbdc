using System;
using System.Collections;
using System.Collections.Generic;
using PackChItemBar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Equip jewel: the server's hole-opening answer and bless settings reach EquipJewelModel through the handlers it
    // registers in OnAppInit, as the game joins it; a restart puts the bless settings back to the client's own.
    [Collection("UnityPlayerLoop")]
    public class EquipJewelTests
    {
        // a hole opened past the third: the player sees the model's tip (EquipJewelEmbedLogic's handler is never subscribed)
        [Fact]
        public void OpenHoleAnswerShowsTheHoleTip()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var notice_go = PanelView.Notice();
            try
            {
                var msg = new M2C_CHITEM_BAR_JEWEL_OPENHOLE();
                msg.order_by = 2;
                msg.embed_pos = 4;
                PanelView.Dispatch(M2C_CHITEM_BAR_JEWEL_OPENHOLE.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_OPENHOLE);
                Assert.Equal(Lang.GetString("EquipJewelModel.cs_58_46line"), PanelView.Tip());
            }
            finally
            {
                PanelView.NoticeBack(notice_go);
            }
        }

        [Fact]
        public void BlessSettingsFromServerReplaceTheClientsUntilRestart()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.equip_jewel_ctrl.model;
            try
            {
                Assert.Equal(12, model.jewel_bless_conf.max_level); // the client's own until the server speaks
                var conf = new M2C_CHITEM_BAR_JEWEL_BLESS_CONF();
                conf.uptime = 7;
                conf.max_level = 15;
                conf.need_jewel_lev = 8;
                conf.jewel_lev2max_less_lev = new Hashtable { { 8, 2 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_BLESS_CONF,
                    Wire.EncodeDecode(M2C_CHITEM_BAR_JEWEL_BLESS_CONF.GetPBMsgInfo(), conf, (int)OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_BLESS_CONF)));
                Assert.Equal(15, model.jewel_bless_conf.max_level);
                Assert.Equal(8, model.jewel_bless_conf.need_jewel_lev);
            }
            finally
            {
                model.OnRestart();
            }
            Assert.Equal(12, model.jewel_bless_conf.max_level);
            Assert.Equal(6, model.jewel_bless_conf.need_jewel_lev);
        }

        // the embed page (role_embed_logic) redraws on the bars' strengthen info (OnGetEquipBarStrongInfo, never
        // subscribed): with no bar selected it shows the tip l3915 again
        [Fact]
        public void EmbedPageRedrawsOnTheStrengthenInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the panel asks for the bless settings
            var bars = PluginMM.equipBarControl.model.chItemBarDic;
            var saved = new Dictionary<int, entity.ChItemBar>(bars);
            bars.Clear(); // no equip bar (its message has hidden fields)
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equipjewelmainpanel.json", new EquipJewelMainPanel());
                var tips = PanelView.Find(go, "lab_tips");
                Assert.True(tips.activeSelf);
                tips.SetActive(false);
                var msg = new M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE(); // no counts: the bar's strong info comes with the bar (hidden fields)
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE, msg)); // as decoded
                Assert.True(tips.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                foreach (var kv in saved)
                    bars[kv.Key] = kv.Value;
            }
        }
    }
}
