using System;
using System.Collections.Generic;
using PackPetEvo;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet env (evolution cards): the server's evolution bars (the pet evolution messages) reach PetenvModel through
    // the handlers it registers in OnAppInit, as the game joins it; a bar's update replaces that bar only.
    [Collection("UnityPlayerLoop")]
    public class PetenvTests
    {
        static EvoItemBar Bar(int bar_id, int used_evo, int equip_id)
        {
            var bar = new EvoItemBar();
            bar.bar_id = bar_id;
            bar.used_evo = used_evo;
            bar.evos = new List<int> { used_evo };
            var item = new EvoItem();
            item.pos = 1;
            item.equip_id = equip_id;
            item.ch_equip_id = equip_id == 0 ? 0 : 900;
            bar.items = new List<EvoItem> { item };
            return bar;
        }

        [Fact]
        public void EvolutionBarsFromServerFillModelAndUpdatesReplaceTheirBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.petenv.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnPetenvUpdate += on_update;
            try
            {
                var info = new M2C_PET_EVO_GET_INFO();
                info.itembars = new List<EvoItemBar> { Bar(0, 1, 0), Bar(1, 1, 0) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_EVO_GET_INFO,
                    Wire.EncodeDecode(M2C_PET_EVO_GET_INFO.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_PET_EVO_GET_INFO)));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.petbarlist.Count);

                var up = new M2C_PET_EVO_ITEM_UPDATE();
                up.update_item_bars = new List<EvoItemBar> { Bar(1, 2, 31010101) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_EVO_ITEM_UPDATE,
                    Wire.EncodeDecode(M2C_PET_EVO_ITEM_UPDATE.GetPBMsgInfo(), up, (int)OpCodes_S2C.M2C_PET_EVO_ITEM_UPDATE)));
                Assert.Equal(2, updates);
                Assert.Equal(2, model.petbarlist.Count);
                Assert.Equal(1, model.petbarlist[0].used_evo);          // the other bar stays
                Assert.Equal(2, model.petbarlist[1].used_evo);
                Assert.Equal(31010101, model.petbarlist[1].items[0].equip_id);
            }
            finally
            {
                model.OnPetenvUpdate -= on_update;
                model.petbarlist = null;
            }
        }
    }
}
