using System;
using System.Collections.Generic;
using PackCardsChest;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Cards chest: CardsChestModel, made by its Control (PluginMM.cardschest), registers the chest's answers in
    // OnAppInit; an opened card reaches the subscriber (CardsChestMainPanel, opened only by a bag item's use: the bag's
    // messages only hidden strings name, so no view ships), a close answer too, and the model sends the open request.
    [Collection("UnityPlayerLoop")]
    public class CardsChestTests
    {
        [Fact]
        public void OpenedCardReachesSubscriberAndOpenIsSent()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.cardschest.model;
            var msg = new M2C_CARDS_CHEST_OPEN();
            msg.equip_id = 21060001;
            msg.ch_equip_id = 501;
            msg.op_type = 1;
            msg.order_by = 2;
            msg.left_free_cnt = 0;
            msg.pay_cnt = 1;
            msg.open_equip_id = 21010101;
            msg.open_equip_id_index = 4;
            M2C_CARDS_CHEST_OPEN got = null;
            int closed = 0;
            Action<object> on_open = x => got = (M2C_CARDS_CHEST_OPEN)x;
            Action on_close = () => closed++;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            try
            {
                PanelView.Dispatch(M2C_CARDS_CHEST_OPEN.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CARDS_CHEST_OPEN); // no panel: dropped
                model.OnReceiveCardOpen += on_open;
                model.OnReceiveCardClose += on_close;
                PanelView.Dispatch(M2C_CARDS_CHEST_OPEN.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CARDS_CHEST_OPEN);
                Assert.Equal(2, got.order_by);
                Assert.Equal(4, got.open_equip_id_index);
                Assert.Equal(0, got.left_free_cnt);
                var close = new M2C_CARDS_CHEST_CLOSE();
                close.equip_id = 21060001;
                close.ch_equip_id = 501;
                PanelView.Dispatch(M2C_CARDS_CHEST_CLOSE.GetPBMsgInfo(), close, OpCodes_S2C.M2C_CARDS_CHEST_CLOSE);
                Assert.Equal(1, closed);

                UnityEngine.Application.logMessageReceived += on_log;
                model.SendC2M_CARDS_CHEST_OPEN(501, 21060001, 1, 3);
                Assert.Contains(sent, x => x.Contains("C2M_CARDS_CHEST_OPEN"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                model.OnReceiveCardOpen -= on_open;
                model.OnReceiveCardClose -= on_close;
                PluginApp.network = network;
            }
        }
    }
}
