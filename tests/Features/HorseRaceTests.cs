using System;
using System.Collections.Generic;
using PackHorseRace;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Horse race: the race info reaches HorseRaceModel through the handler it registers in OnAppInit, as the socket
    // hands it on, with the horses in their order; the race scene can be entered only between the bets' end and
    // the race's start.
    [Collection("UnityPlayerLoop")]
    public class HorseRaceTests
    {
        static HorseRaceHorseInfo Horse(int horse_id, int order_by)
        {
            var h = new HorseRaceHorseInfo();
            h.horse_id = horse_id;
            h.order_by = order_by;
            h.odds = 1.5f;
            h.bet_high_nick = "Bob";
            h.arr_tab_time = new List<float>();
            return h;
        }

        static void Dispatch(int bet_end, int game_begin)
        {
            var msg = new B2C_HORSE_RACE_MAIN();
            msg.bet_begin_time = bet_end - 3600;
            msg.bet_end_time = bet_end;
            msg.game_begin_time = game_begin;
            msg.game_end_time = game_begin + 600;
            msg.session_id = 7;
            msg.is_game_time = 1;
            msg.horses = new List<HorseRaceHorseInfo> { Horse(2, 2), Horse(1, 1) };
            PanelView.Dispatch(B2C_HORSE_RACE_MAIN.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_HORSE_RACE_MAIN);
        }

        [Fact]
        public void RaceInfoReachesModelWithHorsesInOrder()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.horse_race.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventRaceInfoUpdate += on_update;
            try
            {
                int now = TimeUtils.GetServerTimeSec();
                Dispatch(now + 600, now + 1200);

                Assert.Equal(1, updates);
                Assert.Equal(7, model.HorseRaceInfo.session_id);
                Assert.Equal(1, model.HorseRaceInfo.horses[0].horse_id);
                Assert.Equal(2, model.HorseRaceInfo.horses[1].horse_id);
            }
            finally
            {
                model.EventRaceInfoUpdate -= on_update;
            }
        }

        [Fact]
        public void SceneOpensOnlyBetweenBetsEndAndRaceStart()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            int now = TimeUtils.GetServerTimeSec();
            Dispatch(now + 600, now + 1200);
            Assert.False(PluginMM.horse_race.IsCanEnter());
            Dispatch(now - 60, now + 600);
            Assert.True(PluginMM.horse_race.IsCanEnter());
        }
    }
}
