using PackCoinDozer;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Coin dozer: the operations activity's coin dozer info reaches CoinDozerModel through the opcode map, as the game
    // joins it, and its page hears of it.
    [Collection("UnityPlayerLoop")]
    public class CoinDozerTests
    {
        [Fact]
        public void ServerActivityInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_COIN_DOZER_OPE_GET_INFO();
            msg.ope_data = new ope_coin_dozer();
            msg.ope_data.start_time = 1000;
            msg.ope_data.end_time = 2000000000;
            msg.ope_data.coin_equip_id = 21011157;
            msg.ch_data = new my_ope_coin_dozer();
            msg.ch_data.is_finish = false;
            msg.ch_data.level = 3;
            msg.ch_data.monster_hp = 40;
            int opcode = (int)OpCodes_S2C.M2C_COIN_DOZER_OPE_GET_INFO;
            object decoded = Wire.EncodeDecode(M2C_COIN_DOZER_OPE_GET_INFO.GetPBMsgInfo(), msg, opcode);
            int updated = 0;
            global::Action on_update = () => updated++;
            var model = PluginMM.coindozer.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // the role's saved coin places are looked up by its id
            PluginMM.role.model.role.gcid = 4242;
            model.OnDozerUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                model.OnDozerUpdate -= on_update;
                PluginMM.role.model.role = role;
            }
            Assert.Equal(1, updated);
            Assert.Equal(21011157, model.opedata.coin_equip_id);
            Assert.Equal(2000000000, model.opedata.end_time);
            Assert.Equal(3, model.opeChdata.level);
            Assert.Empty(model.opehaveItems);
        }
    }
}
