extern alias server;
using System.Collections.Generic;
using entity;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Fight: what the server's fight answers do to the main role and its target in a fight scene.
    [Collection("UnityPlayerLoop")]
    public class FightTests
    {
        // a harm (M2C_FIGHT_HARM: ObjectControl.OnFightHarm, RecvFixHarm, OnHit) between the main role and a monster, while
        // its target was picked automatically, turns it on the monster, the attacker (MainRoleOrPetBeAttackedEvent) or the
        // one hit (MainRoleOrPetAttackEnemyEvent; MainRoleControl's FightWithMainRole): OnHit calls the events' delegate
        // fields, which the events never kept
        [Fact]
        public void HarmBetweenTheMainRoleAndAMonsterMakesItTheTarget()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            var role = PluginMM.role.model.role;
            var config = BaseApp.config;
            BaseApp.config = new UnityEngine.GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
            BaseApp.config.show_fight_text = false;
            PluginMM.role.model.role = new Character { prof = 1 };
            List<ObjBehaviour> objs = ShengBeiTests.PlayersInCity(1, 81);
            ObjBehaviour.InitScene(); // the main role's aoi id, as a scene entry sets it
            var data = new ObjData();
            data.aoi_id = 82;
            data.aoi_type = AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER;
            data.base_id = 30001; // the shipped monster (sort 1)
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("MonsterBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "MonsterBase.xml")));
            data.SetObjectHp(100, 0, 0);
            ObjBehaviour monster = PluginMM.obj.AddObject(data, false);
            objs[1].Data.appear = new RoleAppearData { gcid = 81, nick = "Bob", prof = 1, gender = 2, level = 12 };
            monster.Data.appear = new MonsterAppearData();
            try
            {
                main_field.SetValue(PluginMM.mainRole, objs[0]);
                PluginMM.mainRole.SetTarget(objs[1], true); // picked automatically
                objs[0].RecvFixHarm(monster, 1, -30, 70, 0);
                Assert.Same(monster, PluginMM.mainRole.GetMainRoleTarget());
                PluginMM.mainRole.SetTarget(objs[1], true);
                monster.RecvFixHarm(objs[0], 1, -30, 40, 0);
                Assert.Same(monster, PluginMM.mainRole.GetMainRoleTarget());
            }
            finally
            {
                PluginMM.mainRole.SetTarget(null, false);
                main_field.SetValue(PluginMM.mainRole, main_role);
                PluginMM.role.model.role = role;
                BaseApp.config = config;
                foreach (ObjBehaviour obj in new[] { objs[0], objs[1], monster })
                    PluginMM.obj.RemoveObject(obj.Data.aoi_id);
            }
        }

        // the main role's target dies (M2C_GAMEOBJ_DEAD, then the object's death step): the main role lets it go, so the
        // main UI's target frame (TargetInfoLogic) hides instead of keeping the dead one; ObjBehaviour._Die never marked
        // the death as shown, so IsAnimDie, which UpdateTarget waits for, stayed false
        [Fact]
        public void DeadTargetIsLetGo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var update_target = PluginMM.mainRole.GetType().GetMethod("UpdateTarget", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new Character { prof = 1 };
            List<ObjBehaviour> objs = ShengBeiTests.PlayersInCity(1, 83);
            objs[1].Data.appear = new RoleAppearData { gcid = 83, nick = "Bob", prof = 1, gender = 2, level = 12 };
            try
            {
                main_field.SetValue(PluginMM.mainRole, objs[0]);
                PluginMM.mainRole.SetTarget(objs[1], false);
                var dead = new PackFight.M2C_GAMEOBJ_DEAD();
                dead.aoi_id = 83;
                PanelView.Dispatch(PackFight.M2C_GAMEOBJ_DEAD.GetPBMsgInfo(), dead, OpCodes_S2C.M2C_GAMEOBJ_DEAD);
                objs[1].StartDie(true); // ObjectControl's death step, once the death time has come
                update_target.Invoke(PluginMM.mainRole, null);
                Assert.Null(PluginMM.mainRole.GetMainRoleTarget());
            }
            finally
            {
                PluginMM.mainRole.SetTarget(null, false);
                main_field.SetValue(PluginMM.mainRole, main_role);
                PluginMM.role.model.role = role;
                foreach (ObjBehaviour obj in objs)
                    PluginMM.obj.RemoveObject(obj.Data.aoi_id);
            }
        }
    }
}
