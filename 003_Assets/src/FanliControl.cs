/// <summary>
/// Control side of the fanli pair, holding its FanliModel; OnAppInit does nothing.
/// </summary>
public class FanliControl : Control
{
	public FanliModel model;

	public override void OnAppInit()
	{
	}
}
