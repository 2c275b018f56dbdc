/// <summary>
/// Holds the system model and opens the cached settings panel.
/// </summary>
class SystemControl : Control
{
    #region 1
    public SystemModel model;
    SettingPanel _setting_panel;
    public void ShowSetgingPanel()
    {
        ShowPanel<SettingPanel>(ref _setting_panel, true);
    }
    #endregion
}
