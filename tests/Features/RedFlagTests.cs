extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackRedFlag;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Red flags: the ids the server sends (M2C_RED_FLAGS, and B2C_RED_FLAGS from the other server) reach RedFlagModel
    // through the opcode map; the features read them (the mineral war's entry flag from its lost-mineral flag, 103).
    [Collection("UnityPlayerLoop")]
    public class RedFlagTests
    {
        [Fact]
        public void ServerRedFlagsReachModelAndTheFeaturesReadingThem()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.redflag.model;
            // the pets' treasure-chip control, listening, marks its daily activity's row (DailyActive, id 2)
            var saved_daily = DB.DailyActiveList;
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.DailyActiveList = new List<DailyActiveInfo>();
            DB.ParseAndInitCsvData("DailyActive", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "DailyActive.xml")));
            int updates = 0;
            Action on_update = () => updates++;
            model.RedFlagUpdateEvent += on_update;
            try
            {
                Assert.False(model.IsHasRedFlag(entity.RedFlagDefs.RED_FLAG_ID_MINERAL_WAR_LOSE));

                var msg = new M2C_RED_FLAGS();
                msg.own_redflag_ids = new List<int> { entity.RedFlagDefs.RED_FLAG_ID_MINERAL_WAR_LOSE, entity.RedFlagDefs.RED_FLAG_ID_UNDERCROFT };
                int opcode = (int)OpCodes_S2C.M2C_RED_FLAGS;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_RED_FLAGS.GetPBMsgInfo(), msg, opcode)));

                var msg_b = new B2C_RED_FLAGS();
                msg_b.own_redflag_ids = new List<int> { entity.RedFlagDefs.RED_FLAG_ID_GLOBAL_ARENA };
                int opcode_b = (int)OpCodes_S2C.B2C_RED_FLAGS;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode_b, Wire.EncodeDecode(B2C_RED_FLAGS.GetPBMsgInfo(), msg_b, opcode_b)));

                Assert.True(updates >= 2); // the features listening redraw their dots
                Assert.True(model.IsHasRedFlag(entity.RedFlagDefs.RED_FLAG_ID_UNDERCROFT));
                Assert.True(model.IsHasRedFlag(entity.RedFlagDefs.RED_FLAG_ID_GLOBAL_ARENA));
                Assert.True(PluginMM.minera_war.HasRedFlg4Entry());
                Assert.False(PluginMM.wanfa.getDailyWanfaInfo(DailyActiveDef.BaowuQiangduoType).up_flag); // no better chip flag (5)

                // a flag taken off, with notice, redraws; one not held changes nothing
                int before = updates;
                model.DelRedFlag(entity.RedFlagDefs.RED_FLAG_ID_MINERAL_WAR_LOSE, true);
                Assert.Equal(before + 1, updates);
                model.DelRedFlag(entity.RedFlagDefs.RED_FLAG_ID_MINERAL_WAR_LOSE, true);
                Assert.Equal(before + 1, updates);
                Assert.False(model.IsHasRedFlag(entity.RedFlagDefs.RED_FLAG_ID_MINERAL_WAR_LOSE));
            }
            finally
            {
                model.RedFlagUpdateEvent -= on_update;
                model.OnRestart();
                DB.DailyActiveList = saved_daily;
            }
        }
    }
}
