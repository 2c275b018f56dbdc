/*
 * Extends a scene object's behaviour with a turning animation, local trap setup and damage, and
 * auto-fight coroutines. Public entry points (StartLocalTrapAI, StartAutoFight, StartKillAllEnemy)
 * hand a coroutine to SetNextCommand, and those coroutines chain further ones through
 * StartCoroutine. SetLocalTrapInfo must run before the trap AI, because CaculateTrapHarm reads the
 * trap base, master and skill data it stores. The auto-fight loops that check IsDead leave only on
 * death, clearing _start_auto_ai through StopAutoAI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;
using entity;

public partial class ObjBehaviour : MonoBehaviour
{

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _Turn (float deg)
	{
		anim_time = 0f;
		// Duration is min(deg, 90) / deg of TIME_RUN: 180 degrees gives half of TIME_RUN, 60
		// degrees gives all of it.
		deg = Mathf.Clamp (deg, 0, 180);
		float min_deg = Mathf.Min (deg, 90f);
		float turn_angle = 0f;
		ChangeAnim (ObjAnimation.SPEED_RUN / 2.0f);
		do {
			yield return 0;
			anim_time += Time.deltaTime;
			// Base yaw comes from the arcsine of the normalized direction's y component, clamped
			// into asin's domain and converted to degrees; turn_angle is added on top.
			float rad = _dir.normalized.getY ();
			float r = Mathf.Asin (Mathf.Clamp (rad, -1f, 1f));
			var d = r * Mathf.Rad2Deg;
			var target = Quaternion.Euler (0, d + turn_angle, 0);
			transform.rotation = target;
			// Each frame adds 5% of deg, so the offset reaches deg after about 20 frames and then
			// stops growing.
			if (turn_angle < deg)
				turn_angle += deg * 0.05f;
			// Looping stops once the applied yaw passes the base plus the full turn; eulerAngles.y
			// is reported in 0 to 360.
			if (target.eulerAngles.y > d + deg)
				anim.loop = false;
		} while (anim_time < min_deg / deg * ObjAnimation.TIME_RUN);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void SetHeadState (ObjHeadState state)
	{
		_head_state = state;
		UpdateHead_State ();
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void SetAIType (ObjAIType type)
	{
		// Only monsters may change AI type; any other object logs an error and nothing changes.
		if (Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER) {
			Log.LogError ("怎么会进这里来的");
			return;
		}
		// The main role drops this object as its target before the AI type changes.
		if (PluginMM.mainRole.GetMainRoleTarget () == this)
			PluginMM.mainRole.SetTarget (null, false);
		AppearVisibleDistance = true;
		_obj_ai_type = type;
		OnAiTypeChange ();
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void SetLocalTrapInfo (ObjBehaviour master, entity.SkillBase sbase, entity.SkillDetail sdetail)
	{
		_master = master;
		_local_trap_sbase = sbase;
		// A non-main-role master keeps only one local trap, so its previous trap is removed before
		// the master is pointed at this one.
		if (_master != null && master._local_trap != null && !ObjUtils.IsMainRole (master.Data)) {
			PluginMM.obj.RemoveObject (master._local_trap.Data.aoi_id);
		}
		if (master != null) {
			master._local_trap = this;
		}
		_local_trap_sdetail = sdetail;
		_local_trap_base = DB.TrapBaseMap [Data.base_id];
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void StartLocalTrapAI ()
	{
		// Trap AI runs only on client-side objects.
		if (!_is_client)
			return;
		SetNextCommand ("StartLocalTrapAI", CmdType.Fight, _LocalTrapAI ());
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _LocalTrapAI ()
	{
		// The object is snapped to the ground first, so the target search below starts from the
		// grounded position.
		yield return StartCoroutine (PreparePosistion ());
		CaculateTrapHarm ();
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	void CaculateTrapHarm ()
	{
		var enemys = PluginMM.obj.FindAttackTargets (this, default(Vector3?), _local_trap_base.radius);
		// With no skill base up to 99 enemies are hit; otherwise the skill's ch_num sets the
		// limit.
		int max = 99;
		if (_local_trap_sbase != null) {
			max = _local_trap_sbase.ch_num;
		}
		// cnt is checked before it is incremented, so with max 3 the first three enemies are
		// handled and the fourth breaks the loop.
		int cnt = 1;
		var trap_obj = DB.TrapBaseMap [Data.base_id];
		// Sort id 3 needs a skill base; without one the trap does nothing.
		if (trap_obj.sort_id == 3 && _local_trap_sbase == null) {
			return;
		}
		foreach (var enemy in enemys) {
			if (cnt > max) {
				break;
			}
			cnt++;
			// Negative hp means damage; a hp that stays 0 applies nothing.
			int hp = 0;
			int phy_bak = 0;
			switch (trap_obj.sort_id) {
			case entity.TrapDefs.TRAP_SORT_ID_LOST_HP:
				hp -= trap_obj.param;
				break;
			case entity.TrapDefs.TRAP_SORT_ID_LOST_HP_PERCENT:
				// Players and robots add their pets' max hp, so param 10 against a total of 5000
				// gives -500.
				long my_hp = enemy.Data.max_hp;
				if (ObjUtils.IsPlayerOrRobot (enemy.Data.aoi_type) && enemy.Data.appear != null) {
					var appear = (RoleAppearData)enemy.Data.appear;
					my_hp += appear.max_hp_pet_in;
					my_hp += appear.max_hp_pet_out;
				}
				hp -= (int)(trap_obj.param / 100.0f * my_hp);
				break;
			case entity.TrapDefs.TRAP_SORT_ID_SKILL_ID:
				if (_master != null && _local_trap_sbase != null && _local_trap_sdetail != null) {
					hp = FightUtils.GetAttackHarm (_master, enemy, _local_trap_sbase, _local_trap_sdetail, out phy_bak);
				}
				break;
			case (ushort)TrapSortId.AddBuffer:
				if ((ObjUtils.IsPlayerOrRobot (enemy.Data.aoi_type) || enemy.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER) && trap_obj.buffer_ids != null && trap_obj.buffer_ids.Count > 0) {
					foreach (var buffer_id in trap_obj.buffer_ids) {
						int num = ConvertUtils.ToInt (buffer_id.ToString ());
						long etime = DB.BufferBaseMap [num].duration + TimeUtils.GetGameTimeMs ();
						enemy.RecvAddBuffer (num, etime, 0, false);
					}
				}
				break;
			// Damage scales with the master's level: param 20 at level 15 gives -300. Without
			// master data the case breaks with hp 0, so no damage is dealt.
			case entity.TrapDefs.TRAP_SORT_ID_PARENT_LEVEL:
				int cnt2 = 1;
				if (_master != null && _master.Data.fight_attrib != null) {
					cnt2 = _master.Data.fight_attrib.level;
				} else {
					Log.LogError ("陷阱的主人居然没数据");
					break;
				}
				hp -= trap_obj.param * cnt2;
				break;
			}

			// Buffer traps leave hp at 0 and skip this step.
			if (hp != 0) {
				if (PluginMM.arena.test_fighting_trace_detail) {
					PluginMM.arena.LogTestFight ("TRAP [{0}] touch enemy [{1}] harm {2}", name, (enemy.Data.appear as FighterAppearData).nick, hp);
				}
				TollgateHarmPanel.CalHarm (Master, enemy, hp);

				byte crit;
				// LocalChangeHp may rewrite hp, so the second CalHarm and RecvFixHarm use the
				// adjusted value.
				enemy.LocalChangeHp (ref hp, out crit);
				if (hp < 0) {
					TollgateHarmPanel.CalHarm (this, enemy, hp);
				}
				enemy.RecvFixHarm (Master, crit, hp, enemy.Data.GetDataHp (crit), phy_bak);
			}
		}

	}

	/// <summary>
	/// Write-only; the flag is cleared again by StopAutoAI.
	/// </summary>
	public bool StartAutoAI {
		set { _start_auto_ai = value; }
	}

	public void ResetAutoFight ()
	{
		StopNow ();
		_skills = null;
	}

	public int SkillSuccessPerc {
		set { _skill_sucess_perc = value; }
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void StartAutoFight ()
	{
		if (!_scene_behavior.CanAction ())
			return;
		SetNextCommand ("StartAutoFight", CmdType.Move, _StartAutoFight ());
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _StartAutoFight ()
	{
		if (Data == null)
			yield break;
		// A yielded float is not a wait time in a Unity coroutine; this only resumes on the next
		// frame.
		yield return 0.1f;
		StartKillAllEnemy ();
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void StartKillAllEnemy (int[] task_monster_ids = null, Vector2? task_pos = null)
	{
		if (IsDead)
			return;
		// Current actions stop before the kill loop is queued.
		StopNow ();
		SetNextCommand ("StartKillAllEnemy", CmdType.Move, _KillAllEnemy (task_monster_ids, task_pos));
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _KillAllEnemy (int[] task_monster_ids = null, Vector2? task_pos = null)
	{
		// Each pass runs the default logic, then pick-up, with a frame between; death is checked
		// at the top of every pass.
		while (true) {
			if (IsDead) {
				StopAutoAI ();
				break;
			}

			yield return StartCoroutine (_AutoDefaultLogic ());
			yield return 0;
		
			yield return StartCoroutine (_AutoPickUp ());
			yield return 0;
		}
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _AutoDefaultLogic ()
	{
		while (true) {
			if (IsDead) {
				StopAutoAI ();
				break;
			}
			yield return 0;
		}
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _AutoOnNoSkillCanUse ()
	{
		while (true) {
			yield return 0;
		}
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _AutoFashiDefence ()
	{
		while (true) {
			if (IsDead) {
				StopAutoAI ();
				break;
			}
			
			// Candidates are looked for within 8 units.
			List<ObjBehaviour> beasts = PluginMM.obj.FindAttackTargets (this, default(Vector3?), 8f, true, false, 12);
			if (beasts == null || beasts.Count == 0) {
				yield return StartCoroutine (_AutoWaitNextEnemy ());
				continue;
			}

			ObjBehaviour beast = null;
			// Candidates are tried in order: move to a point near each, and keep the first still
			// valid within 7.5 units.
			for (int i = 0; i < beasts.Count; ++i) {
				beast = beasts [i];
				yield return StartCoroutine (SetNextMove (_AutoGetFashiMoveTarget (beast)));
				if (Data == null || !ObjUtils.IsValid (beast.name))
					continue;
				float d = VectorUtils.Distance2D (Data.pos, beast.Data.pos);
				if (d > 7.5f || Data == null)
					continue;
				break;
			}
			
			// If no candidate was kept, beast is the last one tried, so the range and validity are
			// checked again.
			if (Data != null && ObjUtils.IsValid (beast.name) && VectorUtils.Distance2D (Data.pos, beast.Data.pos) <= 7.5f) {
				yield return StartCoroutine (_AutoFollow (beast,
					new CheckHandler (() => {
					// Following continues only while the target is alive, repairable by the main
					// role, and within 7.5 units.
					if (beast.IsDead || !PluginMM.mainRole.CanRepairRolePet (beast) || Data == null)
						return false;
					return VectorUtils.Distance2D (Data.pos, beast.Data.pos) <= 7.5f;
				})
				));
			}
			
			yield return 0;
		}
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	UnityEngine.Vector3 _AutoGetFashiMoveTarget (ObjBehaviour beast)
	{
		ObjBehaviour trap = PluginMM.obj.GetEnemyTrap (this);
		
		float distance;
		Vector3 tmpV, posTarget;
		// Without an enemy trap, the point lies 5 units past the beast, on the line leading away
		// from the attack target.
		if (trap == null) {
			tmpV = beast.Data.pos - _attack_target.Data.pos;
			tmpV.y = 0;
			posTarget = beast.Data.pos + tmpV.normalized * 5.0f;
			return posTarget;
		}
		
		distance = VectorUtils.Distance2D (trap.Data.pos, beast.Data.pos);
		// A trap within 13 units of the beast pushes the point 6 units past the beast, away from
		// the trap: beast (10,0,0), trap (4,0,0) gives (16,0,0).
		if (distance <= 13) {
			tmpV = beast.Data.pos - trap.Data.pos;
			tmpV.y = 0;
			posTarget = beast.Data.pos + tmpV.normalized * 6.0f;
			return posTarget;
		}
		
		// A farther trap falls back to the attack-target direction, at 6 units.
		tmpV = beast.Data.pos - _attack_target.Data.pos;
		tmpV.y = 0;
		posTarget = beast.Data.pos + tmpV.normalized * 6.0f;
		return posTarget;
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _AutoWaitNextEnemy ()
	{
		while (true) {
			yield return null;
		}
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _AutoFollowMaster ()
	{
		while (true) {
			if (IsDead) {
				StopAutoAI ();
				break;
			}
			yield return null;
		}
		yield break;
	}


	// 转身动作的状态
	float anim_time;
	ObjAnimation anim = new ObjAnimation ();
	Vector3 _dir;

	[MethodImpl (MethodImplOptions.NoInlining)]
	void ChangeAnim (float speed)
	{
		anim.speed = speed;
		anim.loop = true;
	}

	// 自动战斗结束
	[MethodImpl (MethodImplOptions.NoInlining)]
	void StopAutoAI ()
	{
		_start_auto_ai = false;
	}

	// 走到下一个位置
	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator SetNextMove (Vector3 pos)
	{
		StartMove (1, pos.x, pos.z, null, 0f);
		// Waits frame by frame until the move has finished.
		while (IsMoving) {
			yield return null;
		}
	}

	// 陷阱落到地面上
	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator PreparePosistion ()
	{
		Vector3 pos = Data.pos;
		// Only the height is replaced, using the scene's ground height at this x and z.
		pos.y = PluginMM.scene.GetHeight (pos.x, pos.z);
		SetPosAll (pos);
		yield return null;
	}
}
