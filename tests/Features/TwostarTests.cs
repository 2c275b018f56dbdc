using System;
using System.Collections.Generic;
using PackChPet;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Twostar (the pets' two star slots): TwostarModel has no messages of its own; it works out its red flags when the
    // pets, the equip bars or the bag change. The server's pet list reaches it through PetModel's event, and with the
    // twostar function (158) closed the six slots (bars 23..28, weapon star 1050 and amulet star 1051 per pet) carry no flag.
    [Collection("UnityPlayerLoop")]
    public class TwostarTests
    {
        [Fact]
        public void ServerPetListRecomputesTheSlotsWithTheirStarTypes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the pets' listeners ask for their own data
            var model = PluginMM.twostar.model;
            model.redflag_list = null;
            try
            {
                var msg = new M2C_CH_PET_ALLINFO_GET();
                msg.arr_ch_pet = new List<ChPetSimple>(); // no pets yet
                msg.fight_ch_pet_id = 0;
                msg.en_own_pet_num = 50;
                msg.is_en_dress_bw_red_flag = false;
                msg.is_free_ref_jitan_num = false;
                msg.chaos_num = 0;
                msg.x_pet_exp_2_1silver = 4;
                int opcode = (int)OpCodes_S2C.M2C_CH_PET_ALLINFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(new[] { 23, 24, 25, 26, 27, 28 }, model.redflag_list.ConvertAll(x => x.order_by).ToArray());
                Assert.Equal(new[] { 1050, 1051, 1050, 1051, 1050, 1051 }, model.redflag_list.ConvertAll(x => x.start_type).ToArray());
                Assert.All(model.redflag_list, x => Assert.False(x.pet_flag || x.dress_flag || x.jinlian_flag));
            }
            finally
            {
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }
    }
}
