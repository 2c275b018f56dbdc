/*
 * Connects the task-guide system to game events. On app init, UpdateGuide is subscribed to UI,
 * task, scene and main-role change events, and leaving a scene cancels the current guide.
 * UpdateGuide passes on a delayed GuideManager update only when the scene is ready, logined data
 * has arrived and enabled is set. LoadStatus reinitializes GuideManager from a guide status array
 * and then requests an update. The Play methods ask GuideManager to check and start a guide.
 */
using task_guide;
using UnityEngine;

class TaskGuideControl : Control
{
    public TaskGuideModel model;
    /// <summary>
    /// Starts false, so UpdateGuide does nothing until this is set elsewhere.
    /// </summary>
    public bool enabled = false;

    public override void OnAppInit()
    {
        PluginMM.mainui.top_menu.IconChangeEvent += UpdateGuide;
        PluginMM.mainui.bottom_menu.IconChangeEvent += UpdateGuide;
        PluginMM.mainui.right_menu.ExpandChangeEvent += UpdateGuide;
        mainui.RightTipBar.UIChangeEvent += UpdateGuide;
        PluginMM.task.model.TaskUpdateEvent += UpdateGuide;
        OutdoorTaskPanel.StateChangeEvent += UpdateGuide;
        task_guide.GuideManager.OnLeaveGuideEvent += UpdateGuide;
        PluginMM.scene.LeaveSceneEvent += OnLeaveScene;
        mygui2.UILogic.VisibleChangeEvent += UpdateGuide;
        mygui2.MyPanel2.OnEffectEndEvent += UpdateGuide;

        PluginMM.scene.EnterSceneEvent += UpdateGuide;
        PluginMM.scene.model.OnGetLoginedDataEvent += UpdateGuide;
        PluginMM.mainRole.MainRoleIdleChangeEvent += UpdateGuide;
        PluginMM.mainRole.TargetChangeEvent += UpdateGuide;
    }

    public override void OnRestart()
    {
        task_guide.GuideManager.Clear();
    }

    public void LoadStatus(int[] arr)
    {
        task_guide.GuideManager.Init(arr);
        UpdateGuide();
    }

    public void Debug_Reset()
    {
        // Passes null instead of a server status array.
        LoadStatus(null);
    }

    public void Debug_Run(int id)
    {
        task_guide.GuideManager.DebugRun(id);
    }

    void OnLeaveScene()
    {
        task_guide.GuideManager.CancelGuide();
    }

    public void UpdateGuide()
    {
        bool arg = PluginMM.scene.model.is_ready;
        if (!arg)
            return;
        arg = PluginMM.scene.model.has_get_logined_data;
        if (!arg)
            return;
        if (!this.enabled)
            return;
        // Reached only after all three checks above pass, so events that fire before login data
        // arrives are ignored.
        task_guide.GuideManager.DelayUpdateGuide(100);
    }

	public bool PlayGuideByTask(int task_id)
	{
		bool checkfinish;
		// Only the flag GuideManager writes to the out parameter is returned to the caller.
		task_guide.GuideManager.CheckAndPlay(task_id, out checkfinish);
		return checkfinish;
	}

    public void PlayViewDropGuide(int guide_idx, int equip_id)
    {
        task_guide.GuideManager.CheckAndPlay("ViewDrop", guide_idx, equip_id, 0);
    }

    public void PlayGuide(GuideId id)
    {
        task_guide.GuideManager.CheckAndPlay(id, false);
    }
}
