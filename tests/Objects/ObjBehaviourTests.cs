using Xunit;

namespace Tests.Objects
{
    using Assert = Xunit.Assert;

    // Scene objects: after the scene is entered (ObjectControl.InitScene), ObjectControl.AddObject makes the GameObject
    // with its ObjBehaviour from the object's data the server sends.
    [Collection("UnityPlayerLoop")]
    public class ObjBehaviourTests
    {
        [Fact]
        public void ObjectDiesWhenItsHpReachesZero()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            // the main city entered as main role 1 (what the scene-enter message sets), other players hidden by the
            // system setting: they are added without their appearance
            var scene = new entity.SceneBase();
            scene.scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY;
            PluginMM.scene.model.scene_base = scene;
            PluginMM.scene.model.my_aoi_id = 1;
            PluginMM.obj.InitScene();
            PluginMM.obj.OtherAppearVisibleSetting = false;

            var data = new ObjData();
            data.aoi_id = 1001;
            data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
            data.SetObjectHp(100, 0, 0);
            ObjBehaviour obj = PluginMM.obj.AddObject(data, false);
            Assert.Same(obj, PluginMM.obj.GetObject(1001, false));
            Assert.False(obj.IsDead);

            obj.SetObjectHp(0);
            Assert.True(obj.IsDead);
        }

        // a role whose inner pet carries the stronger rune effects keeps them when the fight refreshes them
        // (ObjBehaviour.RefreshPetRune, at each skill): the outer pet's weaker ones do not replace them
        [Fact]
        public void StrongerInnerPetRuneEffectsStayAfterRefresh()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var scene = new entity.SceneBase();
            scene.scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY;
            PluginMM.scene.model.scene_base = scene;
            PluginMM.scene.model.my_aoi_id = 1;
            PluginMM.obj.InitScene();

            var data = new ObjData();
            data.aoi_id = 1002;
            data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
            data.SetObjectHp(100, 50, 50);
            ObjBehaviour obj = PluginMM.obj.AddObject(data, false);
            var pet_in = new entity.ChPet();
            pet_in.rune_special_effects.rune_no_dead = 0.5f;
            pet_in.rune_special_effects.rune_reduce_harm_perc = 0.3f;
            var pet_out = new entity.ChPet();
            pet_out.rune_special_effects.rune_no_dead = 0.1f;
            obj.pet_in_attrib = pet_in;
            obj.pet_out_attrib = pet_out;

            obj.RefreshPetRune();
            Assert.Equal(0.5f, obj.RuneEffect.rune_no_dead);
            Assert.Equal(0.3f, obj.RuneEffect.rune_reduce_harm_perc);
        }

        // a local heal (ObjData.LocalChangeHp, as the local fight heals) of a role without pets raises its own hp (it
        // went to the missing outer pet's pool: the hp stayed, the total grew)
        [Fact]
        public void LocalHealOfARoleWithoutPetsRaisesItsHp()
        {
            var data = new ObjData();
            data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
            data.appear = new RoleAppearData { max_hp = 1000 };
            data.SetObjectHp(500, 0, 0);
            byte hp_index;
            Assert.Equal(600, data.LocalChangeHp(100, out hp_index, false));
            Assert.Equal(600, data.hp);
            Assert.Equal(600, data.left_hp);
        }

        // a monster that reached its target looks around it for a free spot to strike from (ObjBehaviour._Fight_FindEmptyPos,
        // after _MoveToTarget in _OnAction_Attack): when the first sampled angle fails the check, the next ones are tried;
        // the first angle closed the search, so no spot was found
        [Fact]
        public void FreeAttackSpotIsFoundPastAFailedFirstAngle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var scene = new entity.SceneBase();
            scene.scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY;
            PluginMM.scene.model.scene_base = scene;
            PluginMM.scene.model.my_aoi_id = 1;
            PluginMM.obj.InitScene();

            var data = new ObjData();
            data.aoi_id = 1003;
            data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER; // the search is the same for any attacker
            data.SetObjectHp(100, 0, 0);
            ObjBehaviour monster = PluginMM.obj.AddObject(data, false);
            data = new ObjData();
            data.aoi_id = 1004;
            data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
            data.SetObjectHp(100, 0, 0);
            ObjBehaviour target = PluginMM.obj.AddObject(data, false);
            try
            {
                monster.Data.pos = new UnityEngine.Vector3(1000f, 0f, 1000f);
                target.Data.pos = UnityEngine.Vector3.zero;
                int checks = 0;
                ObjBehaviour.CheckHandler check = () => ++checks > 1; // the first angle's check fails
                var find = typeof(ObjBehaviour).GetMethod("_Fight_FindEmptyPos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var it = (System.Collections.IEnumerator)find.Invoke(monster, new object[] { target, 5f, check });
                while (it.MoveNext()) { }
                var near = (UnityEngine.Vector3)typeof(ObjBehaviour).GetField("target_near_pos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(monster);
                Assert.Equal(2, checks);
                Assert.Equal(5f, UnityEngine.Vector2.Distance(new UnityEngine.Vector2(near.x, near.z), UnityEngine.Vector2.zero), 3);
            }
            finally
            {
                PluginMM.obj.RemoveObject(1003);
                PluginMM.obj.RemoveObject(1004);
            }
        }

        // a flying skill effect (ObjBehaviour.AddAttackParticle, speed > 0) comes from the pursue-effect manager that
        // PluginApp.Init creates, which keeps its effects for reuse: one still in flight is not handed out again
        [Fact]
        public void PursueEffectInFlightIsNotReused()
        {
            var mgr = PursueEffectManager.CreateInstance("3D/UI3D_1/PursueEffectUI1");
            var eff = mgr.AddEffect("Effect/skill_common/fmxtt_zdgd", UnityEngine.Vector3.zero, null, 1f, 7f, 0f, null, null, true);
            Assert.False(eff.released);
            Assert.NotSame(eff, mgr.AddEffect("Effect/skill_common/fmxtt_zdgd", UnityEngine.Vector3.zero, null, 1f, 7f, 0f, null, null, true));
            mgr.ClearCache();
        }
    }
}
