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
        [Fact]
        public void RoleSkillsFromTheServerGiveTheMainRolesSkillLevels()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("SkillBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "SkillBase.xml")));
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
            }
            finally
            {
                model.OnRestart();
            }
        }

        // the role panel's skill page (SkillinfoUILogic) on the children its code looks up: the server's master-skill
        // answer (M2C_MASTERSKILL_INFO) redraws its master groups and their level total (udpateMasterSkill, which
        // nothing subscribed to the model's OnMasterUpdate)
        [Fact]
        public void MasterSkillAnswerRedrawsTheSkillPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LineupView.Ready();
            var model = PluginMM.skill.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var skill_base = new entity.MasterSkill { skill_id = 7001, skill_type = 2 }; // a group shown folded
            DB.MasterSkillList.Add(skill_base);
            var root = LineupView.Node(null, "skill_page");
            foreach (string n in new[] { "LeftList/Shenghuo/List", "LeftList/SkillBase/List" })
                LineupView.Node(root, n).AddComponent<UnityEngine.UI.List>();
            var group = LineupView.Node(root, "Master/MasterList/group"); // the master list's item prototype
            group.AddComponent<UnityEngine.EventSystems.UIState>();
            LineupView.Node(group, "GroupName").AddComponent<UnityEngine.UI.Text>();
            LineupView.Node(group, "List").AddComponent<UnityEngine.UI.List>();
            LineupView.Node(group, "checkedmaster").AddComponent<UnityEngine.UI.Toggle>();
            group.SetActive(false);
            var list = group.transform.parent.gameObject.AddComponent<UnityEngine.UI.List>();
            list.item_proto_id = "group";
            var title = LineupView.Node(root, "Master/Title").AddComponent<UnityEngine.UI.Text>();
            var page = new SkillinfoUILogic();
            try
            {
                typeof(mygui2.UILogic).GetMethod("Bind1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(page, new object[] { root });
                root.SetActive(true);
                LineupView.Find(root, "Master").SetActive(true); // its master tab chosen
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
                DB.MasterSkillList.Remove(skill_base);
                model.master_skill_list = null;
                model.master_pagelist = null;
                model.master_level = 0;
                PluginMM.role.model.role = role;
            }
        }
    }
}
