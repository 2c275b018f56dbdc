using PackLoverTitle;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Lover title: the server's title info reaches LovertitleModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class LoverTitleTests
    {
        [Fact]
        public void ServerLoverTitleInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var lovers_info = PluginMM.lovers.model.lovers_info;
            PluginMM.lovers.model.lovers_info = new global::LoversInfo(); // the lovers' info before a lover: none
            var model = PluginMM.lovertitle.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnTitleUpdate += on_update;
            try
            {
                var msg = new B2C_LOVER_TITLE_INFO();
                msg.title_id = 701;
                msg.intimacy = 600;
                int opcode = (int)OpCodes_S2C.B2C_LOVER_TITLE_INFO;
                object decoded = Wire.EncodeDecode(B2C_LOVER_TITLE_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(701, model.title_id);
                Assert.Equal(600, model.cur_exp);
                Assert.False(model.have_canActive_title); // not married: no title to activate
            }
            finally
            {
                model.OnTitleUpdate -= on_update;
                PluginMM.lovers.model.lovers_info = lovers_info;
            }
        }
    }
}
