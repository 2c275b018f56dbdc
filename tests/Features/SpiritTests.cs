using System;
using System.Collections.Generic;
using PackSpirit;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Spirit: its messages serve the pets' sprite guard; the server's spirit info reaches PetSpriteGuardModel through the
    // handlers it registers in OnAppInit, as the game joins it, one formation (zhenfa) by its id.
    [Collection("UnityPlayerLoop")]
    public class SpiritTests
    {
        static Zhenfa Zhenfa(int id, int gm_lv)
        {
            var z = new Zhenfa();
            z.zhenfa_id = id;
            z.gm_lv = gm_lv;
            z.ay_lv = 1;
            z.gm_exp = 0;
            z.ay_exp = 0;
            z.effect = new PackChEquip.Effects();
            return z;
        }

        [Fact]
        public void ServerSpiritInfoFillsSpriteGuardFormations()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.pet_sprite_guard.model;
            int infos = 0;
            Action on_info = () => infos++;
            model.RecvSprintInfoEvent += on_info;
            try
            {
                var msg = new M2C_SPIRIT_GET_INFO();
                msg.spirit = new Spirit();
                msg.spirit.zhenfas = new List<Zhenfa> { Zhenfa(1, 3), Zhenfa(2, 5) };
                int op = (int)OpCodes_S2C.M2C_SPIRIT_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_SPIRIT_GET_INFO.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, infos);
                Assert.Equal(2, model.sprite_guard_zhenfa_dic.Count);
                Assert.Equal(5, model.sprite_guard_zhenfa_dic[2].gm_lv);
            }
            finally
            {
                model.RecvSprintInfoEvent -= on_info;
                model.OnRestart();
            }
        }
    }
}
