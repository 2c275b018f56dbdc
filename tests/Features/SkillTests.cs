extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackSkill;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Skill: the role's skills from the server (M2C_CH_SKILL_SKILLS_INFO_GET) reach SkillModel, whose skill data is
    // what MainRoleControl hands the main role's fight code (ObjData.GetSkillDataHandler) for the skill levels.
    [Collection("UnityPlayerLoop")]
    public class SkillTests
    {
        static string Table(string type)
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            return File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", type + ".xml"));
        }

        [Fact]
        public void RoleSkillsFromTheServerGiveTheMainRolesSkillLevels()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            DB.ParseAndInitCsvData("SkillBase", Table("SkillBase"));
            var model = PluginMM.skill.model;
            try
            {
                var skill = new ChSkill();
                skill.skill_id = 50101;
                skill.level = 3;
                var msg = new M2C_CH_SKILL_SKILLS_INFO_GET();
                msg.arr_ch_skill = new List<ChSkill> { skill };
                // handed on as decoded: the message's field names are hidden strings, the codec cannot encode them
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_SKILL_SKILLS_INFO_GET, msg));
                Assert.Equal(3, model.GetSkillData().GetLevel(50101));
                // the skill's upgrade reaches the skill data already handed out (was still 3)
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_SKILL_UPGRADE, new M2C_CH_SKILL_UPGRADE { skill_id = 50101, level = 4 }));
                Assert.Equal(4, model.GetSkillData().GetLevel(50101));
            }
            finally
            {
                model.OnRestart();
            }
        }

        // the role panel's skill page (SkillinfoUILogic, skillInfoUI in mainrolepanel.json): the server's master-skill
        // answer (M2C_MASTERSKILL_INFO) redraws its master groups and their level total (udpateMasterSkill, which
        // nothing subscribed to the model's OnMasterUpdate)
        [Fact]
        public void MasterSkillAnswerRedrawsTheSkillPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.skill.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            DB.ParseAndInitCsvData("MasterSkill", Table("MasterSkill")); // 7001: a group shown folded
            var root = PanelView.Load("mainrolepanel.json");
            var master = PanelView.Find(root, "Master");
            var list = PanelView.Find(master, "MasterList").GetComponent<UnityEngine.UI.List>();
            var title = master.transform.Find("Title").GetComponent<UnityEngine.UI.Text>();
            var page = new SkillinfoUILogic();
            try
            {
                PanelView.Bind(page, PanelView.Find(root, "skillInfoUI"));
                master.SetActive(true); // its master tab chosen
                Assert.Equal("", title.text);
                var msg = new PackMasterSkill.M2C_MASTERSKILL_INFO();
                msg.details = new List<PackMasterSkill.master_skill_detail> { new PackMasterSkill.master_skill_detail { masterskill_id = 7001, level = 4 } };
                msg.cur_exp = 0;
                int op = (int)OpCodes_S2C.M2C_MASTERSKILL_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackMasterSkill.M2C_MASTERSKILL_INFO.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, list.ItemCount);
                Assert.Equal(Lang.GetString("master_skill_tips", 4, 0), title.text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.master_skill_list = null;
                model.master_pagelist = null;
                model.master_level = 0;
                PluginMM.role.model.role = role;
            }
        }

        // the skill page's master tab marks a master skill the role's experience can raise: the experience update
        // (M2C_CHARACTER_UPDATE_ATTRIB) passing its cost now counts (RoleModel raised RoleExpUpEvent before storing the
        // new experience, so SkillModel's red flag read the old one, one update late)
        [Fact]
        public void ExpUpdateMarksTheMasterTab()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.skill.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { level = 1, exp = 50 };
            var scene_base = PluginMM.scene.model.scene_base;
            DB.ParseAndInitCsvData("SceneBase", Table("SceneBase"));
            PluginMM.scene.model.scene_base = DB.SceneBaseMap[10021]; // the main city (sort 1): no exp fly text
            DB.ParseAndInitCsvData("MasterSkill", Table("MasterSkill")); // 7001's first level costs 100 exp
            var open = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
            open.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { new PackOpenFunc.OpenFuncInfo { open_func_id = 185, condition = 1 } };
            int op = (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO;
            var root = PanelView.Load("mainrolepanel.json");
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), open, op)));
                model.master_skill_list = new List<PackMasterSkill.master_skill_detail> { new PackMasterSkill.master_skill_detail { masterskill_id = 7001, level = 0 } };
                var msg = new PackCharacter.M2C_CHARACTER_UPDATE_ATTRIB { ch = new PackCharacter.Character { gcid = 10001, exp = 150 } };
                op = (int)OpCodes_S2C.M2C_CHARACTER_UPDATE_ATTRIB;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackCharacter.M2C_CHARACTER_UPDATE_ATTRIB.GetPBMsgInfo(), msg, op)));
                PanelView.Bind(new SkillinfoUILogic(), PanelView.Find(root, "skillInfoUI"));
                Assert.True(mygui2.UILogic.HasFlag("CopyWaitTag"));
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                mygui2.UILogic.RemoveFlag("CopyWaitTag");
                MainRolePanel.AddLeftFlags("btn_skill_master", false); // the main UI's mark the same check set
                model.master_skill_list = null;
                model.master_redflag = false;
                PluginMM.role.model.role = role;
                PluginMM.scene.model.scene_base = scene_base;
                PluginMM.func_open.model.OnRestart();
            }
        }

        // the skill page's super skills show the one on the slot and their levels' texts: the server's slot answer to
        // the page's own Shangzhen click (M2C_CH_SKILL_SLOT_UPDATE) and a skill's upgrade (M2C_CH_SKILL_UPGRADE) redraw
        // them (updateview, which nothing subscribed to the model's SlotListChangeEvent and OnSkillUpgrade)
        [Fact]
        public void SlotAnswerRedrawsTheSuperSkillPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.skill.model;
            DB.ParseAndInitCsvData("SkillBase", Table("SkillBase")); // the super skills 7101 and 7102, both for slot 5
            DB.ParseAndInitCsvData("SkillDetail", Table("SkillDetail"));
            foreach (entity.SkillDetail d in DB.SkillDetailList) // as DB.PostLoad_CreateRole maps them
            {
                if (!DB.SkillDetailDict.ContainsKey(d.skill_id))
                    DB.SkillDetailDict[d.skill_id] = new Dictionary<int, entity.SkillDetail>();
                DB.SkillDetailDict[d.skill_id][d.skill_level] = d;
            }
            var info = new M2C_CH_SKILL_SKILLS_INFO_GET();
            info.arr_ch_skill = new List<ChSkill> { new ChSkill { skill_id = 7101, level = 1 }, new ChSkill { skill_id = 7102, level = 1 } };
            var root = PanelView.Load("mainrolepanel.json");
            var page_go = PanelView.Find(root, "skillInfoUI");
            var list = PanelView.Find(root, "Shenghuo").transform.Find("List").GetComponent<UnityEngine.UI.List>(); // the super skills
            var page = new SkillinfoUILogic();
            try
            {
                // handed on as decoded: the messages' field names are hidden strings, the codec cannot encode them
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_SKILL_SKILLS_INFO_GET, info));
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_SKILL_SLOT_GET, new M2C_CH_SKILL_SLOT_GET { arr_skill_id = new List<int> { 7101 } }));
                PanelView.Bind(page, page_go);
                typeof(SkillinfoUILogic).GetField("m_skillSelect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(page, "SuperSkill"); // its super tab chosen
                page_go.SetActive(false);
                page_go.SetActive(true); // shown with its tab chosen
                Assert.True(list.GetItem(0).GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.Equal("level 1", PanelView.Find(list.GetItem(0), "effect").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_SKILL_SLOT_UPDATE, new M2C_CH_SKILL_SLOT_UPDATE { skill_id = 7102, order_by = 5 }));
                Assert.False(list.GetItem(0).GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.True(list.GetItem(1).GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_SKILL_UPGRADE, new M2C_CH_SKILL_UPGRADE { skill_id = 7101, level = 2 }));
                Assert.Equal("level 2", PanelView.Find(list.GetItem(0), "effect").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.OnRestart();
            }
        }

        // the fight layout's skill bar (skill_bar_root.json) locks a slot's skill below its open level as it shows; the
        // role's level up in the fight (M2C_CHARACTERS_UPGRADE_LEVEL, RoleLevelUpEvent) now redraws it, so the skill
        // opened at the new level unlocks (SkillBarLogic.UpdateUI was subscribed to nothing)
        [Fact]
        public void LevelUpUnlocksTheSkillBarsSlot()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { level = 1 };
            var model = PluginMM.skill.model;
            DB.ParseAndInitCsvData("SkillBase", Table("SkillBase"));
            model.slot_base = new List<entity.SkillBase> { DB.SkillBaseMap[10291] }; // slot 2's skill, open from level 2
            var objs = ShengBeiTests.PlayersInCity(86);
            if (App.sdk == null)
                App.sdk = new DefaultSdk(); // as App's start makes it (the level up's rating check reads it)
            var refined = new UnityEngine.GameObject("UguiRefined(Clone)", typeof(UnityEngine.RectTransform)); // the engine's UI root the bars place themselves by
            UnityEngine.GameObject go = null;
            try
            {
                main_field.SetValue(PluginMM.mainRole, objs[0]);
                go = PanelView.Show("skill_bar_root.json", new mainui.SkillBarLogic());
                UnityEngine.GameObject lock_go = PanelView.Find(PanelView.Find(go, "skill_2"), "panel_lock");
                Assert.True(lock_go.activeSelf);
                PluginMM.role.model.role.level = 2;
                GlobalAnim.Start(); // the level-up effect waits, as while a show plays (no main UI here)
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.M2C_CHARACTERS_UPGRADE_LEVEL, true, new System.Collections.Hashtable()));
                Assert.False(lock_go.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                main_field.SetValue(PluginMM.mainRole, main_role);
                PluginMM.role.model.role = role;
                model.slot_base = null;
                PluginMM.obj.RemoveObject(objs[0]);
                UnityEngine.Object.DestroyImmediate(refined);
                GlobalAnim.OnRestart();
            }
        }
    }
}
