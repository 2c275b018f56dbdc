/*
 * Scene behaviour for scenario scenes, registered under the scenario sort id. Dying shows the
 * loading-style relive, the UI uses Scenario mode, and fighter-versus-fighter sides come from
 * GetCampByZhenYing. It also returns true for UseClientJiTui.
 */
using UnityEngine;

class ScenarioSceneControl : SceneBehavior {

    public ScenarioSceneModel model;
    
    public override void OnAppInit() {
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_SCENARIO, this);
    }

    public override ReliveConf GetShowRelive() {
        ReliveConf info = new ReliveConf();
        info.ShowLoadingRelive = true;
        return info;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.Scenario;
    }

    public override MainButtonMode GetMainButtonMode() {
        return MainButtonMode.AutoPlay | MainButtonMode.RedName 
              | MainButtonMode.Bag
              ;

    }

    public override void EnterScene() {
        // The watcher hit is recorded first; the base EnterScene then runs its usual entry steps.
        VFWatcher.OnHit(this, "SceneBaowuQiangDuo");
        base.EnterScene();
    }

    protected override ObjCampType OnGetCamp_FighterVsFighter(ObjData self, ObjData target)
    {
        return GetCampByZhenYing(self, target);
    }

    public override bool UseClientJiTui()
    {
        return true;
    }
}
