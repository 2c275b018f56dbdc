extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackMatchEgg;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Match egg (pet breeding): the server's egg rooms reach MatchEggModel through the opcode map, as the game joins
    // it; a pet in a room that is matching is in use. (A room's field names only hidden strings hold, so a message
    // with rooms cannot go over the wire: that one is handed on decoded.)
    [Collection("UnityPlayerLoop")]
    public class MatchEggTests
    {
        // the free rooms come from the VipBase row of level 0, func 26; VipControl reads the table once
        internal static void LoadVipTable()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.VipBaseList.Clear();
            DB.ParseAndInitCsvData("VipBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "VipBase.xml")));
            typeof(VipControl).GetField("_vip_dict", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(PluginMM.vip, null);
        }

        [Fact]
        public void ServerEggInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadVipTable();
            var msg = new B2C_MATCH_EGG_INFO();
            msg.room_list = new List<MatchRoom>();
            msg.not_activated_room_num = 1;
            msg.exchange_rate = 2f;
            int opcode = (int)OpCodes_S2C.B2C_MATCH_EGG_INFO;
            object decoded = Wire.EncodeDecode(B2C_MATCH_EGG_INFO.GetPBMsgInfo(), msg, opcode);
            int updated = 0;
            global::Action on_update = () => updated++;
            PluginMM.matchegg.model.OnRoomUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                PluginMM.matchegg.model.OnRoomUpdate -= on_update;
            }
            Assert.Equal(1, updated);
            Assert.Equal(2f, PluginMM.matchegg.model.exchange_rate);
            Assert.Equal(1, PluginMM.matchegg.model.free_roomnum);
            Assert.Empty(PluginMM.matchegg.model.match_rooms);
        }

        [Fact]
        public void PetInAMatchingRoomIsInUse()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.matchegg.model;
            model.match_rooms.Clear();
            var update = new B2C_MATCH_EGG_INFO_UPDATE();
            update.room = new MatchRoom();
            update.room.room_id = 1;
            update.room.room_status = 2; // matching
            update.room.role_petid = 11;
            update.room.sort_ids = new List<int> { 1, 3 };
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_MATCH_EGG_INFO_UPDATE, update));
            Assert.Single(model.match_rooms);
            Assert.Equal((1 << 1) + (1 << 3), model.match_rooms[0].conditions);
            Assert.True(model.isPetInuse(11));
            Assert.False(model.isPetInuse(12));

            update.room.room_status = 4; // finished: the same room is updated, its pet free again
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_MATCH_EGG_INFO_UPDATE, update));
            Assert.Single(model.match_rooms);
            Assert.False(model.isPetInuse(11));
        }
    }
}
