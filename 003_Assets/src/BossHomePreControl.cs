/*
 * Runs the waiting stage before boss home play: registered for one scene sort id, it marks the
 * scene as a fight scene where nobody can attack, everyone is friendly and the main button leaves.
 * On entry it shows a countdown, or goes straight to an enter prompt; leaving hides any countdown.
 */
using UnityEngine;

internal class BossHomePreControl : SceneBehavior
{
    public BossHomePreModel model;
    TimeCountDownPanel _count_panel;
    
    
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_TIANMO_PRE, this);
    }

    public override string GetObjCampTitle(ObjBehaviour obj) { return ObjUtils.GetHeadInfoGangTitle(obj.Data); }
    public override MainUIMode GetMainUIMode() { return MainUIMode.FightScene; }
    public override bool IsCanAttack() { return false; }
    public override MainButtonMode GetMainButtonMode() { return MainButtonMode.Leave; }
    public override ObjCampType GetCamp(ObjData self, ObjData target) { return ObjCampType.Friend; }

    public override void EnterBehavior()
    {
        int time = PluginMM.team.model.GetGameWaitTime((uint)GameType.BossHome);
        // A negative wait time skips the countdown and shows the prompt at once; zero or more
        // counts down first and then prompts.
        if (time >= 0)
        {
            var title = PluginMM.server_info.model.IsBossWarOpen() ? Lang.GetString(1) : Lang.GetString(2);
            _count_panel = TimeCountDownPanel.ShowMMSS(title, time, () => {
                ShowEnter();
            });
        }
        else
        {
            ShowEnter();
        }
        if (PluginMM.server_info.model.IsBossWarOpen())
        {
            PluginMM.camera.LockView.angle_y = 0;
        }
    }
    void ShowEnter()
    {
        string info = Lang.GetString("boss_home.pre_enter");
        BehaviorConfirmPanel.Show(info, true, Lang.GetString("boss_home.enter"), Lang.GetString("btn.leave"),
            () => { PluginMM.bosshome.model.EnterNextLevel(0); },5);
    }

    public override void LeaveBehavior()
    {
        if (_count_panel != null)
        {
            _count_panel.Hide();
            // Clearing the field means a later leave will not hide the countdown again.
            _count_panel = null;
        }
        base.LeaveBehavior();
    }

}
