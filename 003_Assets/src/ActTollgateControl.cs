/*
 * Drives an activity's red-dot flag and scene entry from model events: receiving activity info
 * requests main data, whose reply updates the flag, and an entry reply requests a scene move.
 */
using entity;

public class ActTollgateControl : Control
{
    public ActTollgateModel model;
    private bool isNotified = false;

    public override void OnAppInit()
    {
        model.OnRecvActTollgate += HandleOnRecvActTollgate;
        model.OnRecvActTollgateMain += HandleOnRecvActTollgateMain;
        model.OnRecvEntry += HandleOnRecvEntry;
    }
    
    void HandleOnRecvActTollgateMain()
    {
        NotifyReddot();
    }

    void HandleOnRecvActTollgate()
    {
        model.SendC2M_ACT_TOLLGATE_MAIN();
    }

    public override void OnRestart()
	{
        //重登回来重置红点显示状态
        isNotified = false;
    }
	
    void HandleOnRecvEntry(int scene_id) {
        PluginMM.scene.model.SendMoveScene(scene_id);
    }

    /// <summary>
    /// Open only when info exists, end time has not passed, and role level lies within the
    /// inclusive range, e.g. min 10, max 20 accepts levels 10 through 20.
    /// </summary>
    public bool CheckisOpen()
    {
        if(model._act_tollgate_info == null)
        {
            return false;
        }
        int nowtime = TimeUtils.GetServerTimeSec();
		if (model._act_tollgate_info.end_time < nowtime)
		{
			return false;
		}
		int character_level = PluginMM.role.model.role.level;
		if (model._act_tollgate_info.character_level_min > character_level
			|| model._act_tollgate_info.character_level_max < character_level)
		{
			return false;
		}
		return true;
    }
    
    public void NotifyReddot()
    {
        // Once shown, later calls clear the flag even while the activity stays open, until a
        // restart resets isNotified.
        bool isClosed = isNotified || !CheckisOpen();
        if(isClosed)
        {
            TollgateMainPanel.AddLeftFlags("left_activity", false);
        }
        else
        {
            //已经开启，显示红点
            TollgateMainPanel.AddLeftFlags("left_activity", true);
            isNotified = true;
        }
    }
}
