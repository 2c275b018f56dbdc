
/// <summary>
/// Opens the tollgate panel only after a feature-open check passes, can hide that panel, and leaves
/// by returning to the previous scene.
/// </summary>
class TollgateMainControl : MPanelSelTabCtrl
{
    public TollgateMainModel model;
    public TollgateMainPanel _main_panel;

    public override void OnAppInit()
    {
        _main_panel = new TollgateMainPanel();
    }

    public void CheckAndShowTollgate()
    {
        // When this check fails, nothing is shown.
        if (!PluginMM.func_open.IsFuncOpenAndTip(42))
        {
            return;
        }

        ShowMainPanel(GameDefine.tollgate_name, "");
    }

    public void HideTollgatePanel()
    {
        // Guards calls made before OnAppInit has created the panel.
        if (_main_panel == null)
        {
            return;
        }

        _main_panel.Hide();
    }

    public void ExitTollgate()
    {
        PluginMM.scene.MoveToLastScene();
    }
}
