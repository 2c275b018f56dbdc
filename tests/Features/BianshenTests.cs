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

        // a role of another profession takes its transform info too: its suits are its profession's rows of BianshenBase
        // (the stand-in table held only profession 3's, so a profession 1 or 2 role's info stopped at the first suit)
        [Fact]
        public void ServerInfoFillsTheSuitsOfEachProfession()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("BianshenBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "BianshenBase.xml")));
            var model = PluginMM.bianshen.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            try
            {
                foreach (int prof in new[] { 1, 2 })
                {
                    PluginMM.role.model.role.prof = prof;
                    model.suit_list = null;
                    var msg = new M2C_BIANSHEN_GET_INFO();
                    msg.bianshen = new List<bianshen_suit> { Suit(1, 1, 2) };
                    msg.used_suit_id = 0;
                    PanelView.Dispatch(M2C_BIANSHEN_GET_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_BIANSHEN_GET_INFO);
                    Assert.True(model.suit_list.Find(x => x.suit_id == 1).active);
                    Assert.Equal(prof, model.suit_list.Find(x => x.suit_id == 1).base_info.prof);
                }
            }
            finally
            {
                PluginMM.role.model.role = role;
                model.suit_list = null;
            }
        }

        // the main UI's bianshen bar (fight layouts, e.g. the outdoor field) lists the used suit's skills from the role's
        // effects_ex (table SkillBase); before a transform its tap uses the suit's first skill
        [Fact]
        public void SkillBarTapUsesTheSuitsFirstSkill()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("SkillBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "SkillBase.xml")));
            var model = PluginMM.bianshen.model;
            var role = PluginMM.role.model.role;
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            var refined = new UnityEngine.GameObject("UguiRefined(Clone)", typeof(UnityEngine.RectTransform)); // the engine's UI root the bars place themselves by
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => logs.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                PluginMM.role.model.role = new entity.Character();
                var ch = new PackCharacter.Character();
                ch.gcid = 1;
                ch.effects_ex = new PackCharacter.EffectsEx();
                ch.effects_ex.bs_skill = new PackCharacter.BianshenSkill();
                ch.effects_ex.bs_skill.id = 50101;
                ch.effects_ex.bs_skill.level = 1;
                var ex = new PackCharacter.BianshenSkill(); // the suit's follow-up skill
                ex.id = 50102;
                ex.level = 1;
                ch.effects_ex.bs_skills = new List<PackCharacter.BianshenSkill> { ex };
                var attrib = new PackCharacter.M2C_CHARACTER_UPDATE_ATTRIB();
                attrib.ch = ch;
                int op = (int)OpCodes_S2C.M2C_CHARACTER_UPDATE_ATTRIB;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackCharacter.M2C_CHARACTER_UPDATE_ATTRIB.GetPBMsgInfo(), attrib, op)));
                var use = new M2C_BIANSHEN_SUIT_USE();
                use.suit_id = 1;
                op = (int)OpCodes_S2C.M2C_BIANSHEN_SUIT_USE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_BIANSHEN_SUIT_USE.GetPBMsgInfo(), use, op)));
                main_field.SetValue(PluginMM.mainRole, new UnityEngine.GameObject("main_role").AddComponent<ObjBehaviour>());

                go = PanelView.Show("bianshen_skill_bar_root.json", new BianshenSkillBarLogic());
                UnityEngine.Application.logMessageReceived += on_log;
                PluginMM.mainRole.LockInput(true); // the role's fight itself is not part of the bar
                PanelView.Click(go, "skill");
                Assert.Contains("sendskill 50101 bianshen skill 1", logs);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginMM.mainRole.LockInput(false);
                PanelView.Hide(go);
                UnityEngine.Object.Destroy(refined);
                main_field.SetValue(PluginMM.mainRole, main_role);
                PluginMM.role.model.role = role;
                model.used_suitid = 0;
            }
        }
    }
}
