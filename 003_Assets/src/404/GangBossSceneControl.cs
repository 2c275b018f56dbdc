/*
 * Drives the gang boss scene. It registers under the gang boss scene id at app start. On entering,
 * it subscribes to the model's finish event and shows a countdown panel, plus the result panel at
 * once if finish info arrived earlier. Leaving clears the finish info, drops the countdown
 * reference and unsubscribes. Whether units are friends or enemies depends on whether the server
 * clock has passed the harm info's end time.
 */
using System.Text;
using UnityEngine;
using System.Runtime.CompilerServices;

class GangBossSceneControl : SceneBehavior
{
    public GangBossSceneModel model;
    GangBossCountTimePanel _count_panel;
    GangBossResultPanel _finish_panel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior((int)entity.SceneDefs.SCENE_SORT_ID_GANG_BOSS, this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        ClearPanel();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool HasTmpTitle(ObjBehaviour obj, out int title_id)
    {
        title_id = 0;

        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterScene()
    {
        // Paired with the unsubscribe in LeaveScene, so repeated entries never stack duplicate
        // handlers.
        model.OnReceiveFinish += HandleOnReceiveFinish;

        InitCountDownPanel();

        // Covers finish info that was received before entering, and skips the panel if one is
        // already held.
        if (model._finish_info != null && _finish_panel == null)
        {
            _finish_panel = GangBossResultPanel.ShowPanel();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleOnReceiveFinish()
    {
        // The held reference keeps the result panel from opening twice when both EnterScene and
        // the event fire.
        if (_finish_panel != null)
        {
            return;
        }

        _finish_panel = GangBossResultPanel.ShowPanel();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveScene()
    {
        // _finish_panel is left as is here; ClearPanel on restart resets both panel references.
        model._finish_info = null;

        _count_panel = null;

        model.OnReceiveFinish -= HandleOnReceiveFinish;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.xunlongpre;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // Before the end time, a shared zhenyin value means friend and any other value means
        // enemy; afterwards every pair counts as friend.
        if (!isOuttime())
        {
            if (self.zhenyin == target.zhenyin)
            {
                return ObjCampType.Friend;
            }

            return ObjCampType.Enemy;
        }

        return ObjCampType.Friend;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClickLeave()
    {
        CommonMessagePanel.ShowYesNo("", Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(669484)), () =>
        {
            // Runs only from the yes callback, so declining keeps the player in the scene.
            PluginMM.scene.LeaveCurrentBehaviour();
        }, null, "", 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearPanel()
    {
        _count_panel = null;
        _finish_panel = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool isOuttime()
    {
        bool a;

        // With no harm info the scene never counts as out of time. With end_time 1000, server
        // second 1000 returns false and 1001 returns true.
        a = model._harm_info != null;

        if (a)
        {
            a = TimeUtils.GetServerTimeSec() <= (long)model._harm_info.end_time;

            if (a)
            {
                return false;
            }

            return true;
        }

        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void InitCountDownPanel()
    {
        bool a;

        a = _count_panel != null;

        if (a)
        {
            return;
        }

        _count_panel = GangBossCountTimePanel.ShowMMSS();
    }
}
