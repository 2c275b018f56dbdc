using System;
using System.Collections.Generic;
using PackDirectionalGift;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Directional gift: the server's gift offer reaches DirectionalGiftModel through the opcode map, and
    // DirectionalGiftControl shows the main UI's gift button while a gift waits to be bought or fetched.
    [Collection("UnityPlayerLoop")]
    public class DirectionalGiftTests
    {
        static DirectionalGiftInfo Gift(int id, int? purchased, int? rewarded)
        {
            var g = new DirectionalGiftInfo();
            g.gift_id = id;
            g.purchased_time = purchased;
            g.reward_time = rewarded;
            g.ext_value1 = "";
            g.voucher_amount = 6;
            return g;
        }

        static void Dispatch(int end_time, params DirectionalGiftInfo[] gifts)
        {
            var msg = new B2C_DIRECTIONAL_GIFT_INFO();
            msg.end_time = end_time;
            msg.next_open_time = 0;
            msg.is_first = true; // the first notice of the day opens no panel
            msg.gift_info = new List<DirectionalGiftInfo>(gifts);
            int opcode = (int)OpCodes_S2C.B2C_DIRECTIONAL_GIFT_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_DIRECTIONAL_GIFT_INFO.GetPBMsgInfo(), msg, opcode)));
        }

        [Fact]
        public void GiftOfferReachesModelAndShowsTheGiftButtonWhileAGiftWaits()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var menu = PluginMM.mainui.top_menu2;
            try
            {
                Dispatch(now + 3600, Gift(1, null, null), Gift(2, now - 60, null));
                var info = PluginMM.direct_gift.model.GiftInfo;
                Assert.Equal(2, info.gift_info.Count);
                Assert.Equal(now - 60, info.gift_info[1].purchased_time);
                Assert.True(menu.IsLogicOpen(TopMenuType2.jxlb));

                // the offer is over: only a bought gift not yet fetched keeps the button
                Dispatch(now - 10, Gift(1, null, null), Gift(2, now - 60, now - 30));
                Assert.False(menu.IsLogicOpen(TopMenuType2.jxlb));
                Dispatch(now - 10, Gift(1, null, null), Gift(2, now - 60, null));
                Assert.True(menu.IsLogicOpen(TopMenuType2.jxlb));
            }
            finally
            {
                menu.SetLogicOpen(TopMenuType2.jxlb, false);
                PluginMM.direct_gift.model.GiftInfo = null;
            }
        }
    }
}
