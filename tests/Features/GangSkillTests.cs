extern alias server;
using System.Collections.Generic;
using PackGang;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang skill: the server's skill list reaches GangSkillModel through the handler it registers in OnAppInit,
    // with each skill's effect values and the ratios the skill page reads.
    [Collection("UnityPlayerLoop")]
    public class GangSkillTests
    {
        static PackGang.GangSkill Skill(ushort id, ushort level, int silver, int attack)
        {
            var s = new PackGang.GangSkill();
            s.id = id;
            s.level = level;
            s.upgrade_silver = silver;
            s.base_effect_values = new Effects();
            s.base_effect_values.max_attack = attack;
            s.base_effect_values.min_attack = attack / 2;
            s.job_effect_values = new Effects();
            s.job_effect_values.dodge = 3;
            return s;
        }

        [Fact]
        public void SkillInfoAnswerReachesModelAndUpdateReplacesOneSkill()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            if (role_model.role == null)
                role_model.role = new entity.Character();
            var model = PluginMM.gangskill.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnUpdateSkill += on_update;
            try
            {
                var msg = new M2C_GANG_GET_SKILL_INFO();
                msg.gang_id = 77;
                msg.member_cid = 10001;
                msg.arr_gang_skill = new List<PackGang.GangSkill> { Skill(1, 2, 500, 40), Skill(2, 0, 100, 0) };
                msg.skill_effect_ratio = new Effects();
                msg.skill_effect_ratio.max_attack = 7;
                msg.skill_job_effect_ratio = new List<float> { 0f, 0.1f, 0.2f, 0.5f };
                int opcode = (int)OpCodes_S2C.M2C_GANG_GET_SKILL_INFO;
                object decoded = Wire.EncodeDecode(M2C_GANG_GET_SKILL_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.GangSkillInfo.Count);
                var first = model.GetGangSkillinfoByid(1);
                Assert.Equal(2, first.level);
                Assert.Equal(500, first.upgrade_silver);
                Assert.Equal(40, first.base_effect_values.max_attack);
                Assert.Equal(20, first.base_effect_values.min_attack);
                Assert.Equal(3, first.job_effect_values.dodge);
                Assert.Equal(7, model.skillbaseeffect.max_attack);
                Assert.Equal(4, model.jobSkillAdd.Count);
                Assert.Null(model.GetGangSkillinfoByid(9));

                // one skill's upgrade: only that skill changes
                var upd = new M2C_GANG_SKILL_UPDATE();
                upd.gang_skill = Skill(2, 1, 150, 12);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_GANG_SKILL_UPDATE, upd));
                Assert.Equal(2, updates);
                Assert.Equal(1, model.GetGangSkillinfoByid(2).level);
                Assert.Equal(12, model.GetGangSkillinfoByid(2).base_effect_values.max_attack);
                Assert.Equal(2, model.GetGangSkillinfoByid(1).level);
            }
            finally
            {
                model.OnUpdateSkill -= on_update;
                model.GangSkillInfo.Clear();
                role_model.role = old_role;
            }
        }

        // The gang panel's skill page lists the server's skills against the gang's level, and a skill's upgrade
        // button, with the silver it costs, sends the upgrade request.
        [Fact]
        public void SkillPageListsTheSkillsAndItsButtonSendsTheUpgrade()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            if (DB.GangSkillBaseList.Count == 0)
                DB.ParseAndInitCsvData("GangSkillBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "GangSkillBase.xml")));
            var gang = PluginMM.gang.model;
            var old_info = gang.GangInfo;
            var old_member = gang.RoleGangInfo;
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>(); // the panel's shop page (shop 1)
            var sent = new List<string>();
            var restore = PanelView.WatchSends("C2B_GANG_UPGRADE_SKILL", sent);
            GangPanel panel;
            var go = PanelView.Show("gangpanel.json", out panel);
            int silver = PluginMM.role.model.role.silver;
            try
            {
                gang.GangInfo = new entity.Gang { level = 3 };
                gang.RoleGangInfo = new entity.GangMember { gang_job = 1 };
                PluginMM.role.model.role.silver = 1000;
                var msg = new M2C_GANG_GET_SKILL_INFO();
                msg.gang_id = 77;
                msg.member_cid = 10001;
                msg.arr_gang_skill = new List<PackGang.GangSkill> { Skill(1, 2, 500, 40), Skill(2, 0, 100, 0), Skill(3, 0, 100, 0) };
                msg.skill_effect_ratio = new Effects();
                msg.skill_job_effect_ratio = new List<float> { 0f, 0.1f, 0.2f, 0.5f };
                PanelView.Dispatch(M2C_GANG_GET_SKILL_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_GANG_GET_SKILL_INFO);
                UnityEngine.GameObject item = null;
                foreach (UnityEngine.Transform t in PanelView.Find(go, "gang_skill_list").transform)
                    if (t.gameObject.activeSelf && item == null)
                        item = t.gameObject;
                Assert.Equal("2/3", PanelView.Find(item, "gang_skillevel").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(item, "gang_skill_clickbtn");
                Assert.Contains(sent, x => x.Contains("C2B_GANG_UPGRADE_SKILL"));
            }
            finally
            {
                PluginMM.role.model.role.silver = silver;
                PanelView.Hide(go);
                restore();
                gang.GangInfo = old_info;
                gang.RoleGangInfo = old_member;
                PluginMM.gangskill.model.GangSkillInfo.Clear();
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }
    }
}
