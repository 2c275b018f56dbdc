/// <summary>
/// Declares no members of its own, so all its behavior comes from OpeActivityPanel.
/// </summary>
public class OpeActPanelCallReturn : OpeActivityPanel
{
}
