using System;
using PackGangDragon;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang dragon: the server's harm updates reach GangdragonModel through the handler it registers in OnAppInit, as
    // the game joins it, and tell whether the fight's time is over.
    [Collection("UnityPlayerLoop")]
    public class GangDragonTests
    {
        static object Harm(long harm, uint gold, uint end_time)
        {
            var msg = new M2C_GANG_DRAGON_HARM();
            msg.harm = harm;
            msg.dragon_gold = gold;
            msg.level = 2;
            msg.end_time = end_time;
            return Wire.EncodeDecode(M2C_GANG_DRAGON_HARM.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_GANG_DRAGON_HARM);
        }

        [Fact]
        public void HarmUpdateReachesModelWithTheHarmBefore()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangdragon.model;
            long old_harm = model.harm, old_end = model.game_endtime;
            float last = -1;
            Action<float> on_harm = h => last = h;
            model.OnHarmUpdate += on_harm;
            try
            {
                model.harm = 1000;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_GANG_DRAGON_HARM, Harm(60000, 12, 2000000000)));
                Assert.Equal(1000f, last);
                Assert.Equal(60000, model.harm);
                Assert.Equal(12, model.get_gold);
                Assert.Equal(2, model.dragon_level);
                Assert.Equal(2000000000, model.game_endtime);
            }
            finally
            {
                model.OnHarmUpdate -= on_harm;
                model.harm = old_harm;
                model.game_endtime = old_end;
            }
        }

        [Fact]
        public void FightActsOnlyWhileStartedAndBeforeTheEndTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var control = PluginMM.gangdragon;
            var model = control.model;
            bool old_start = control.gamestart;
            long old_harm = model.harm, old_end = model.game_endtime;
            try
            {
                control.gamestart = false;
                Assert.False(control.CanAction());

                control.gamestart = true;
                model.game_endtime = 0;   // not fighting yet: no end time
                Assert.True(control.CanAction());

                TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
                TimeUtils.UpdateFrame();
                uint now = (uint)(TimeUtils.GetServerTimeMs() / 1000);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_GANG_DRAGON_HARM, Harm(5, 0, now + 600)));
                Assert.True(control.CanAction());

                model.game_endtime = now - 1;   // the server's end time passed
                Assert.True(control.isOuttime());
                Assert.False(control.CanAction());
            }
            finally
            {
                control.gamestart = old_start;
                model.harm = old_harm;
                model.game_endtime = old_end;
            }
        }
    }
}
