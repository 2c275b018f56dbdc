/*
 * Extends the object behaviour with HP changes, action selection, map-mask reactions, arena
 * transformation and patrol commands. An HP change on a local-AI object is applied on the spot
 * through LocalChangeHp and RecvFixHarm. On any other object the change is sent to the fight
 * model. Action helpers read from and write to the act_info of the current main-task data, and
 * only player or robot objects store actions. Bianshen copies an arena record into Data, the role
 * appearance data, the skill data and the pet attributes, then refreshes the HP display and the
 * appearance.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;

public partial class ObjBehaviour : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Subscribers are added to and removed from the dzn delegate, so they share its invocation
    /// list.
    /// </summary>
    public static event Action<ObjBehaviour> MainRoleOrPetAttackEnemyEvent { add { dzn += value; } remove { dzn -= value; } } // OnHit calls dzn
	
#region fix_harm
    public void OnFixHarm(int change_hp)
    {
		OnFixHarm(change_hp, 0);
    }

	/// <summary>
	/// Objects that are not fighters are skipped, and so is damage (a negative change) on an object
	/// that cannot be attacked.
	/// </summary>
	public void OnFixHarm(int change_hp, int change_hp_perc, bool relive_pet = false)
	{
		byte status = 0;
		int result_hp = 0;
		long target_hp = 0;
		
		if (Data == null || ObjUtils.IsFighter(Data.aoi_type) == false)
			return;

		if (change_hp < 0 && IsCanBeAttack() == false)
			return;

		// For a player or robot, the percentage base is max_hp plus the inner and outer pet HP. If
		// appear is not RoleAppearData, nothing is applied.
		target_hp = Data.max_hp;

		if (ObjUtils.IsPlayerOrRobot(Data.aoi_type) && Data.appear != null)
		{
			RoleAppearData appear_data = Data.appear as RoleAppearData;
			if (appear_data == null)
				return;

			target_hp += appear_data.max_hp_pet_in;
			target_hp += appear_data.max_hp_pet_out;
		}

		// 按比例加成的血量计算
		change_hp += (int)((change_hp_perc / 100.0f) * target_hp);

		// A non-local object only sends the flat amount with the percentage already folded in. For
		// example, 10 percent of a 5000 base adds 500, and the cast to int truncates any fraction.
		if (_is_local_ai == false)
		{
			PluginMM.fight.model.SendFixHarm(change_hp);
			return;
		}

		// LocalChangeHp may adjust change_hp by ref, so RecvFixHarm and the floating text show the
		// amount actually applied. result_hp stays 0 here.
		LocalChangeHp(ref change_hp, out status, false);
		RecvFixHarm(null, status, change_hp, Data.GetDataHp(status), result_hp, null);
		PluginApp.fight_text_panel.ShowBeAttack(this, ChEffectInfo.TEffectType.cap_hp, change_hp, result_hp);
	}

	// 各种原因导致的血量增加（药、HT回复等所有给自己增加的）
	public void OnLocalSupply(int hp, bool relive_ht)
	{
		Assert.AssertTrue(_is_local_ai);	// 必须是本地处理的才加血

		// The assert only reports the problem, so this return still blocks supply on a non-local
		// object.
		if (_is_local_ai == false)
			return;

		byte status;
		LocalChangeHp(ref hp, out status, relive_ht);

		RecvFixHarm(null, status, hp, Data.GetDataHp(status), 0, null);
	}
	
#endregion

	// 设置为主角行为
	public void SetAsMainRole()
	{
		// The main aoi id is stored before the layer change, so lookups of the main role match
		// this object.
		_main_aoi_id = Data.aoi_id;

		GameObjectUtils.SetLayerRecursively(gameObject, 22, 7340032u);
	}

#region 随机站立

	// 角色随机动作
	private ActionInfo GetActionForPet()
	{
		ActionInfo act = act_idle;

		List<object> tasks = _main_task.GetTmpDatas();
		
		TaskData task = null;
		// The scan runs from the last temp data back to the first and stops at the first TaskData
		// that has an act_info. If none has one, act_idle is used.
		for (int i = tasks.Count - 1; i >= 0; --i)
		{
			task = tasks[i] as TaskData;
			
			if (task != null && task.act_info != null)
			{
				act = task.act_info;
				break;
			}
		}
		
		// An idle result is replaced by an attack with no target while XuanFengzhan or a
		// restriction is active. Both branches build the same action.
		if (act.type != ActionType.Idle)
		{
			return act;
		}

		if (InXuanFengzhan())
		{
			act = new ActionInfo();
			act.type = ActionType.Attack;
			act.obj = null;
			act.pos = Vector3.zero;
		}

		if (IsRestric())
		{
			act = new ActionInfo();
			act.type = ActionType.Attack;
			act.obj = null;
			act.pos = Vector3.zero;
		}
		
		return act;
	}
#endregion

	private void SetCurrentAction(ActionInfo act)
	{
		if (ObjUtils.IsPlayerOrRobot(Data.aoi_type) == false)
		{
			return;
		}
		
		// The action is only stored when the main task is current. Otherwise an error is logged.
		if (_main_task.IsCurrent)
		{
			GetTaskData(true).act_info = act;
		}
		else
		{
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429904));
		}
	}

	private void SetCurrentAction(ActionType type, ObjBehaviour obj, float x, float y)
	{
		if (ObjUtils.IsPlayerOrRobot(_data.aoi_type) == false)
		{
			return;
		}

		Vector3 offset = Vector3.zero;
		// Only MovePos turns x and y into a scene position. Every other type keeps Vector3.zero.
		if (type == ActionType.MovePos)
		{
			offset = PluginMM.scene.GetPos(x, y);
		}
		
		ActionInfo act = new ActionInfo();
		act.type = type;
		act.obj = obj;
		act.pos = offset;

		SetCurrentAction(act);
	}

    //展示泡泡。
	private void ShowMainRoleBubbles(string lang_id)
	{
		if (IsMainRole)
		{
			return;
		}

        Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429972));
	}

	public void OnMapMaskChange()
	{
		// The method continues only for the main role while it is moving.
		bool ret = IsMainRole ? !IsMoving : true;
		if (ret)
			return;

		// Under the named command, the stop is deferred by setting _map_mask_change. Under any
		// other command, movement stops at once.
		if (!IsCommandName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429340)))
		    StopMove();
		else
			_map_mask_change = true;
	}

	public void Bianshen(PackArena.ChArenaDetail target_info)
	{
		long pet_in_max_hp = 0;
		long pet_out_max_hp = 0;
		long dragon_max_hp = 0;

		BeOtherRole = true;

		if (target_info.heti_ch_pets != null && target_info.heti_ch_pets.Count > 0)
		{
			pet_in_max_hp = target_info.heti_ch_pets[0].max_hp;

			if (target_info.heti_ch_pets.Count > 1)
			{
				//灰色特效外观不显示龙炎特效
				if (PluginMM.scene.CurrentBehavior.DragonFightEffectEnable() &&
				    target_info.effects_ex != null &&
				    target_info.effects_ex.dragon_kai != null)
				{
					// Dragon HP is dragon_kai / 2000 times the second pet's fight_capacity. For
					// example, 1000 and 40000 give 20000, which is added to the outer pet HP.
					dragon_max_hp = (long)(target_info.effects_ex.dragon_kai.Value / 2000f * target_info.heti_ch_pets[1].fight_capacity);
				}

				pet_out_max_hp = target_info.heti_ch_pets[1].max_hp + dragon_max_hp;
			}
		}

		Data.SetObjectHp(target_info.max_hp, pet_in_max_hp, pet_out_max_hp);
		Data.speed = target_info.speed / 1000.0f;

		// Fight属性
		Data.fight_attrib = FightAttribFunc.CreateFightAttrib(target_info);

		// 技能
		List<PackArena.ChSkillArena> arena_skills = target_info.arena_skills;

		ObjSkillData skill_data = new ObjSkillData();
		
		bool has_normal_skill = false;
		// Only the first skill of normal sort is kept. Every other skill is added.
		foreach (var skill in arena_skills)
		{
			if (DB.SkillBaseMap[skill.skill_id].sort_id == (int)ChSkill.Type.normal)
			{
				if (has_normal_skill)
					continue;

				has_normal_skill = true;
			}
	
			skill_data.AddSkill(skill.skill_id, skill.level);
		}

		RoleAppearData appear_data = Data.appear as RoleAppearData;
		appear_data.prof = target_info.prof;
		appear_data.aoi_type = Data.aoi_type;
		appear_data.max_hp = target_info.max_hp;
		appear_data.max_hp_pet_in = pet_in_max_hp;
		appear_data.max_hp_pet_out = pet_out_max_hp;
		appear_data.nick = target_info.nick;
		appear_data.wing_equip_id = target_info.wing_base_id;
		appear_data.level = target_info.level;
		// horse_id is cleared to 0 instead of being copied from the target.
		appear_data.horse_id = 0;
		appear_data.avatar_id = target_info.yifu_avatar_eid;
		appear_data.partical_expire = (int)target_info.qihun_yifu;
		appear_data.weapon_expire = (int)target_info.qihun_wuqi;
		appear_data.weaponid = target_info.wuqi_eid;
		appear_data.gender = target_info.gender;

		PluginMM.skill.model.SetTmpSkill(skill_data);
		// _skills is cleared so the skill list is rebuilt from the new skill data.
		_skills = null;
	
		Data._cache_skill_data = skill_data;

		// The HP display is reset after SetObjectHp, so it reflects the new maxima.
		ResetUIHp();

		OnChangeAppearData();

		if (target_info.heti_ch_pets != null && target_info.heti_ch_pets.Count > 0)
		{
			ChPet pet_in = new ChPet();
			ConvertUtils.CopyProbufFields(target_info.heti_ch_pets[0], pet_in);
			pet_in_attrib = pet_in;
			PetModel.SetRunSpecialEffects(target_info.heti_ch_pets[0].rune_special_effects, pet_in_attrib.rune_special_effects);

			if (target_info.heti_ch_pets.Count > 1)
			{
				ChPet pet_out = new ChPet();
				ConvertUtils.CopyProbufFields(target_info.heti_ch_pets[1], pet_out);
				pet_out_attrib = pet_out;
				PetModel.SetRunSpecialEffects(target_info.heti_ch_pets[1].rune_special_effects, pet_out_attrib.rune_special_effects);
			}
		}

		// 竞技场在出战Pet数据从进入副本时获取，因为要更新二级属性
		if (target_info.arena_fight_ch_pet != null)
		{
			ChPet fight_pet = new ChPet();
			ConvertUtils.CopyProbufFields(target_info.arena_fight_ch_pet, fight_pet);
			fight_pet_attrib = fight_pet;
		}
	}
	
#region 巡逻路径
	public void StartPatrol(List<float> path)
	{
		// Queues a named Move command that follows the given path list.
		SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(430096), CmdType.Move, _MonsterPatrol_Path(path));
	}

	public void StartPatrol(Vector3 pos, float radius)
	{
		// Queues a Move command that patrols within radius of pos on the x/z plane.
		SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(430138), CmdType.Move, _MonsterPatrol_Range(pos.x, pos.z, radius));
	}
	
#endregion

}
