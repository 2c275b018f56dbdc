using System;
using System.Collections.Generic;
using PackYalong;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Yalong: the server's yalong info reaches YalongModel through the handlers it registers in OnAppInit (the messages'
    // field names only hidden strings hold, so they are handed to the opcode map as decoded, not through the codec); new
    // yalongs are added to the held list.
    [Collection("UnityPlayerLoop")]
    public class YalongTests
    {
        static ChYalong Yalong(int id, int yalong_id)
        {
            var y = new ChYalong();
            y.id = id;
            y.yalong_id = yalong_id;
            return y;
        }

        [Fact]
        public void ServerInfoFillsModelAndAddAppends()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.yalong.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventYalongListUpdate += on_update;
            try
            {
                var info = new M2C_YALONG_GET_INFO();
                info.yalongs = new List<ChYalong> { Yalong(1, 11) };
                info.pos_size = 3;
                info.possess = new List<Possess>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_YALONG_GET_INFO, info));
                Assert.Equal(1, updates);
                Assert.Equal(3, model.YalongInfo.pos_size);
                Assert.Equal(11, model.GetYalong(1).yalong_id);

                var add = new M2C_YALONG_ADD();
                add.add_yalongs = new List<ChYalong> { Yalong(2, 12) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_YALONG_ADD, add));
                Assert.Equal(2, updates);
                Assert.Equal(12, model.GetYalong(2).yalong_id);
                Assert.Null(model.GetYalong(3));
            }
            finally
            {
                model.EventYalongListUpdate -= on_update;
                model.OnRestart();
            }
        }
    }
}
