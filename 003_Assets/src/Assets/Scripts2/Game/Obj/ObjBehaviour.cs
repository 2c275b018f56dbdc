/*
 * Holds the per-object state and command handling for a scene object's restriction window, idle
 * and touch actions, death, rebirth, spawn protection, follower recall and transfer-point checks.
 * Restriction state lives in _restict_time and _restict_attacker: SetRestrict writes it, IsRestric
 * reads it and ClearRestrict zeroes it. Actions are started by passing coroutines to
 * SetNextCommand (queued) or DoCommandNow (immediate). Death and rebirth first update the object's
 * data through DataDead or DataAlive and only then start their command. Several branches apply
 * only to locally driven objects (_is_local_ai) or to the main role.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;
using JLSGUbWRWlHBPFk832;

public partial class ObjBehaviour : MonoBehaviour
{
	#region Restrict 禁止自已先发动技能攻击
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetRestrict(long etime, int attacker_aoi_id)
	{
		// For locally driven objects, movement is stopped at the current position (pos.z is passed
		// as the stop data's y) and the float, knock-up and knock-down states are told to end.
		if (_is_local_ai)
		{
			ObjStopData ssd = new ObjStopData();
			ssd.aoi_id = Data.aoi_id;
			ssd.x = Data.pos.x;
			ssd.y = Data.pos.z;
			RecvStopMove(ssd);

			this.Notice(ObjNotice.OnFukongEnd);
			this.Notice(ObjNotice.OnJiFeiInSkyEnd);
			this.Notice(ObjNotice.OnJiDaoStop);
		}

		// The end time is compared against game time in IsRestric, so etime is on the
		// TimeUtils.GetGameTimeMs clock.
		_restict_time = etime;
		_restict_attacker = attacker_aoi_id;

		if (IsRestric() && InXuanFengzhan())
		{
			ClearXuanFengZhan();
			if (IsMainRole)
				StopAttackSound(23002);
		}

		if (!_is_local_ai)
			return;

		// When the attacker id equals the object's own aoi_id, the main task is left
		// uninterrupted.
		bool ctrl = (attacker_aoi_id == Data.aoi_id);
		if (ctrl)
			return;

		this.Interrupt(_main_task, RestrictInterrupt());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsRestric()
	{
		// Example: with _restict_time 5000, a game time of 4999 gives true and 5000 gives false;
		// after ClearRestrict it gives false once game time is positive.
		return TimeUtils.GetGameTimeMs() < _restict_time;
	}

	public long RestictETime
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _restict_time; }
	}
	public int RestictAttackerAOIID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _restict_attacker; }
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearRestrict()
	{
		_restict_time = 0;
		_restict_attacker = 0;
	}
	/// <summary>
	/// 禁止其它Task动作
	/// </summary>
	/// <returns></returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator RestrictInterrupt()
	{
		while (true)
		{
			yield break;
		}
	}

	#endregion

	#region Idle
	/// <summary>
	/// 启动站立动作
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void StartIdle()
	{
		if (IsMainRole)
		{
			SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429602), CmdType.Idle, _MainRoleIdle());
		}
		else
		{
			// Non-main objects start idling only when aoi_type is 6; any other type keeps its
			// current command.
			if (Data.aoi_type != 6)
			{
				return;
			}
			SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429602), CmdType.Idle, _NpcIdle());
		}
	}

	/// <summary>
	/// 主角站立: 站着直到下一个命令
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator _MainRoleIdle()
	{
		while (true)
		{
			// The loop never ends by itself, so idling lasts until another command replaces it.
			yield return 1000;
		}
	}
	#endregion

	#region Touch 对象的触摸动作	
	/// <summary>
	/// 检查能否触摸
	/// </summary>
	/// <returns></returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CanTouchAction()
	{
		// Any one of vertigo, an active restriction, attacking or being dead blocks touching.
		bool ret = false;
		if (IsVertigo)
		{
			ret = false;
		}
		else
		if (IsRestric())
		{
			ret = false;
		}
		else
		if (IsAttacking || IsDead)
		{
			ret = false;
		}
		else
		{
			ret = true;
		}

		return ret;
	}
	/// <summary>
	/// 启动触摸动作
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TouchAction()
	{
		SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429602), CmdType.Action, _MainRoleTouchAction());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator _MainRoleTouchAction()
	{
		while (true)
		{
			//暂时直接结束流程
			yield break;
		}
	}
	#endregion

	#region Data 改变数据状态接口
	/// <summary>
	/// 使Data变为alive
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void DataAlive(long hp, long hp_pet_in, long hp_pet_out)
	{
		// now_state is set to 0 here on revival and to 2 in DataDead.
		_data.now_state = 0;
		SetObjectHp(hp, hp_pet_in, hp_pet_out);
		_self_killer = null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void DataDead()
	{
		_data.now_state = 2;

		// ChangeXXp is only sent when hp actually changes, so repeated deaths do not re-notify.
		if (_data.hp != 0)
		{
			_data.SetObjectHp(0, 0, 0);
			this.Notice(ObjNotice.ChangeXXp);
		}

		ClearBuff(false);
	}
	#endregion

	#region Die	
	/// <summary>
	/// 启动死亡动作
	/// <param name="is_attack">是否被攻击导致的死亡动作</param>
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StartDie(bool is_attack)
	{
		// A running die command is not restarted. DataDead runs before the command, so the data is
		// already dead when _Die begins.
		if (IsCommandName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429722)))
		{
			return;
		}

		DataDead();

		DoCommandNow(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429722), _Die(is_attack));
	}

	public bool IsAnimDie
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Becomes true only once _Die has run and set _show_die.
			return IsDead && _show_die;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator _Die(bool is_attack)
	{
		_show_die = true;
		while (true)
		{
			yield break;
		}
	}

	#endregion

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StartRebirth(long hp, long hp_pet_in, long hp_pet_out)
	{
		// Cleared so that a later death can raise its event again.
		HasSendDataDeadEvent = false;

		DataAlive(hp, hp_pet_in, hp_pet_out);
		DoCommandNow(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429734), _Rebirth());

		if (!IsMainRole)
		{
			return;
		}

		// Auto play is restarted only for the main role, in scene sort 9, on boss-home layer 7.
		if (PluginMM.scene.model.scene_base.scene_sort_id == 9)
		{
			if (PluginMM.bosshome.model.Info.cur_lay != 7)
				return;

			// 调整boss战副本复活自动挂机
			PluginMM.autoPlay.StartScenePlay(0f);
		}
	}

	/// <summary>
	/// 复活
	/// </summary>
	/// <returns></returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator _Rebirth()
	{
		while (true)
		{
			yield break;
		}
	}


	/// <summary>
	/// Protection first comes from the appear data's protect_expire, where 0 means none. Failing
	/// that, a locally driven object of aoi_type 5 is protected for 400 ms after _birth_time.
	/// Example: born at 10000, checked at 10300, gives 300 &lt; 400, so it is protected.
	/// </summary>
	bool IsProtect
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			long now = TimeUtils.GetGameTimeMs();

			bool ret = false;
			do
			{
				FighterAppearData fad = _data.appear as FighterAppearData;
				if (fad == null)
				{
					break;
				}

				if (fad.protect_expire == 0)
				{
					break;
				}

				ret = (fad.protect_expire > now);

			} while (false);

			if (ret)
				return ret;

			if (_is_local_ai == false)
				return ret;

			if (Data.aoi_type != 5)
				return ret;

			ret = (TimeUtils.GetGameTimeMs() - _birth_time) < 400;
			return ret;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepDisAppear()
	{
		// The do/while(false) acts as a breakable block. The method continues only for a live,
		// remote, main-or-other object of aoi_type 11.
		bool ret = false;
		do
		{
			if (_is_local_ai) { ret = true; break; }
			if (!IsMainRoleOrOther) { ret = true; break; }
			if (Data.aoi_type != 11) { ret = true; break; }
			ret = IsDead;
		} while (false);
		if (ret) return;

		// Only beasts whose base has is_follow equal to 1 ask the obj model to recall them,
		// passing the master's id, 11 and their own id.
		entity.BeastBase beast = DB.BeastBaseMap[Data.base_id];

		if (beast.is_follow != 1) return;

		PluginMM.obj.model.LahuiObject(Data.master_aoi_id, 11, Data.aoi_id);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsFightingCommand()
	{
		return IsCommandName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428966));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsCaijiCommand()
	{
		return IsCommandName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429754));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void CheckInTransmit()
	{
		// The scan runs only when TimeUtils.CheckFreq allows it, with 1000 as its interval
		// argument.
		if (!TimeUtils.CheckFreq(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429786), 1000))
			return;

		foreach (ObjBehaviour ob in PluginMM.scene.Transmits)
		{
			if (ob == null) continue;

			ObjData od = ob.Data;
			entity.TransferDotBase td = DB.TransferDotBaseMap[od.base_id];
			if (td == null) continue;

			// Sort 5 points are checked even when hidden or with res_id 0; other points need to be
			// visible and have a resource.
			if (ob.AppearVisibleLogic == false && td.sort_id != 5)
				continue;

			if (td.res_id == 0 && td.sort_id != 5)
				continue;

			// The distance must be strictly below the radius. The first match triggers the
			// transfer and returns, so each scan touches at most one point.
			bool ret = VectorUtils.Distance2D(Data.pos, ob.Data.pos) < td.radius;
			if (!ret) continue;

			PluginMM.scene.TouchTransfer(ob, od.sceneaoi_id, td, false);

			return;
		}
	}
}
