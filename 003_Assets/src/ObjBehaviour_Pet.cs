/*
 * Drives a pet's behaviour through coroutines that yield millisecond waits or nested Task.Call
 * routines. Follow waits until pet and master both have appearance data. In local AI mode it also
 * builds the pet's fight attributes. It then loops forever, copying the master's speed and running
 * an attack, move or idle routine chosen by the master's current pet action.
 */
using entity;
using System.Collections;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
	private IEnumerator _Follow_Appear(string name, float min_distance, float max_distance)
	{
		Vector3 forward = this.transform.forward;
		this.SetBlock();
		ObjBehaviour master = PluginMM.mainRole.GetMainRole();
		if (master == null)
		{
			yield break;
		}
		this.LookAt(master.Data.pos, true);
		yield return 500;

		this.Notice(ObjNotice.OnGreeting);
		int time = 1000;
		AnimTimeInfo appear_len = this._appear.GetAnimLength(obj.ObjAnimType.Greeting);
		if (appear_len != null)
		{
			time = (int)(appear_len.length * 1000f);
		}
		// The wait is 1000 ms when no greeting clip length is found; a 1.5 s clip gives 1500.
		yield return time;

		BaseApp.simpleEffect.AddEffect("", this.Data.pos, 0f, 2f, default(Vector3?), null, default(Vector3?), false, false);
		yield return 2000;

		this.AppearVisibleLogic = false;
		this.HeadInfoVisibleLogic = false;
	}

	private IEnumerator _Follow_Idle(ObjBehaviour master)
	{
		// The check is rerun on each pass and handed to the move routines, so they stop once the
		// master is gone or leaves Idle.
		CheckHandler act_check = () => master != null && master.GetActionForPet().type == ObjBehaviour.ActionType.Idle;
		while (act_check())
		{
			// Beyond 6 units the pet closes to 5.5. Within 3 it moves to a random point 4 to 5
			// units from the master. Between 3 and 6 it stays.
			if (!this.IsNearBy(master, 6f))
			{
				yield return Task.Call(this._MoveToTarget(master, 5.5f, act_check));
			}
			else if (this.IsNearBy(master, 3f))
			{
				Vector3 master_pos = master.Data.pos;
				Vector2 random_pos = PluginMM.scene.GetRandomPos(master_pos.x, master_pos.z, 4f, 5f);
				yield return Task.Call(this._MoveToPos(random_pos.x, random_pos.y, 0f, act_check));
			}
			yield return 100;
		}
	}

	private IEnumerator Follow(ObjBehaviour master)
	{
		ObjBehaviour.ActionInfo data;
		ChPet chp;
		int fightCPid;

		while (this._data.appear == null)
		{
			yield return null;
		}
		while (this._master == null || this._master.Data.appear == null)
		{
			yield return null;
		}

		if (ObjBehaviour._is_local_ai)
		{
			// Retries every 500 ms; ends Follow entirely when no fighting pet id is set.
			while (this.Data.fight_attrib == null)
			{
				if (this.IsMainRoleOrPet)
				{
					fightCPid = PluginMM.pet.model.FightCPid;
					if (fightCPid <= 0)
					{
						yield break;
					}
					chp = PluginMM.pet.model.GetPet(fightCPid, 0UL, true, false);
					if (chp != null)
					{
						this.Data.fight_attrib = FightAttribFunc.CreateFightAttrib(chp, this._master.Data.fight_attrib.kill_force, this._master.Data.fight_attrib.level);
					}
				}
				yield return 500;
			}
		}

		for (; ; )
		{
			// The master can lose its data at any time, so the loop waits a frame instead of
			// exiting.
			if (this._master == null || this._master.Data.appear == null)
			{
				yield return null;
				continue;
			}

			this._data.speed = this._master.Data.speed;
			data = this._master.GetActionForPet();
			this.Trace("", this._data.aoi_id, data);
			if (data == null)
			{
				yield return null;
				continue;
			}

			switch (data.type)
			{
			case ObjBehaviour.ActionType.Attack:
				yield return Task.Call(this._Follow_AttackObj(this._master, data));
				break;
			case ObjBehaviour.ActionType.MovePos:
			case ObjBehaviour.ActionType.MoveObj:
				yield return Task.Call(this._Follow_MoveObjPos(this._master, null));
				break;
			case ObjBehaviour.ActionType.Idle:
				yield return Task.Call(this._Follow_Idle(this._master));
				break;
			}

			// Unhandled action types reach this directly; movement always stops before the next
			// dispatch.
			this.StopMove();
			yield return null;
		}
	}
}
