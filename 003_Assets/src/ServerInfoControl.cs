/// <summary>
/// Requests server info before the first scene entry and on every day change, and shows snow
/// effects while activity groups are open. CheckConfigByScene runs on activity menu updates and on
/// scene entry; it returns early, leaving hasOpeActEffect unchanged, if QualityLevel is 1 or less
/// or the current scene is not the main city, outdoor or outdoor boss kind. Group ids 6, 16, 17, 18
/// and 19 pair by index with the snow names. A group counts as open when stime &gt; 0 and stime
/// &lt;= now &lt; etime, and each group found overwrites hasOpeActEffect.
/// </summary>
class ServerInfoControl : Control
{
	public ServerInfoModel model;
	
	public override void OnAppInit()
	{
		PluginMM.ope_act_comm.model.OpeActMenusUpEvent += CheckConfigByScene;
		PluginMM.scene.EnterSceneEvent += CheckConfigByScene;
	}
	
	public override void OnPrepFirstEnterScene()
	{
		model.SendGetServerInfo();
	}
	
	public override void OnDayChange()
	{
		model.SendGetServerInfo();
	}
	
	void CheckConfigByScene()
	{
		int scene_id;
		string[] snow_atlas_names;
		int sec;
		int icon_id;
		OpeActivityMenu movable_menu;
		bool action_ok;

        // check quality level
        action_ok = BaseMM.quality.QualityLevel > 1;

		// check scene valid
		if (action_ok)
		{
			action_ok = IsSceneValid();
		}
		
		if (!action_ok)
		{
			return;
		}
		
		int[] icon_ids = new int[]{6, 16, 17, 18, 19};
		
        snow_atlas_names = new string[5];
        snow_atlas_names[0] = "snow";
        snow_atlas_names[1] = "snow2";
        snow_atlas_names[2] = "snow3";
        snow_atlas_names[3] = "snow4";
        snow_atlas_names[4] = "snow5";
		
		sec = TimeUtils.GetServerTimeSec();
		
		// find icons and show or hide effect
		for (scene_id = 0; scene_id < icon_ids.Length; scene_id++)
		{
			icon_id = icon_ids[scene_id];
			string snow_atlas_name;
			snow_atlas_name = snow_atlas_names[scene_id];
			
			movable_menu = PluginMM.ope_act_comm.model.GetOpeActMenuByGroupId(icon_id);
			if (movable_menu == null)
			{
				continue;
			}
			
			// check open and close time
			action_ok = movable_menu.stime > 0 && sec >= movable_menu.stime &&
				sec < movable_menu.etime;
			
			if (action_ok)
			{
				SceneEffect.PlaySnow(snow_atlas_name);
				model.hasOpeActEffect = true;
			}
			else
			{
				model.hasOpeActEffect = false;
			}
		}
	}
	
	static bool IsSceneValid()
	{
		ISceneBehavior scene;
		bool good;
		
		scene = PluginMM.scene.CurrentBehavior;
		good = scene is MainCityControl || scene is OutdoorControl ||
			scene is OutDoorBossControl;
		
		return good;
	}
}
