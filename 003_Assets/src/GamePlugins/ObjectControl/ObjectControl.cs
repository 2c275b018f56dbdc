/*
 * Handles combat events for scene objects found by aoi id through GetObject. OnFightError may log
 * a message for the main role, then hands the error to the object. OnFightHarm delivers each
 * listed harm to its target. OnFightResult updates fight data, then either starts a normal skill
 * on the attacker or, when move_type is 5, runs StartXuanfengZhan and applies damage per target.
 * AddFakePlayerPet builds level-1 pet data tied to a master and adds it through PluginMM.obj.
 */
using UnityEngine;
using entity;

internal partial class ObjectControl : Control
{
	public ObjBehaviour AddFakePlayerPet(ObjBehaviour master, int pet_id, Vector3 postion)
	{
		ObjData objData = new ObjData();
		objData.aoi_type = 2;
		// Only the x and z of the given position are passed to the scene.
		objData.pos = PluginMM.scene.GetPos(postion.x, postion.z);
		objData.SetObjectHp(10000L, 0L, 0L);
		objData.base_id = pet_id;
		// The pet takes its master's speed and records the master's aoi id.
		objData.speed = master.Data.speed;
		objData.master_aoi_id = master.Data.aoi_id;
		PetAppearData petAppearData = new PetAppearData();
		petAppearData.SetBaseId(pet_id);
		petAppearData.max_hp = 10000L;
		petAppearData.pet_level = 1;
		objData.appear = petAppearData;
		return PluginMM.obj.AddObject(objData, true);
	}

	private void InitFight()
	{
	}

	private void OnFightError(ObjFightError error)
	{
		ObjBehaviour objectByID = this.GetObject(error.aoi_id, false);
		if (objectByID == null)
		{
			return;
		}
		// msg stays null for non-main roles and for error ids 0 and 1053, so nothing is logged,
		// but the object still receives the error below.
		string msg = null;
		if (objectByID.IsMainRole)
		{
			switch (error.error_id)
			{
			case 0:
			case 1053:
				break;
			case 1060:
				msg = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(425658);
				break;
			case 1061:
				msg = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(425676);
				break;
			case 1065:
				msg = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(425696);
				break;
			case 1069:
				msg = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(425722), error.skill_id);
				break;
			case 1094:
				msg = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(425708);
				break;
			default:
				// Any id without a case here uses the server message model's text.
				msg = PluginMM.serverMsgControl.model.GetErrorMsg(error.error_id, null);
				break;
			}
		}
		if (msg != null)
		{
			Log.LogInfo(msg, new object[0]);
		}
		objectByID.RecvFightError(error.fight_num_id, error.skill_id, error.error_id);
	}

	private void OnFightHarm(ObjFightHarm fight_harm)
	{
		ObjBehaviour objectByID = this.GetObject(fight_harm.attacker_aoi_id, false);
		ObjHarm[] harms = fight_harm.harms;
		for (int i = 0; i < harms.Length; i++)
		{
			ObjHarm objHarm = harms[i];
			// Negative hp is clamped before delivery, so -50 arrives as 0; the attacker may be
			// null and is passed as is.
			if (objHarm.now_hp < 0L)
			{
				objHarm.now_hp = 0L;
			}
			ObjBehaviour objectByID2 = this.GetObject(objHarm.aoi_id, false);
			if (objectByID2 != null)
			{
				objectByID2.RecvFixHarm(objectByID, objHarm.hp_index, objHarm.change_hp, objHarm.now_hp, objHarm.action_id, null);
			}
		}
	}

	private void OnFightResult(ObjFightResult result)
	{
		// Outside local AI the result is first filled with pre-fight and effector data.
		if (!PluginMM.scene.IsLocalAI)
		{
			result.FillPreFightData();
			result.FillEffectorData();
		}
		this.UpdateFightData(result);
		ObjBehaviour objectByID = this.GetObject(result.attacker_aoi_id, false);
		entity.SkillBase skillBase = DB.SkillBaseMap[result.skill_id];
		if (skillBase.move_type != 5)
		{
			// For ordinary skills, a missing attacker interrupts the result instead of playing it.
			if (objectByID == null)
			{
				result.ResultInterrput();
				return;
			}
			objectByID.CancelProtectEffect();
			objectByID.RecvFightStart(result);
			return;
		}
		if (objectByID != null)
		{
			objectByID.CancelProtectEffect();
			objectByID.StartXuanfengZhan(result.skill_fight_etime, result.skill_id);
		}
		ObjFightTargetInfo[] targets_infos = result.targets_infos;
		for (int i = 0; i < targets_infos.Length; i++)
		{
			ObjFightTargetInfo objFightTargetInfo = targets_infos[i];
			// Targets without an object or hit list are skipped; only the first hit is applied,
			// with change_hp cast to int.
			if (objFightTargetInfo.obj == null || objFightTargetInfo.hit_infos == null || objFightTargetInfo.hit_infos.Length < 1)
			{
				continue;
			}
			objFightTargetInfo.obj.OnXuanfengZhanHarm(objectByID, (int)objFightTargetInfo.hit_infos[0].change_hp, objFightTargetInfo.hit_infos[0].hp_index, objFightTargetInfo.action_id, skillBase);
			// Only the first counter harm entry changes the attacker's hp, and a number is shown
			// only when it is nonzero.
			if (objectByID != null && objFightTargetInfo.fanji_harm != null && objFightTargetInfo.fanji_harm.Length > 0)
			{
				objectByID.ChangeUIHp(objFightTargetInfo.fanji_harm[0].hp_index, objFightTargetInfo.fanji_harm[0].change_hp, 0L);
				if (objFightTargetInfo.fanji_harm[0].change_hp != 0)
				{
					objectByID.ShowFightUI(objFightTargetInfo.fanji_harm[0].change_hp, 0, objFightTargetInfo.obj);
				}
			}
		}
	}
}
