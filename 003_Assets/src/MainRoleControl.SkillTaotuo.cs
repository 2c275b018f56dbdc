/*
 * Handles the main role's skill input and the Taotuo attempt flow. UseSkill2 runs a chain of
 * input, scene, role-state and skill-sort checks, returning early on the first one that fails, and
 * otherwise picks a target and casts. A normal-sort press made while CanTaotuo holds is sent to
 * TryTaotuo instead. TryTaotuo counts presses in _try_taotuo_times against the limit from
 * GetTaotuoTryNumber, and calls PluginMM.fight.Taotuo once that limit is passed. BeLianji starts a
 * fresh count, and the occupy, collect and dig clicks are passed on to the current scene
 * behaviour.
 */
using System.Text;

using entity;
using UnityEngine;


internal partial class MainRoleControl : Control
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void UseSkill2(int skill_id)
	{
		TraceInput("使用技能");
		if (!CanInput())
		{
			TraceInput("当前不能操作");
			return;
		}

		if (!_scene_ctrl.CurrentBehavior.CanAction())
		{
			TraceInput("当前场景不能行动");
			return;
		}

		if (!_scene_ctrl.CurrentBehavior.IsCanAttack())
		{
			TraceInput("使用技能结束");
			return;
		}

		if (_scene_ctrl.CurrentBehavior == null)
			return;

		Vector3 attackDir = Vector3.zero;
		ObjBehaviour target = null;
		SkillBase skill = DB.SkillBaseMap[skill_id];

		// A missing skill entry or main behaviour ends the call without tracing.
		if (skill == null || _main_behaviour == null)
			return;

		//封印状态时只能使用普通技能
		if (_main_behaviour.IsFengyin() && skill.sort_id != 0)
		{
			TraceInput("使用技能结束");
			return;
		}

		//变身状态时不能使用该类技能
		if (skill.sort_id == 5 && _main_behaviour.BufferAttrib.InBianshen)
		{
			BaseMM.notice.ShowTip(Lang.GetString("notice_02031"), false, false);
			return;
		}

		RoleAppearData role_appear = _main_data.appear as RoleAppearData;
		if (role_appear != null && role_appear.tmp_avatar_id > 0 && skill.sort_id == 5)
		{
			BaseMM.notice.ShowTip(Lang.GetString("notice_02031"), false, false);
			return;
		}

		// Runs before the Taotuo diversion below, so a press that becomes a Taotuo attempt still
		// sets or clears _main_role_try_lianji_time.
		if (skill.is_lock == 1)
			_main_role_try_lianji_time = TimeUtils.GetGameTimeMs();
		else
			_main_role_try_lianji_time = 0;

		// A sort 0 press while CanTaotuo is true counts as a Taotuo attempt and does not attack.
		if (skill.sort_id == 0 && CanTaotuo())
		{
			TryTaotuo();
			TraceInput("使用技能结束");
			return;
		}

		if (skill.sort_id != 0)
		{
			// The normal attack is cleared before CanUseSkill is checked, so it stays cleared even
			// when the skill is refused.
			_main_behaviour.ClearNormalAttack(false);
			if (!_main_behaviour.CanUseSkill(skill))
			{
				TraceInput("使用技能结束");
				return;
			}
		}

		//服务器换位技能
		if (skill.id == 13001 && !_main_behaviour.CanUseSkill(skill))
			return;

		if (SkillModel.IsDragonTrainSkill(skill) && !_main_behaviour.CanUseSkill(skill))
			return;

		// Effect sort 6 calls fight.Taotuo directly and skips the press counter that TryTaotuo
		// keeps.
		if (skill.effect_sort_id == 6)
		{
			PluginMM.fight.Taotuo();
			TraceInput("使用技能结束");
			return;
		}

		if (_main_behaviour.IsWudiProtect())
		{
			BaseMM.notice.ShowTip(Lang.GetString("notice_wudi_protect"), false, false);
			return;
		}

		string tipMsg = null;
		if (!_main_behaviour.CanAttack(out tipMsg))
		{
			TraceInput(string.Format("发起攻击失败了：{0}", tipMsg));
			return;
		}

		// The three target checks run in order, so each one sees the target the previous check
		// left. A friendly target also drops LockTarget.
		if (_current_target != null && (_current_target.Data.aoi_type == 2 || _current_target.Data.aoi_type == 11))
			SelectNextTarget();

		if (_current_target != null && _current_target.IsDead)
			SelectNextTarget();

		if (_current_target != null && PluginMM.scene.CurrentBehavior.GetCamp(_main_behaviour.Data, _current_target.Data) == ObjCampType.Friend)
		{
			PluginMM.mainRole.SelectNextTarget();
			if (LockTarget)
				LockTarget = false;
		}

		// With a lock, the role walks toward the locked target's position and the call returns
		// without casting. If that target data is gone, the lock is dropped and the cast goes on.
		if (_current_target == null && skill.area_type != 0 && skill.move_type == 4)
		{
			if (!LockTarget)
			{
				PluginMM.mainRole.SelectNextTarget();
			}
			else
			{
				ObjData targetObj = GetMainRoleTargetData();
				if (targetObj != null)
				{
					_main_behaviour.StartMoveTo(targetObj.pos.x, targetObj.pos.z, null, 0, true);
					return;
				}

				LockTarget = false;
			}
		}

		// An unlocked, lockable non-normal skill gets a default target within skill.distance.
		if (!LockTarget && skill.sort_id != 0 && skill.is_lock == 1)
			PluginMM.mainRole.SelectDefaultTarget(skill.distance);

		// Fills target and attackDir, and both are used below.
		if (!FightControl.GetSkillAttackInfo(_main_behaviour, skill_id, out target, out attackDir))
		{
			TraceInput("使用技能结束");
			return;
		}

		// These casts pass attackDir, while NormalAttack takes only the target.
		if (skill.sort_id != 0 || skill.id == 13001 || SkillModel.IsDragonTrainSkill(skill))
		{
			TraceInput("无目标施放指定技能");
			_main_behaviour.UseSkill(skill, target, attackDir);
		}
		else
		{
			TraceInput("没有选择目标却发起普通技能，无目标方式施放技能");
			_main_behaviour.NormalAttack(skill, target);
		}
	}


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void BeLianji()
	{
		// Resetting the counter first makes the panel and later presses start from zero.
		_try_taotuo_times = 0;
		ShowPanel<TaotuoPanel>(ref _taotuo_panel, true);
		_taotuo_panel.InitCD();
		// Some buttons may change state here, through whatever callback was assigned to dnz.
		if (dnz != null) //根据状态更改按钮状态
		{
			dnz.Invoke();
		}
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool IsGanRan()
	{
		bool runVirus = false;

		if (_main_behaviour != null)
		{
			if (_main_behaviour.Data != null && _main_behaviour.Data.wanfa_data != null)
			{
				// Any null link in the chain, or a virus_speed of zero or less, gives false.
				runVirus = _main_behaviour.Data.wanfa_data.virus_speed > 0;
			}
		}

		return runVirus;
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool CanTaotuo()
	{
		if ( _main_behaviour == null)
		{
			return false;
		}

		if (!_main_behaviour.IsRestric())
		{
			return false;
		}

		// When the restricting attacker is the role itself, no Taotuo is offered.
		bool isBeginCounter = _main_behaviour.Data.aoi_id == _main_behaviour.RestictAttackerAOIID;
		return !isBeginCounter;
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ClickTaotuo()
	{
		// Only CanInput is checked here, not CanTaotuo.
		if (CanInput())
		{
			TryTaotuo();
		}
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool CanOccupy()
	{
        // These click helpers pass straight through to the current scene behaviour.
        return PluginMM.scene.CurrentBehavior.CanOccupy();
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ClickOccupy()
	{
        PluginMM.scene.CurrentBehavior.ClickOccupy();
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ClickCollect()
	{
        PluginMM.scene.CurrentBehavior.ClickCollect();
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ClickDig()
	{
        PluginMM.scene.CurrentBehavior.ClickDig();
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public int GetTaotuoTryNumber()
	{
		// Gives 4 by default, used when the attacker is not a player or robot or has no role
		// appearance. Prof 1 gives 5, prof 2 gives 3, and prof 3 gives 4.
		int ret = 4;

		ObjBehaviour target = PluginMM.obj.GetObject(_main_behaviour.RestictAttackerAOIID, false);
		int prof = 0;

		if (target != null && ObjUtils.IsPlayerOrRobot(target.Data.aoi_type) && target.Data.appear != null)
		{
			RoleAppearData appear = (target.Data.appear as RoleAppearData);
			if(appear != null)
			{
                prof = appear.prof;
			}
		}

		switch (prof)
		{
			case 1:
				ret = 5;
				break;
			case 2:
				ret = 3;
				break;
			case 3:
				ret = 4;
				break;
		}

		return ret;
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void TryTaotuo()
	{
		// A dead role gets a tip, and the counter is left unchanged.
		if (IsDead)
		{
			BaseMM.notice.ShowTip(Lang.GetString("notice_02030"), false, false);
			return;
		}

		// The counter goes up before the compare, so with a limit of 3, presses 1 to 3 refresh the
		// panel. The 4th press hides it, resets the count to 0 and calls fight.Taotuo.
		_try_taotuo_times++;
		if (_try_taotuo_times <= GetTaotuoTryNumber())
		{
			ShowPanel<TaotuoPanel>(ref _taotuo_panel, true);
			_taotuo_panel.UpdateUI();
		}
		else
		{
			_try_taotuo_times = 0;
			ShowPanel<TaotuoPanel>(ref _taotuo_panel, false);
			PluginMM.fight.Taotuo();
		}
	}
	/// <summary>
	/// Reads the current press count, which is 0 after BeLianji or after a finished attempt.
	/// </summary>
	public int TryTaoTuoTime
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _try_taotuo_times;
		}
	}

}
