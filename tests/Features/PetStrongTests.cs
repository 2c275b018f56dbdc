using System;
using System.Collections.Generic;
using PackChPet;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet strong (upgrade, break, eat): the server's answers reach PetStrongModel through the handlers it registers
    // in OnAppInit, as the game joins it, and go on to its listeners (the pet panel's upgrade page).
    [Collection("UnityPlayerLoop")]
    public class PetStrongTests
    {
        [Fact]
        public void UpgradeAndAutoSelectAnswersReachTheListeners()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.pet_strong_ctrl.model;
            var upgraded = new List<int>();
            int sets = 0;
            Action<object> on_up = obj => upgraded.Add(((M2C_CH_PET_UPGRADE)obj).ch_pet_id);
            Action on_set = () => sets++;
            model.OnPetUpgrade += on_up;
            model.OnUpAutoselSet += on_set;
            try
            {
                var up = new M2C_CH_PET_UPGRADE();
                up.ch_pet_id = 11;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_UPGRADE,
                    Wire.EncodeDecode(M2C_CH_PET_UPGRADE.GetPBMsgInfo(), up, (int)OpCodes_S2C.M2C_CH_PET_UPGRADE)));
                Assert.Equal(new List<int> { 11 }, upgraded);

                Assert.False(model.IsSetedUpAutoSel);
                var set = new M2C_CH_PET_UP_AUTOSEL_SET();
                set.up_autosel_set = new List<int> { 1, 0, 1 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_UP_AUTOSEL_SET,
                    Wire.EncodeDecode(M2C_CH_PET_UP_AUTOSEL_SET.GetPBMsgInfo(), set, (int)OpCodes_S2C.M2C_CH_PET_UP_AUTOSEL_SET)));
                Assert.Equal(1, sets);
                Assert.True(model.IsSetedUpAutoSel);
            }
            finally
            {
                model.OnPetUpgrade -= on_up;
                model.OnUpAutoselSet -= on_set;
                model.OnRestart(); // its lists start empty: clearing them holds
            }
        }
    }
}
