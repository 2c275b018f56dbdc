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
    }
}
