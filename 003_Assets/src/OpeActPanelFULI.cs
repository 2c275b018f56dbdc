
/// <summary>
/// Adds no fields or methods and relies wholly on the members inherited from OpeActivityPanel.
/// </summary>
public class OpeActPanelFULI : OpeActivityPanel
{
}
