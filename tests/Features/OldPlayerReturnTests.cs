using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Old player return: the server's answer reaches OldPlayerModel through the handler it registers in OnAppInit.
    // The message goes to OpcodeMap as a decoded object: its field names only hidden strings hold, so the game's
    // codec can neither encode nor decode it (known, see README).
    [Collection("UnityPlayerLoop")]
    public class OldPlayerReturnTests
    {
        [Fact]
        public void OldPlayerInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.old_player.model;
            int updates = 0;
            System.Action on_update = () => updates++;
            model.EventUpdate += on_update;
            try
            {
                var msg = new PackOldPlayer.B2C_OLD_PLAYER_GET();
                msg.is_old_player = true;
                msg.invitor_code = "AB12";

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OLD_PLAYER_GET, msg));
                Assert.Equal(1, updates);
                Assert.Same(msg, model.Info);
                Assert.Equal("AB12", model.Info.invitor_code);

                model.OnRestart(); // a restart forgets it
                Assert.Null(model.Info);
            }
            finally
            {
                model.EventUpdate -= on_update;
            }
        }
    }
}
