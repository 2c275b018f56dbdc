using System;
using System.Collections;
using System.Collections.Generic;
using PackPetRefresh;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet altar (jitan) and contract (qiyue): the server's contract info reaches QiYueModel through the handler it
    // registers in OnAppInit, as the game joins it; the altar panel's listeners are told.
    [Collection("UnityPlayerLoop")]
    public class PetJitanTests
    {
        [Fact]
        public void ContractInfoFromServerReachesModelAndItsRules()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.qiyue.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventInfoUpdate += on_update;
            try
            {
                var msg = new M2C_CH_PET_JITAN_GET_QIYUE();
                msg.pets = new Hashtable { { 3, 12 } };      // pet sort 3: best aptitude 12
                msg.goddesses = new Hashtable { { 7, 4 } };  // goddess 7: level 4
                msg.buyed_list = new List<int> { 101 };
                msg.sort_2_fin = new Hashtable();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE,
                    Wire.EncodeDecode(M2C_CH_PET_JITAN_GET_QIYUE.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE)));
                Assert.Equal(1, updates);
                Assert.Equal(new List<int> { 101 }, model.CurrentInfo.buyed_list);
                Assert.True(model.IsPetConditionOK(3, 12));   // as good as asked
                Assert.True(model.IsPetConditionOK(3, 10));
                Assert.False(model.IsPetConditionOK(3, 13));  // not yet that good
                Assert.False(model.IsPetConditionOK(4, 1));   // a sort never owned
                Assert.Equal(4, model.GetNvShenLevel(7));
                Assert.Equal(0, model.GetNvShenLevel(8));
            }
            finally
            {
                model.EventInfoUpdate -= on_update;
            }
        }
    }
}
