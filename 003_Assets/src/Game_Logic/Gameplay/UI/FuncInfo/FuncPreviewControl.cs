
/// <summary>
/// Shows the function preview panel, keeping its instance in _preview_panel.
/// </summary>
internal class FuncPreviewControl : Control
{
    public FuncPreviewModel model;

    private FuncPreviewPanel _preview_panel;

    public void ShowMainPanel()
    {
        ShowPanel(ref _preview_panel, true);
    }
}
