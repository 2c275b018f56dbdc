/*
 * Runs a pre-battle scene that shows a minutes-seconds countdown to a start time and turns off
 * attacking. Entering picks the start time by which title the player holds; leaving hides and
 * clears the panel.
 */
using UnityEngine;

class FuzhanPreControl : SceneBehavior
{
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_FUZHAN_PRE, this);
    }

    public override void EnterScene()
    {
        var info = PluginMM.fuzhan.model._time_info;

        if (info == null) {
            Debug.LogError("FuzhanPreControl: time info is null");
            return;
        }

        var end_time = 0;

        // Titles are checked in order, so 2701 wins over 2702; anyone else counts down to time3.
        if (PluginMM.title.model.isHave(2701)) {
            end_time = info.time1.start_time;
        }
        else if (PluginMM.title.model.isHave(2702)) {
            end_time = info.time2.start_time;
        }
        else {
            end_time = info.time3.start_time;
        }

        // Milliseconds become seconds to match start_time; for example, an end of 1000 and a
        // server time of 940 leave 60.
        var server_time = (int)(TimeUtils.GetServerTimeMs() / 1000L);
        var remain_time = end_time - server_time;

        Debug.Log("FuzhanPreControl: " + end_time + " - " + server_time);

        if (remain_time > 0) {
            _count_panel = TimeCountDownPanel.ShowMMSS("", remain_time, () => { }, true);
        }
        else if (_count_panel != null) {
            _count_panel.Hide();
        }
    }

    public override void LeaveScene()
    {
        if (_count_panel != null) {
            _count_panel.Hide();
        }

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
    /// Every pair counts as friendly.
    /// </summary>
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        return ObjCampType.Friend;
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    TimeCountDownPanel _count_panel;
}
