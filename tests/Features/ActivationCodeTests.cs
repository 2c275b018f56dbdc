using System.Collections.Generic;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Activation code: the server's answers reach ActivationCodeModel through the handlers it registers in OnAppInit.
    // The messages go to OpcodeMap as decoded objects: their field names only hidden strings hold, so the game's
    // codec can neither encode nor decode them (known, see README).
    [Collection("UnityPlayerLoop")]
    public class ActivationCodeTests
    {
        [Fact]
        public void BatchListAndCodeUsedAnswersReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.act_code.model;
            int got = 0, used = 0;
            System.Action on_got = () => got++;
            System.Action on_used = () => used++;
            model.ActCodeBatchsGetEvent += on_got;
            model.ActCodeUsedEvent += on_used;
            try
            {
                var batch = new PackActivationCode.ActivationCodeBatch();
                batch.activation_code_sort_id = 1;
                batch.activation_prefix = "AB";
                batch.reward_equip_nums = new System.Collections.Hashtable { { 7002, 2 } };
                var msg = new PackActivationCode.B2C_ACTIVATION_CODE_BATCH_GET();
                msg.last_updated = 100;
                msg.activation_code_batchs = new List<PackActivationCode.ActivationCodeBatch> { batch };

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACTIVATION_CODE_BATCH_GET, msg));
                Assert.Equal(1, got);
                Assert.True(model.ActCodeBatchDic.ContainsKey("AB"));
                Assert.Equal(1, model.ActCodeBatchDic["AB"].activation_code_sort_id);
                Assert.Equal(2, model.ActCodeBatchDic["AB"].reward_equip_nums[7002]);

                // a second list replaces the first
                msg.activation_code_batchs = new List<PackActivationCode.ActivationCodeBatch>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACTIVATION_CODE_BATCH_GET, msg));
                Assert.Empty(model.ActCodeBatchDic);

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACTIVATION_CODE_USE, new PackActivationCode.B2C_ACTIVATION_CODE_USE()));
                Assert.Equal(1, used);
            }
            finally
            {
                model.ActCodeBatchsGetEvent -= on_got;
                model.ActCodeUsedEvent -= on_used;
            }
        }
    }
}
