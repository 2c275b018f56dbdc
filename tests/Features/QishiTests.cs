extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackChPetTroop;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Qishi (knight): the server's pet-troop places reach qishiModel through the handlers it registers in OnAppInit, as
    // the game joins it; the places are the PetTroopBase table's rows.
    [Collection("UnityPlayerLoop")]
    public class QishiTests
    {
        [Fact]
        public void ServerTroopPlacesReachModelUpToTheTablesRows()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("PetTroopBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetTroopBase.xml")));
            var model = PluginMM.qishi.model;
            int gets = 0;
            Action on_get = () => gets++;
            model.OnGetPetTroop += on_get;
            try
            {
                // four places from the server, three rows in the table: the fourth is dropped
                var msg = new M2C_CH_PET_TROOP_GET();
                msg.troop_chpet_ids = new List<int> { 11, 0, 0, 0 };
                msg.opened_troop_id = 2;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_TROOP_GET,
                    Wire.EncodeDecode(M2C_CH_PET_TROOP_GET.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_TROOP_GET)));
                Assert.Equal(1, gets);
                Assert.Equal(3, model.qishiList.Count);
                Assert.True(model.isQishiOpen(2));
                Assert.False(model.isQishiOpen(3));
                int qishiid = 0;
                Assert.True(model.isPetInTroop(11, ref qishiid));
                Assert.Equal(1, qishiid);
                Assert.Equal(20, model.GetTroopInfo(3).ch_level);
            }
            finally
            {
                model.OnGetPetTroop -= on_get;
                model.qishiList = null;
                model.opened_troop_id = 0;
            }
        }
    }
}
