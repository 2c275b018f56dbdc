using System.Collections.Generic;
using PackGangStorage;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang storage: the server's storage page reaches GangStorageModel through the handler it registers in OnAppInit;
    // the main gang panel's hide clears it back to the first pages.
    [Collection("UnityPlayerLoop")]
    public class GangStorageTests
    {
        [Fact]
        public void StorageAnswerReachesModelAndClearGoesBackToFirstPages()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangstorage.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnUpdateStorage += on_update;
            try
            {
                var msg = new B2C_GANG_STORAGE_GET();
                msg.total_count = 12;
                msg.gang_storages = new List<PackGangStorage.GangStorageInfo>();
                msg.gang_size = 200;
                msg.member_size = 20;
                msg.count = 0;
                msg.member_cnt = 3;
                int opcode = (int)OpCodes_S2C.B2C_GANG_STORAGE_GET;
                object decoded = Wire.EncodeDecode(B2C_GANG_STORAGE_GET.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(12, model.getStorgeItemnum());
                Assert.Equal(3, model.GetMyItemNum());
                Assert.Equal(200, model.max_size);
                Assert.Equal(20, model.memberSize);

                model.cur_pageids[2] = 5;
                model.ClearStorage();
                Assert.Equal(new[] { 1, 1, 1, 1 }, model.cur_pageids);
                Assert.Empty(model.StorageList);
            }
            finally
            {
                model.OnUpdateStorage -= on_update;
                model.ClearStorage();
            }
        }
    }
}
