/// <summary>
/// Subclasses OpeActivityPanel without overriding or adding anything, so its base members do all
/// the work.
/// </summary>
public class OpeActPanelVerUpNotice : OpeActivityPanel
{
}
