using System;
using System.Collections.Generic;
using PackShenqi;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shengqi / Shenqi (holy artifact): the server's artifact info reaches ShengqiModel through the handlers it registers in
    // OnAppInit, as the game joins it; the role's own list is kept, but while the artifact function (174) is closed
    // nothing is worked out and no listener is told.
    [Collection("UnityPlayerLoop")]
    public class ShengqiTests
    {
        [Fact]
        public void ServerInfoKeptButNotWorkedOutWhileFunctionClosed()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shengqi.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnDataUpdata += on_update;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            try
            {
                Assert.False(PluginMM.func_open.IsFuncOpen(174));
                var believe = new believe_shenqi();
                believe.believe_sort_id = 1;
                var one = new one_shenqi();
                one.ns_pos = 2;
                one.rongtie = 5;
                one.xilians = new List<xilian>();
                believe.shenqis = new List<one_shenqi> { one };
                var msg = new M2C_SHENQI_GET_INFO();
                msg.shenqi = new List<believe_shenqi> { believe };
                int op = (int)OpCodes_S2C.M2C_SHENQI_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_SHENQI_GET_INFO.GetPBMsgInfo(), msg, op)));

                Assert.Single(model.last_shengqilist);
                Assert.Equal(1, model.last_shengqilist[0].believe_sort_id);
                Assert.Equal(2, model.last_shengqilist[0].shenqis[0].ns_pos);
                Assert.Equal(0, updates);
            }
            finally
            {
                model.OnDataUpdata -= on_update;
                PluginMM.role.model.role = role;
            }
        }
    }
}
