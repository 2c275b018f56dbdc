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
