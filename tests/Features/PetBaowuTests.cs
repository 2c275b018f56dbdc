using System;
using System.Collections.Generic;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet baowu (treasure): the server's exchange and upgrade answers reach BaowuExchangeModel and BaowuUpgradeModel
    // through the handlers they register in OnAppInit, as the game joins them.
    [Collection("UnityPlayerLoop")]
    public class PetBaowuTests
    {
        [Fact]
        public void ExchangeAnswerMarksTheItemExchanged()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.bw_exchange.model;
            int oks = 0;
            Action on_ok = () => oks++;
            model.BWExchangeOKEvent += on_ok;
            try
            {
                // the list itself (M2C_BW_EXCHANGE_GET_INFO) only hidden strings name: put in as its handler would
                var item = new entity.BWExchangeItem();
                item.id = 5;
                item.need_eid = 21010101;
                item.get_eid = 21010102;
                model.bw_exchange_item_dic[5] = item;
                var msg = new PackBWExchange.M2C_BW_EXCHANGE_DUIHUAN();
                msg.id = 5;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_BW_EXCHANGE_DUIHUAN,
                    Wire.EncodeDecode(PackBWExchange.M2C_BW_EXCHANGE_DUIHUAN.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_BW_EXCHANGE_DUIHUAN)));
                Assert.Equal(1, oks);
                Assert.Equal(1, item.is_exh);
            }
            finally
            {
                model.BWExchangeOKEvent -= on_ok;
                model.OnRestart();
            }
        }

        [Fact]
        public void UpgradeAnswerTellsTheTreasureAndBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.baowu_upgrade_ctrl.model;
            var got = new List<int>();
            Action<int, int> on_finish = (sort_id, bar_id) => { got.Add(sort_id); got.Add(bar_id); };
            model.OnBaowuUpgradeFinish += on_finish;
            try
            {
                var msg = new PackChPetEquip.M2C_CH_PET_EQUIP_BW_UPGRADE_OK();
                msg.equip_sort_id = 2201;
                msg.pet_equip_bar_id = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_UPGRADE_OK,
                    Wire.EncodeDecode(PackChPetEquip.M2C_CH_PET_EQUIP_BW_UPGRADE_OK.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_UPGRADE_OK)));
                Assert.Equal(new List<int> { 2201, 1 }, got);
                model.OnRestart(); // the eat list starts empty: clearing it holds
                Assert.Empty(model.baowu_up_equip_items);
            }
            finally
            {
                model.OnBaowuUpgradeFinish -= on_finish;
            }
        }
    }
}
