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
        // a harm to the main role (M2C_FIGHT_HARM: ObjectControl.OnFightHarm, RecvFixHarm, OnHit) from a monster while its
        // target was picked automatically turns it on the attacker (MainRoleControl's MainRoleOrPetBeAttackedEvent,
        // FightWithMainRole): OnHit calls the attacked event's delegate field, which the event never kept
        [Fact]
        public void HarmFromAMonsterMakesItTheTarget()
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
            data.base_id = 29044;
            if (!DB.MonsterBaseMap.HasKey(29044))
                DB.MonsterBaseMap.Add(29044, new MonsterBase { id = 29044, monster_sort_id = 1 });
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

        // the main role's harm to a monster (M2C_FIGHT_HARM on the monster) while its target was picked automatically turns
        // it on the monster hit (MainRoleControl's MainRoleOrPetAttackEnemyEvent, FightWithMainRole): OnHit calls the
        // attack event's delegate field, which the event never kept
        [Fact]
        public void HarmToAMonsterMakesItTheTarget()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            var role = PluginMM.role.model.role;
            var config = BaseApp.config;
            BaseApp.config = new UnityEngine.GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
            BaseApp.config.show_fight_text = false;
            PluginMM.role.model.role = new Character { prof = 1 };
            List<ObjBehaviour> objs = ShengBeiTests.PlayersInCity(1, 83);
            ObjBehaviour.InitScene(); // the main role's aoi id, as a scene entry sets it
            var data = new ObjData();
            data.aoi_id = 84;
            data.aoi_type = AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER;
            data.base_id = 29044;
            if (!DB.MonsterBaseMap.HasKey(29044))
                DB.MonsterBaseMap.Add(29044, new MonsterBase { id = 29044, monster_sort_id = 1 });
            data.SetObjectHp(100, 0, 0);
            ObjBehaviour monster = PluginMM.obj.AddObject(data, false);
            objs[1].Data.appear = new RoleAppearData { gcid = 83, nick = "Bob", prof = 1, gender = 2, level = 12 };
            monster.Data.appear = new MonsterAppearData();
            try
            {
                main_field.SetValue(PluginMM.mainRole, objs[0]);
                PluginMM.mainRole.SetTarget(objs[1], true); // picked automatically
                monster.RecvFixHarm(objs[0], 1, -30, 70, 0);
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
    }
}
