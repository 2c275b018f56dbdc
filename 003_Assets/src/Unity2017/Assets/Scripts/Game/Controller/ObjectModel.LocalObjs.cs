using UnityEngine;
using PackArena;

// 竞技场/奇遇: 按对手的竞技数据在本地创建对手和他的出战宠物 (as HerosControl.AddRobot / AddRobotPet);
// 情缘任务: 在本地创建任务NPC (as AddLocalOther)
partial class ObjectModel
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ObjBehaviour AddLocalNpc(int npc_id, float x, float y)
    {
        var data = new ObjData();
        data.aoi_id = 0;
        data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC;
        data.base_id = npc_id;
        data.pos = PluginMM.scene.GetPos(x, y);

        ObjAppearData appear = ObjUtils.CreateNpcAppearData(npc_id, true);
        if (appear != null)
        {
            data.appear = appear;
            appear.aoi_id = data.aoi_id;
            appear.aoi_type = data.aoi_type;
        }

        return PluginMM.obj.AddObject(data, true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ObjBehaviour AddLocalAreaner(ChArenaDetail info, Vector3 postion)
    {
        var data = new ObjData();
        data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
        data.aoi_id = 0;
        data.pos = PluginMM.scene.GetPos(postion.x, postion.z);
        data.SetObjectHp(info.max_hp, info.max_hp2, info.max_hp3);
        data.speed = info.speed;
        data.fight_attrib = FightAttribFunc.CreateFightAttrib(info);

        var skill_data = new ObjSkillData();
        if (info.arena_skills != null)
        {
            foreach (ChSkillArena skill in info.arena_skills)
                skill_data.AddSkill(skill.skill_id, skill.level);
        }

        var appear = new RoleAppearData();
        appear.prof = info.prof;
        appear.gender = info.gender;
        appear.level = info.level;
        appear.nick = info.nick;
        appear.aoi_type = data.aoi_type;
        appear.max_hp = info.max_hp;
        appear.max_hp_pet_in = info.max_hp2;
        appear.max_hp_pet_out = info.max_hp3;
        appear.avatar_id = info.yifu_avatar_eid;
        appear.weaponid = info.wuqi_eid;
        appear.wing_equip_id = info.wing_base_id;
        appear.shenbing_id = info.shenbing_eid;
        appear.weapon_expire = (int)info.qihun_wuqi;
        appear.partical_expire = (int)info.qihun_yifu;
        appear.hairstyle = info.hairstyle.HasValue ? (int)info.hairstyle.Value : 1;
        appear.hair_color = info.hair_color.HasValue ? (int)info.hair_color.Value : 1;
        appear.cloth_color = info.cloth_color.HasValue ? (int)info.cloth_color.Value : 1;
        data.appear = appear;

        var obj = PluginMM.obj.AddObject(data, true);
        obj.Data._cache_skill_data = skill_data;
        return obj;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ObjBehaviour AddLocalAreanerPet(ObjBehaviour master, ChPetArena pet_info, Vector3 postion, int kill_force, int level)
    {
        var data = new ObjData();
        var appear = new PetAppearData();
        appear.pet_level = pet_info.level;
        appear.star = pet_info.star;
        appear.max_hp = pet_info.max_hp;
        appear.SetBaseId(pet_info.pet_id);
        data.appear = appear;
        data.SetObjectHp(pet_info.max_hp, 0, 0);
        data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET;
        data.base_id = pet_info.pet_id;
        data.fight_attrib = FightAttribFunc.CreateFightAttrib(pet_info, kill_force, level);
        data.master_aoi_id = master.Data.aoi_id;
        data.zhenyin = master.Data.zhenyin;
        data.speed = master.Data.speed;
        data.pos = PluginMM.scene.GetPos(postion.x, postion.z);

        return PluginMM.obj.AddObject(data, true);
    }
}
