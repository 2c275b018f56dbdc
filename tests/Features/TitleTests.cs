using System.Collections.Generic;
using PBBase;
using PackTitle;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Titles: the server's title list reaches TitleModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class TitleTests
    {
        static title_info Title(uint id, uint expire, uint shown, uint active)
        {
            var t = new title_info();
            t.id = id;
            t.expire = expire;
            t.is_show = shown;
            t.is_active = active;
            return t;
        }

        [Fact]
        public void ServerTitleListReachesModelWithShownTitleAndExpiry()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            // the server's clock as the game's time sync sets it (now), then the frame's server time as each frame takes it
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.title.model;
            Assert.NotNull(model.all_title); // asked before the server answers (chat, other panels): an empty list
            Assert.False(model.isHave(301));
            int updates = 0;
            Action on_update = () => updates++;
            model.OnTitleUpdate += on_update;
            try
            {
                var msg = new M2C_TITLE_GET_INFO();
                msg.active_num = 2;
                msg.list = new List<title_info> { Title(501, (uint)TimeUtils.GetServerTimeSec() - 60, 0, 0), Title(301, 0, 1, 1) };
                int opcode = (int)OpCodes_S2C.M2C_TITLE_GET_INFO;
                object decoded = Wire.EncodeDecode(M2C_TITLE_GET_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.title_place_num);
                Assert.Equal(2, model.all_title.Count);
                Assert.Equal(301u, model.all_title[0].id); // the active title sorts first
                Assert.Equal(301, model.GetShowTitle());
                Assert.True(model.isHave(301));   // no expiry: held for good
                Assert.False(model.isHave(501));  // expired a minute ago
                Assert.False(model.isHave(302));  // never got
            }
            finally
            {
                model.OnTitleUpdate -= on_update;
            }
        }
    }
}
