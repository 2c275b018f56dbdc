using System.Collections.Generic;
using PackYaoZhu;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // YaoZhu (dice reward): no Control or Model of its own; OpeActivityModel registers its answers in OnAppInit. Their
    // field names only hidden strings hold, so the answers are handed to the opcode map decoded, not through the codec:
    // the info is kept for the activity page (YaoZhuLogic) and a throw's reward id reaches the page's subscriber.
    [Collection("UnityPlayerLoop")]
    public class YaoZhuTests
    {
        [Fact]
        public void ServerInfoIsKeptAndAThrowsRewardReachesThePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.opeActivity.model;
            var info = new M2C_YAOZHU_GET_INFO();
            info.reset_gold = 50;
            info.my_rewards = new List<int> { 3 };
            int got = 0;
            global::Action<int> on_result = id => got = id;
            model.OnReceiveYaozhuResult += on_result;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_YAOZHU_GET_INFO, info));
                Assert.Equal(50, model._yaozhu_info.reset_gold);
                Assert.Equal(new[] { 3 }, model._yaozhu_info.my_rewards.ToArray());
                var done = new M2C_YAOZHU_DO();
                done.id = 7;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_YAOZHU_DO, done));
                Assert.Equal(7, got);
            }
            finally
            {
                model.OnReceiveYaozhuResult -= on_result;
                model._yaozhu_info = null;
            }
        }
    }
}
