/// <summary>
/// Shows and hides the revive UI when the main role dies. In a local AI scene, a loading panel
/// counts down from the scene's local revive time. Otherwise the killer's name is recorded and
/// ReliveModel is asked for revive info, and its reply later calls ShowRelivePanel. Entering a
/// scene, or the main role having hp again, hides both panels and stops the model's pending task.
/// </summary>
public class ReliveControl : Control
{
	public override void OnAppInit()
	{
		PluginMM.scene.EnterSceneEvent += ()=>{
			HideRelivePanel();
			RelivePanel.is_auto_relive_by_time_out = false;
		};
		PluginMM.mainRole.MainRoleChangeEvent += OnRoleStatusChange;
		PluginMM.obj.ObjAnimDeadEvent += OnObjDie;
	}
	
	void OnRoleStatusChange()
	{
		var data = PluginMM.mainRole.GetMainRoleData();
		// Missing role data counts as dead, so the panel stays open until real data with hp above
		// zero arrives.
		bool is_death = data == null || data.hp <= 0;
		if (is_death == true)
			return;
		
		HideRelivePanel();
	}
	
	void OnObjDie(DieEventParam param)
	{
		if (param.dead_obj == null || param.dead_obj.IsMainRole == false)
		{
			return;
		}
		
		RoleDead();
	}
	
	private void RoleDead()
	{
		// Reset on every death so a previous killer's name or medal count never carries over.
		m_killname = "";
		m_lostMedal = 0;
		
		var conf = PluginMM.scene.CurrentBehavior.GetShowRelive();
		if (conf == null)
			return;
		
		if (PluginMM.scene.IsLocalAI == false)
		{
			var hero = PluginMM.mainRole.GetMainRole();
			m_lostMedal = 0;
			ObjBehaviour killer = hero.SelfKiller;
			if (killer != null)
			{
				// A nonzero master_aoi_id swaps the killer for the object with that id; if it
				// isn't found, killer becomes null and no name is kept.
				if (killer.Data.master_aoi_id != 0)
				{
					killer = PluginMM.obj.GetObject(killer.Data.master_aoi_id, false);
				}
				bool isPlayerKiller = killer != null && killer.Data.appear != null;
				if (isPlayerKiller)
				{
					m_killname = killer.Data.appear.nick;
				}
			}
			
			model.SendGetInfo();
			return;
		}
		
		if (m_loadingpanel == null)
		{
			m_loadingpanel = new ReliveLoadingPanel();
		}
		
		// The deadline is in milliseconds: a localReliveTime of 5 gives server time plus 5000.
		m_loadingpanel.ReliveTime = TimeUtils.GetServerTimeMs() + conf.localReliveTime * 1000;
		m_loadingpanel.localRelive = true;
		m_loadingpanel.relivePlace = conf.RelivePos;
		
		ShowPanel(ref m_loadingpanel);
	}
	
	
	public void ShowRelivePanel(PackRelive.M2C_RELIVE_GET_INFO timedata, ReliveConf conf)
	{
		// For example, level 15 with ShowLoadingRelive true gets the loading panel, while level 20
		// or a false flag gets the full panel.
		bool showRelivePanel = PluginMM.role.model.role.level >= 20 || !conf.ShowLoadingRelive;
		if (showRelivePanel == false)
		{
			if (m_loadingpanel == null)
			{
				m_loadingpanel = new ReliveLoadingPanel();
			}
			m_loadingpanel.ReliveTime = timedata.normal_relive_expire * 1000L;
			m_loadingpanel.localRelive = false;
			ShowPanel(ref m_loadingpanel);
			return;
		}
		
		if (m_panel == null) 
		{
			m_panel = new RelivePanel();
		}
		
		entity.SceneBase scenebase = DB.SceneBaseMap[PluginMM.scene.model.scene_id];
		
		m_panel.conf = conf;
		m_panel.KillerName = m_killname;
		
		m_panel.lostMedtal = m_lostMedal;
		
		m_panel.TimeData = timedata;
		
		ShowPanel(ref m_panel);
	}
	
	public void HideRelivePanel()
	{
		ShowPanel(ref m_panel, false);
		ShowPanel(ref m_loadingpanel, false);
		
		// Stopping a running task drops the delayed show queued by ReliveModel.RecvGetInfo, so the
		// panel can't reopen after a revive or a scene change.
		if (model.relive_task == null)
			return;
		
		if (model.relive_task.IsRunning == false)
			return;
		
		model.relive_task.Stop();
	}
	
	public ReliveModel model;
	public RelivePanel m_panel;
	public ReliveLoadingPanel m_loadingpanel;
	public string m_killname;
	public uint m_lostMedal;
}
