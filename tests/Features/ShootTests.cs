using System.Collections.Generic;
using PackShootActivity;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shoot (penalty) activity: the server's targets reach ShootModel through the opcode map, as the game joins it;
    // a shot's result names its target: a known one is told to the page and the next round's targets replace the
    // old, an unknown one is dropped. (The shot result's field names only hidden strings hold, so it is handed on
    // decoded.)
    [Collection("UnityPlayerLoop")]
    public class ShootTests
    {
        static M2C_SHOOT_ACTIVITY_INFO Info(int equip_id, params int[] target_ids)
        {
            var msg = new M2C_SHOOT_ACTIVITY_INFO();
            msg.targets = new List<target>();
            foreach (int id in target_ids)
            {
                var t = new target();
                t.id = id;
                t.equip_id = 21010101;
                t.quality = 2;
                t.once_num = 1;
                msg.targets.Add(t);
            }
            msg.equip_id = equip_id;
            msg.is_use_gold = false;
            return msg;
        }

        [Fact]
        public void ServerTargetsReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            int opcode = (int)OpCodes_S2C.M2C_SHOOT_ACTIVITY_INFO;
            object decoded = Wire.EncodeDecode(M2C_SHOOT_ACTIVITY_INFO.GetPBMsgInfo(), Info(21011200, 1, 2, 3), opcode);
            int updated = 0;
            System.Action on_update = () => updated++;
            PluginMM.shoot.model.OnDataUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                PluginMM.shoot.model.OnDataUpdate -= on_update;
            }
            Assert.Equal(1, updated);
            Assert.Equal(21011200, PluginMM.shoot.model.equip_id);
            Assert.Equal(new[] { 1, 2, 3 }, PluginMM.shoot.model.targetlist.ConvertAll(x => x.id).ToArray());
        }

        [Fact]
        public void ShotResultOfAKnownTargetIsToldAndAnUnknownOneDropped()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shoot.model;
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_INFO, Info(21011200, 1, 2)));
            var told = new List<int>();
            global::Action<target, bool> on_resp = (t, hit) => { if (hit) told.Add(t.id); };
            model.OnFightResp += on_resp;
            try
            {
                var shot = new M2C_SHOOT_ACTIVITY_SHOOT();
                shot.id = 9; // no such target
                shot.is_hit = true;
                shot.next_shoot = Info(21011200, 5);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_SHOOT, shot));
                Assert.Empty(told);
                Assert.Equal(2, model.targetlist.Count);

                shot.id = 2;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_SHOOT, shot));
                Assert.Equal(new[] { 2 }, told.ToArray());
                Assert.Equal(5, model.targetlist[0].id); // the next round's targets
            }
            finally
            {
                model.OnFightResp -= on_resp;
            }
        }
    }
}
