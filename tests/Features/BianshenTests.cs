extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackBianshen;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Bianshen (transform): the server's transform info reaches BianshenModel through the handlers it registers in
    // OnAppInit, as the game joins it, over the suits of the role's profession (table BianshenBase); a suit is active only
    // with its first skill learnt and every part raised.
    [Collection("UnityPlayerLoop")]
    public class BianshenTests
    {
        static bianshen_suit Suit(int id, int skill1, int part4)
        {
            var s = new bianshen_suit();
            s.suit_id = id;
            s.equip_levels = new List<int> { 1, 1, 1, part4 };
            s.skill_levels = new List<int> { skill1, 0, 0, 0, 0 };
            s.chooses = new List<int> { 1, 1, 1, 1, 1 };
            s.order_by = new List<int> { 2, 3, 4 };
            return s;
        }

        [Fact]
        public void ServerInfoFillsSuitsAndActiveNeedsSkillAndAllParts()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("BianshenBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "BianshenBase.xml")));
            var model = PluginMM.bianshen.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.prof = 3;
            model.suit_list = null;
            try
            {
                var msg = new M2C_BIANSHEN_GET_INFO();
                msg.bianshen = new List<bianshen_suit> { Suit(1, 1, 2), Suit(2, 1, 0) };
                msg.used_suit_id = 1;
                int op = (int)OpCodes_S2C.M2C_BIANSHEN_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_BIANSHEN_GET_INFO.GetPBMsgInfo(), msg, op)));

                Assert.Equal(2, model.suit_list.Count);
                Assert.Equal(1, model.used_suitid);
                Assert.True(model.suit_list.Find(x => x.suit_id == 1).active);
                Assert.False(model.suit_list.Find(x => x.suit_id == 2).active); // a part not raised
                Assert.Equal(2, model.suit_list.Find(x => x.suit_id == 1).rolesuitinfo.equip_levels[3]);
            }
            finally
            {
                PluginMM.role.model.role = role;
                model.suit_list = null;
            }
        }
    }
}
