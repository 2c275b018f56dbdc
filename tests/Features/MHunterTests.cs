using System;
using System.Collections;
using System.Collections.Generic;
using PackMHunter;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Monster hunter: the server's hunter list reaches MHunterModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class MHunterTests
    {
        [Fact]
        public void ServerHunterInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.mhunter.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.MHunterItemsGetEvent += on_update;
            try
            {
                var h = new ChMHunter();
                h.act_item_id = 7;
                h.harm = 1200;
                h.killed_time = 0;
                h.killed_reward_equips = new Hashtable();
                var msg = new B2C_ACT_MONSTER_HUNTER_INFO_GET();
                msg.ch_mhunters = new List<ChMHunter> { h };
                msg.luptime = 55;
                int opcode = (int)OpCodes_S2C.B2C_ACT_MONSTER_HUNTER_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_ACT_MONSTER_HUNTER_INFO_GET.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(1, updates);
                Assert.True(model.is_geted_ch_mhunters_data);
                Assert.Equal(1200, model.ChMHuntersDic[7].harm);
                Assert.Same(model.ChMHuntersDic[7], model.GetChMHunterByActItemId(7));
                // a hunter the server has not sent yet is a fresh one, untouched
                Assert.Equal(0, model.GetChMHunterByActItemId(8).harm);
                Assert.False(model.ChMHuntersDic.ContainsKey(8));
            }
            finally
            {
                model.MHunterItemsGetEvent -= on_update;
                model.OnRestart(); // a restart clears what the server sent
            }
            Assert.Empty(model.ChMHuntersDic);
            Assert.False(model.is_geted_ch_mhunters_data);
        }
    }
}
