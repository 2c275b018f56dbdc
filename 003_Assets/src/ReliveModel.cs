/*
 * Runs the revive network exchange. It registers handlers for two server replies and sends the
 * info request. On a reply with a nonzero normal expiry, it starts a coroutine on relive_task that
 * waits and then calls ReliveControl.ShowRelivePanel. ReliveControl stops the same task when it
 * hides the panels.
 */
using System.Collections;
using System.Collections.Generic;

public class ReliveModel : Model
{
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_RELIVE_GET_INFO, RecvGetInfo, typeof(PackRelive.M2C_RELIVE_GET_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_RELIVE_PK_RELIVE, RecvUseMoney, typeof(PackRelive.M2C_RELIVE_PK_RELIVE));
	}
	
	public void SendGetInfo()
	{
		PackRelive.C2M_RELIVE_GET_INFO packet = new PackRelive.C2M_RELIVE_GET_INFO();
		
		Log.LogInfo("SendGetReliveInfo");
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RELIVE_GET_INFO, packet);
		
	}
	
	public void RecvGetInfo(object obj)
	{
		PackRelive.M2C_RELIVE_GET_INFO packet = obj as PackRelive.M2C_RELIVE_GET_INFO;
		Log.LogInfo("SendGetReliveInfo ok:{0} {1}", packet.normal_relive_expire, packet.force_relive_expire);
		
		// A zero normal expiry means there is nothing to show, and no task is started.
		if (packet.normal_relive_expire == 0)
			return;
		
		ReliveConf reliveRelive = PluginMM.scene.CurrentBehavior.GetShowRelive();
		if (reliveRelive == null) {
			return;
		}
		if (relive_task == null)
		{
			relive_task = new Task(true);
		}
		
		// While a show is already pending, later replies are dropped, so only the first reply in
		// the wait window is shown.
		if (relive_task.IsRunning == true)
		{
			Log.LogError("reliveRelive is null ");
			return;
		}
		
		relive_task.Start(ShowRelivePanel(packet, reliveRelive));
	}
	
	private IEnumerator ShowRelivePanel(PackRelive.M2C_RELIVE_GET_INFO data, ReliveConf conf)
	{
		Log.LogInfo("ShowRelivePanel wait");
		// The Task waits on 2000 before showing; if HideRelivePanel stops the task during this
		// wait, the panel is never shown.
		yield return 2000;
		
		Log.LogInfo("ShowRelivePanel show");
		
		control.ShowRelivePanel(data, conf);
	}
	
	public void SendUseMoney()
	{
		PackRelive.C2M_RELIVE_PK_RELIVE packet = new PackRelive.C2M_RELIVE_PK_RELIVE();
		
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RELIVE_PK_RELIVE, packet);
	}
	
	public void RecvUseMoney(object obj)
	{
		PackRelive.M2C_RELIVE_PK_RELIVE packet = obj as PackRelive.M2C_RELIVE_PK_RELIVE;
	}
	
	public ReliveControl control;
	public Task relive_task;
}
