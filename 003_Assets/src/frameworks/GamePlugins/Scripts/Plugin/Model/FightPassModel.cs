/*
 * Caches the server's latest fight passport info reply and answers availability checks from it.
 * OnAppInit registers OnGetInfo for the reply opcode. SendReq sends the request, and each reply
 * replaces data and raises OnDataUpdate.
 */
using System;
using entity;
using UnityEngine;

public class FightPassModel : Model
{
	public FightPassControl control;

	public PackFightPassport.M2C_FIGHT_PASSPORT_GET_INFO data;

	public event Action OnDataUpdate;

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_PASSPORT_GET_INFO, OnGetInfo, typeof(PackFightPassport.M2C_FIGHT_PASSPORT_GET_INFO));
	}

	public override void OnRestart()
	{
	}

	public bool isvalid()
	{
		if (!PluginMM.func_open.IsFuncOpen(286))
		{
			return false;
		}
		if (data == null)
		{
			return false;
		}
		return data.is_valid == 1;
	}

	public bool isFightPassReward(int moduleid)
	{
		if (!PluginMM.func_open.IsFuncOpen(286))
		{
			return false;
		}
		// Unlike isvalid, this needs is_valid to equal 0, and then flags only module ids in
		// REWARD_MODULE_IDS_FOR_TXZ.
		if (data == null || data.is_valid != 0)
		{
			return false;
		}
		return entity.RewardDefs.REWARD_MODULE_IDS_FOR_TXZ.Contains(moduleid);
	}

	public void SendReq()
	{
		PackFightPassport.C2M_FIGHT_PASSPORT_GET_INFO obj = new PackFightPassport.C2M_FIGHT_PASSPORT_GET_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_FIGHT_PASSPORT_GET_INFO, obj);
	}

	private void OnGetInfo(object obj)
	{
		// The as cast yields null for any other payload type, which makes both checks return
		// false.
		data = (obj as PackFightPassport.M2C_FIGHT_PASSPORT_GET_INFO);
		OnDataUpdate?.Invoke();
	}
}
