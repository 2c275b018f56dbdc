/*
 * Runs the scene behavior registered under id 23. On entry it looks up game info 0x9. If that info
 * is missing, it shows a message whose button leaves the scene. Otherwise it counts down in
 * minutes and seconds to the start time. The panel is hidden and dropped on leave. The scene also
 * allows no attacks and treats every object as friendly.
 */
using System.Text;
using UnityEngine;

class MoriPreControl : SceneBehavior
{
    public MoriPreModel model;

    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(23, this);
    }

    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "RequestLeaveScene");

        GameInfo info = PluginMM.team.model.GetGameInfo(0x9);
        if (info == null)
        {
            // There is no panel after this early return, so LeaveScene's null check matters.
            CommonMessagePanel.ShowCustom1("", "_placeholder_message", Lang.GetString("_placeholder_button"), delegate { PluginMM.scene.LeaveCurrentBehaviour(); }, null, 5);
            return;
        }

        int start_time = (int)info.time_info.start_time;

        // Server milliseconds become seconds; with start_time 1000 and now 940, time is 60 and a
        // one-minute countdown shows.
        int now = (int)(TimeUtils.GetServerTimeMs() / 1000);
        int time = start_time - now;

        if (time > 0)
        {
            string str = null;
            // Scene 90007 is the only one that gets a different title key.
            if (PluginMM.scene.model.scene_id == 90007)
            {
                str = Lang.GetString("_pkk_premap_title");
            }
            else
            {
                str = Lang.GetString("_placeholder_title");
            }

            _count_panel = TimeCountDownPanel.ShowMMSS(str, time, delegate { }, true);
        }
        else
        {
            // Once the start has passed, this hides any panel still held from an earlier entry.
            if (_count_panel != null)
            {
                _count_panel.Hide();
            }
        }
    }




    public override void LeaveScene()
    {
		if (_count_panel != null)
		{
			_count_panel.Hide();
		}
        // Clearing the reference keeps a later entry from hiding a panel that was already hidden.
        _count_panel = null;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override bool IsCanAttack()
    {
        return false;
    }

    /// <summary>
    /// Every pair counts as friendly, which matches IsCanAttack returning false.
    /// </summary>
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        return ObjCampType.Friend;
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    #region Data

    TimeCountDownPanel _count_panel;

    #endregion
}
