/*
 * Registers itself as the scene module's default behavior when the app starts, and reports the
 * fight-scene UI mode with no main buttons.
 */
using entity;

class DefaultSceneControl2 : SceneBehavior
{
    public DefaultSceneModel2 model;

    public override void OnAppInit()
    {
        PluginMM.scene.SetDefaultBehavior(this);
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.None;
    }
}
