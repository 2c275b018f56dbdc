/*
 * Sends shenge activation, upgrade and dress appear requests, each carrying a pet id and slot
 * order, and turns activation and upgrade replies from the server into events. The reply handlers
 * are registered with their opcodes in OnAppInit.
 */
using System;

public class PetShengeModel : Model
{
	public PetShengeControl control;
	
	public event Action<int,int,int> ShengeJihuoOKEvent;
	public event Action<int> ShengeUpgradeOKEvent;
	
	public override void OnAppInit()
	{
		// Each opcode is paired with a packet type, and its handler casts obj to that same type.
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_SHENGE_JIHUO, RecvJihuoOK, typeof(PackPetShenge.M2C_PET_SHENGE_JIHUO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_SHENGE_UPGRADE, RecvUpgradeOK, typeof(PackPetShenge.M2C_PET_SHENGE_UPGRADE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_SHENGE_DRESS_APPEAR, RecvDressAppeare, typeof(PackPetShenge.M2C_PET_SHENGE_DRESS_APPEAR));
	}

	public override void OnRestart()
	{
	}
	
	public void SendJihuo(int cpid,int order_by)
	{
		PackPetShenge.C2M_PET_SHENGE_JIHUO pss = new PackPetShenge.C2M_PET_SHENGE_JIHUO();
		pss.ch_pet_id = cpid;
		pss.order_by = order_by;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_SHENGE_JIHUO, pss);
	}
	
	private void RecvJihuoOK(object obj)
	{
		PackPetShenge.M2C_PET_SHENGE_JIHUO pss = obj as PackPetShenge.M2C_PET_SHENGE_JIHUO;
		// With no subscribers the reply is dropped.
		if (ShengeJihuoOKEvent == null) return;
		// Passes pet id, slot order and old_dress_order_by from the reply, in that order.
		ShengeJihuoOKEvent(pss.ch_pet_id, pss.order_by,pss.old_dress_order_by);
	}
	
	public void SendUpgrade(int cpid,int order_by)
	{
		PackPetShenge.C2M_PET_SHENGE_UPGRADE pss = new PackPetShenge.C2M_PET_SHENGE_UPGRADE();
		pss.ch_pet_id = cpid;
		pss.order_by = order_by;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_SHENGE_UPGRADE, pss);
	}
	
	private void RecvUpgradeOK(object obj)
	{
		PackPetShenge.M2C_PET_SHENGE_UPGRADE element = obj as PackPetShenge.M2C_PET_SHENGE_UPGRADE;
		if (ShengeUpgradeOKEvent == null) return;
		// Only the pet id from the reply reaches subscribers.
		ShengeUpgradeOKEvent(element.ch_pet_id);
	}

	public void SendDressAppear(int cpid,int order_by,bool is_dress)
	{
		PackPetShenge.C2M_PET_SHENGE_DRESS_APPEAR pss = new PackPetShenge.C2M_PET_SHENGE_DRESS_APPEAR();
		pss.ch_pet_id = cpid;
		pss.order_by = order_by;
		pss.is_dress = is_dress;
		
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_SHENGE_DRESS_APPEAR, pss);
	}
	
	private void RecvDressAppeare(object obj)
	{
		
	}
}
