/*
 * Requests server info before the first scene entry and again on each day change, and turns snow
 * effects on for activity groups that are currently open. CheckConfigByScene runs on each activity
 * menu update and each scene entry. It does nothing below quality level 2 or outside the three
 * accepted scene types.
 */
using System.Runtime.CompilerServices;

internal class ServerInfoControl : Control
{
	public ServerInfoModel model;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		PluginMM.ope_act_comm.model.OpeActMenusUpEvent += CheckConfigByScene;
		PluginMM.scene.EnterSceneEvent += CheckConfigByScene;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnPrepFirstEnterScene()
	{
		model.SendGetServerInfo();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnDayChange()
	{
		model.SendGetServerInfo();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CheckConfigByScene()
	{
		bool flag = BaseMM.quality.QualityLevel > 1;
		if (flag)
		{
			flag = IsSceneValid();
		}
		if (!flag)
		{
			return;
		}
		
		// The two arrays are paired by index: group 6 uses "snow", 16 uses "snow2", and so on, so
		// both need the same length.
		int[] groupIds = new int[] { 6, 16, 17, 18, 19 };
		string[] array = new string[5];
		array[0] = "snow";
		array[1] = "snow2";
		array[2] = "snow3";
		array[3] = "snow4";
		array[4] = "snow5";
		
		int num3 = TimeUtils.GetServerTimeSec();
		
		for (int num2 = 0; num2 < groupIds.Length; num2++)
		{
			int groupId = groupIds[num2];
			string text2 = array[num2];
			OpeActivityMenu opeActivityMenu = PluginMM.ope_act_comm.model.GetOpeActMenuByGroupId(groupId);
			if (opeActivityMenu == null)
			{
				continue;
			}
			
			// An activity is open when stime is above 0 and stime <= now < etime; with stime 100
			// and etime 200, 150 plays snow and 200 does not.
			flag = opeActivityMenu.stime > 0 && num3 >= opeActivityMenu.stime && num3 < opeActivityMenu.etime;
			if (flag)
			{
				SceneEffect.PlaySnow(text2);
				model.hasOpeActEffect = true;
			}
			else
			{
				// Each group that has a menu overwrites hasOpeActEffect, so after the loop it
				// holds the result for the last such group.
				model.hasOpeActEffect = false;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsSceneValid()
	{
		ISceneBehavior scene = PluginMM.scene.CurrentBehavior;
		bool result = scene is MainCityControl || scene is OutdoorControl || scene is OutDoorBossControl;
		return result;
	}
}
