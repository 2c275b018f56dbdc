
/// <summary>
/// Sets up the pre-party scene under its own scene id: entering swaps the backdrop material, opens
/// the logic and tanmu panels and requests party data, but it neither clears the model nor listens
/// for rank, and leaving does nothing.
/// </summary>
class NvshenPartyPreControl : SceneBehavior
{
    NvshenPartyLogic _logic_panel;
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior((int)entity.SceneDefs.SCENE_SORT_ID_GODDESS_PARTY_PRE, this);
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.nvshenparty;
    }
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }
    public override void EnterScene()
    {
        SceneTask.Run(PluginMM.scene.ChangeMat(UnityEngine.GameObject.Find("back/Cube"), "DigFairyland/geomancer_sd03"));

        ShowPanel(ref _logic_panel);

        PluginMM.party.model.SendC2PKB_GODDESS_PARTY_GET();
        TanmuPanel.ShowTanmu();

        Log.LogInfo("add equip and items for test");
    }

    public override void LeaveScene()
    {
    }
}
