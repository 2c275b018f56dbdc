using System;
using System.Collections.Generic;
using PackSpirit;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet sprite guard: the server's guard formations reach PetSpriteGuardModel through the handlers it registers in
    // OnAppInit, as the game joins it; a break-through answer replaces its formation.
    [Collection("UnityPlayerLoop")]
    public class PetSpriteGuardTests
    {
        static Zhenfa Formation(int id, int gm_lv)
        {
            var z = new Zhenfa();
            z.zhenfa_id = id;
            z.gm_lv = gm_lv;
            z.ay_lv = 0;
            z.gm_exp = 0;
            z.ay_exp = 0;
            return z;
        }

        [Fact]
        public void FormationsFromServerFillModelAndBreakReplacesOne()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.pet_sprite_guard.model;
            int infos = 0, breaks = 0;
            Action on_info = () => infos++;
            Action on_break = () => breaks++;
            model.RecvSprintInfoEvent += on_info;
            model.RecvBreakEvent += on_break;
            try
            {
                var msg = new M2C_SPIRIT_GET_INFO();
                msg.spirit = new Spirit();
                msg.spirit.zhenfas = new List<Zhenfa> { Formation(1, 1), Formation(2, 3) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SPIRIT_GET_INFO,
                    Wire.EncodeDecode(M2C_SPIRIT_GET_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_SPIRIT_GET_INFO)));
                Assert.Equal(1, infos);
                Assert.Equal(2, model.sprite_guard_zhenfa_dic.Count);
                Assert.Equal(3, model.sprite_guard_zhenfa_dic[2].gm_lv);

                var tupo = new M2C_SPIRIT_TUPO();
                tupo.zhenfa_id = 1;
                tupo.sort_id = 1;
                tupo.update_zhenfa = Formation(1, 2);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SPIRIT_TUPO,
                    Wire.EncodeDecode(M2C_SPIRIT_TUPO.GetPBMsgInfo(), tupo, (int)OpCodes_S2C.M2C_SPIRIT_TUPO)));
                Assert.Equal(1, breaks);
                Assert.Equal(2, model.sprite_guard_zhenfa_dic[1].gm_lv);
                Assert.Equal(3, model.sprite_guard_zhenfa_dic[2].gm_lv);
            }
            finally
            {
                model.RecvSprintInfoEvent -= on_info;
                model.RecvBreakEvent -= on_break;
                model.OnRestart();
            }
        }

        // the lineup panel's sprite guard page: its break button asks the server to break the selected pet's guard
        // (the lineup list's fight pet, bar 0, light guard); the network, not yet connected, names what it was handed
        [Fact]
        public void LineupPageBreakButtonSendsBreakForTheSelectedPet()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                LineupView.SendPets();
                PetZhRongMainPanel panel;
                go = LineupView.Show(out panel);
                Assert.Equal(11, panel.GetSelectedCPid());
                Assert.False(LineupView.Find(go, "info0").activeSelf); // no guard formation for bar 0 yet

                UnityEngine.Application.logMessageReceived += on_log;
                LineupView.Click(go, "btnGuangmingMask");
                Assert.Contains(sent, x => x.Contains("C2M_SPIRIT_TUPO"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                LineupView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginMM.pet_sprite_guard.model.OnRestart();
                PluginApp.network = network;
            }
        }
    }
}
