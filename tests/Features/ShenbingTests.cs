using System;
using System.Collections.Generic;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shenbing (divine weapon): the server's weapon info reaches ShenBingModel through the handlers it registers in
    // OnAppInit, as the game joins it; a role without a divine weapon (an empty list) holds none and its listeners redraw.
    [Collection("UnityPlayerLoop")]
    public class ShenbingTests
    {
        [Fact]
        public void ServerInfoWithoutWeaponClearsModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shenbing.model;
            int changes = 0;
            Action on_change = () => changes++;
            model.InfoChangeEvent += on_change;
            try
            {
                model.info = new ShenBingInfo();
                var msg = new PackShenbing.M2C_SHENBING_GET();
                msg.shenbing = new List<PackShenbing.shenbing_info>();
                int op = (int)OpCodes_S2C.M2C_SHENBING_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackShenbing.M2C_SHENBING_GET.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, changes);
                Assert.Null(model.info);
            }
            finally
            {
                model.InfoChangeEvent -= on_change;
                model.OnRestart();
            }
        }
    }
}
