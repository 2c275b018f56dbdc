/*
 * Runs the combat part of an object's per-frame update and turns each hit into visual and sound
 * feedback. UpdateFight calls the buff, combat-idle, Xuanfengzhan, auto-HP and head-info ticks,
 * then the HP UI manager if one exists. OnHit takes one hit and drives head-info display, the hit
 * animation and flash, turning toward the attacker, fight text and HP bars, sounds, the dzn and
 * dzm callbacks and a final effect. PlayHitAnimation is called by OnHit when HP did not rise; it
 * narrows the wound type to one this object may play and sends a wound notice.
 */
using System.Runtime.CompilerServices;
using entity;
using obj;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateFight()
	{
		UpdateBuff();
		UpdateCombatidle();
		UpdateXuanfengzhan();
		UpdateAutoSupplyHp();
		Tick_HeadInfo();
		// Every other tick has already run, so a null manager skips only its own Update.
		if (_ui_hp_manager == null)
		{
			return;
		}
		_ui_hp_manager.Update();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnHit(ObjBehaviour attacker, long change_hp, int action_id, BuildDefine.WoundType wound_type, SkillBase skill_base, int hit_index = 0)
	{
		if (attacker != null && attacker.IsMainRoleOrOther)
		{
			CheckTmpShowHeadInfo();
		}
		if (IsMainRoleOrOther && attacker != null)
		{
			attacker.CheckTmpShowHeadInfo();
		}
		// A heal (positive change) plays no hit animation, and action_id 1, which is also the miss
		// case below, gets no flash.
		if (change_hp <= 0 && Data.appear != null)
		{
			PlayHitAnimation(attacker, wound_type, skill_base);
			if (action_id != 1)
			{
				ShowFlashEffect();
			}
		}
		if (attacker != null && IsFightIdle() && !ObjUtils.IsMobaTowerOrHome(Data) && (ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type) || attacker.Data.aoi_type == 5))
		{
			bool is_lock = skill_base != null && skill_base.is_lock == 1;
			// A lock skill forces the turn for any target; without one, objects matching kpy or
			// IsMainRoleOrOther do not turn.
			if (is_lock || (!ObjUtils.kpy(Data) && !IsMainRoleOrOther))
			{
				// The attacker's position takes our own height so the turn stays level.
				Vector3 look_pos = attacker.Data.pos;
				look_pos.y = Data.pos.y;
				LookAt(look_pos, true);
			}
		}
		// Fight text and HP bars appear only when the main role or others take part, or in arena
		// test mode.
		bool show_fight_ui = IsMainRoleOrOther || (attacker != null && attacker.IsMainRoleOrOther) || PluginMM.arena.TestMode;
		if (Data.aoi_type == 5 && ObjUtils.IsGoldBoxMonster(Data.base_id))
		{
			show_fight_ui = false;
			SceneEffect.PlayPosEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428868), Data.pos);
		}
		if (show_fight_ui)
		{
			// With action_id 1 a miss shows even when change_hp is 0; any other action with a zero
			// change shows no number but still refreshes the bars.
			if (action_id == 1)
			{
				PluginApp.fight_text_panel.ShowMiss(this, attacker);
			}
			else if (change_hp != 0)
			{
				ShowFightUI(change_hp, action_id, attacker);
			}
			ShowHpBar();
			if (Master != null)
			{
				Master.ShowHpBar();
			}
			if (attacker != null)
			{
				attacker.ShowHpBar();
				if (attacker.Master != null)
				{
					attacker.Master.ShowHpBar();
				}
			}
		}
		if (IsMainRole)
		{
			PluginMM.mainRole.CheckUnderHorse();
		}
		// dzn receives the victim when our side deals damage, and dzm receives the attacker when
		// our side takes damage; both need change_hp below zero.
		if (attacker != null && attacker.IsMainRoleOrOther && change_hp < 0 && dzn != null)
		{
			dzn(this);
		}
		if (IsMainRoleOrOther && change_hp < 0 && dzm != null)
		{
			dzm(attacker);
		}
		if (attacker != null && attacker.IsMainRoleOrOther && (attacker.IsMainRole || attacker.Data.aoi_type == 11))
		{
			PlayHitSound(skill_base, attacker, hit_index);
		}
		if (attacker != null && IsMainRole && attacker.Data.aoi_type == 5 && skill_base != null && string.IsNullOrEmpty(skill_base.client_effect))
		{
			MonsterBase mb = DB.MonsterBaseMap[attacker.Data.base_id];
			PlayMainRoleOnHitSound(mb.attacker_sound_type);
		}
		// Only damage from an attacker that has appearance data reaches the yueqi_level effect.
		if (change_hp >= 0 || attacker == null || attacker.Data.appear == null)
		{
			return;
		}
		RoleAppearData role_appear = attacker.Data.appear as RoleAppearData;
		if (role_appear != null && role_appear.yueqi_level > 0)
		{
			BaseApp.simpleEffect.AddEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428886), Data.pos, 0f, 2f, null, null, null, false, false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PlayHitAnimation(ObjBehaviour attacker, BuildDefine.WoundType wound_type, SkillBase skill_base)
	{
		if (!ObjUtils.IsPlayerOrRobot(Data.aoi_type) && Data.aoi_type != 5)
		{
			return;
		}
		bool is_lock = skill_base != null && skill_base.is_lock == 1;
		if (IsMainRole && !is_lock)
		{
			return;
		}
		if (ObjUtils.kpy(Data) && !IsDead)
		{
			return;
		}
		if (attacker == null || Data.appear == null)
		{
			return;
		}
		if (!ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type) && attacker.Data.aoi_type != 5)
		{
			return;
		}
		// With client jitui off, or for players, robots and kpy objects, strong wound types are
		// reduced: Down to Hit, KnockedUp and Float to None, and the Special types to plain
		// KnockBack and BackWays.
		if (!_use_client_jitui || ObjUtils.IsPlayerOrRobot(Data.aoi_type) || ObjUtils.kpy(Data))
		{
			if (wound_type == BuildDefine.WoundType.Down)
			{
				wound_type = BuildDefine.WoundType.Hit;
			}
			if (wound_type == BuildDefine.WoundType.KnockedUp)
			{
				wound_type = BuildDefine.WoundType.None;
			}
			if (wound_type == BuildDefine.WoundType.Float)
			{
				wound_type = BuildDefine.WoundType.None;
			}
			if (wound_type == BuildDefine.WoundType.Special_KnockBack)
			{
				wound_type = BuildDefine.WoundType.KnockBack;
			}
			if (wound_type == BuildDefine.WoundType.Special_BackWays)
			{
				wound_type = BuildDefine.WoundType.BackWays;
			}
		}
		// KnockedUp and Down stay only when the looked-up animation name differs from a fixed
		// name; otherwise they become None.
		if (wound_type == BuildDefine.WoundType.KnockedUp && obj.ObjAnimUtils.GetWoundAnimFileName(Data.appear.res_id, BuildDefine.WoundType.KnockedUp) != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428906))
		{
			wound_type = BuildDefine.WoundType.None;
		}
		if (wound_type == BuildDefine.WoundType.Down && obj.ObjAnimUtils.GetWoundAnimFileName(Data.appear.res_id, BuildDefine.WoundType.Down) != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428926))
		{
			wound_type = BuildDefine.WoundType.None;
		}
		if (SceneResPack.LessPreload)
		{
			wound_type = BuildDefine.WoundType.None;
		}
		ObjNotice notice;
		// After the steps above the Special types can remain only when none of the reduction
		// conditions held.
		if (wound_type == BuildDefine.WoundType.Down)
		{
			notice = ObjNotice.OnJiDao;
		}
		else if (wound_type == BuildDefine.WoundType.Float || wound_type == BuildDefine.WoundType.Special_KnockBack || wound_type == BuildDefine.WoundType.Special_BackWays)
		{
			notice = ObjNotice.OnWoundInSky;
		}
		else
		{
			notice = ObjNotice.OnWound;
		}
		string anim_name = obj.ObjAnimUtils.GetWoundAnimFileName(Data.appear.res_id, wound_type);
		if (string.IsNullOrEmpty(anim_name))
		{
			anim_name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428952);
		}
		Notice(notice, anim_name);
		// Any current ground state is cleared before Down or KnockedUp lays the object down again.
		if (_is_in_ground)
		{
			ClearInGround();
		}
		if (wound_type == BuildDefine.WoundType.Down)
		{
			LayInGround(1000, false);
		}
		else if (wound_type == BuildDefine.WoundType.KnockedUp)
		{
			LayInGround(1000, true);
		}
	}
}
