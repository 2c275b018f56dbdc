/*
 * Each answer is encoded and decoded by the game's codec under its own opcode, then dispatched
 * through OpcodeMap, and the test checks that the model's awaken and upgrade events carry the
 * message's fields. Both listeners are attached before the first dispatch and removed in finally,
 * so a failed assertion leaves no handler behind for later tests in the shared collection.
 */
using System;
using System.Collections.Generic;
using PackPetShenge;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet shenge (divine grid): the server's awaken and upgrade answers reach PetShengeModel through the handlers it
    // registers in OnAppInit, as the game joins it, and its listeners (the pet panel's shenge page) are told.
    [Collection("UnityPlayerLoop")]
    public class PetShengeTests
    {
        [Fact]
        public void AwakenAndUpgradeAnswersReachTheListeners()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.pet_shenge.model;
            var jihuo = new List<int>();
            var upgraded = new List<int>();
            // The awaken listener flattens its three arguments into one list in the order
            // received, so the expected 11, 2, 1 checks both the values (ch_pet_id, order_by,
            // old_dress_order_by) and their order.
            Action<int, int, int> on_jihuo = (cpid, order_by, old) => { jihuo.Add(cpid); jihuo.Add(order_by); jihuo.Add(old); };
            Action<int> on_up = cpid => upgraded.Add(cpid);
            model.ShengeJihuoOKEvent += on_jihuo;
            model.ShengeUpgradeOKEvent += on_up;
            try
            {
                var msg = new M2C_PET_SHENGE_JIHUO();
                msg.ch_pet_id = 11;
                msg.order_by = 2;
                msg.old_dress_order_by = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_SHENGE_JIHUO,
                    Wire.EncodeDecode(M2C_PET_SHENGE_JIHUO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_PET_SHENGE_JIHUO)));
                Assert.Equal(new List<int> { 11, 2, 1 }, jihuo);

                var up = new M2C_PET_SHENGE_UPGRADE();
                up.ch_pet_id = 12;
                up.order_by = 2;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_SHENGE_UPGRADE,
                    Wire.EncodeDecode(M2C_PET_SHENGE_UPGRADE.GetPBMsgInfo(), up, (int)OpCodes_S2C.M2C_PET_SHENGE_UPGRADE)));
                // The upgrade event passes only the pet id: order_by 2 is sent, but only 12 comes
                // back to the listener.
                Assert.Equal(new List<int> { 12 }, upgraded);
            }
            finally
            {
                model.ShengeJihuoOKEvent -= on_jihuo;
                model.ShengeUpgradeOKEvent -= on_up;
            }
        }
    }
}
