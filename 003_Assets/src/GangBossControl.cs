
/// <summary>
/// Holds a GangBossModel reference; its app-init override does nothing.
/// </summary>
public class GangBossControl : Control
{
	public GangBossModel model;

	public override void OnAppInit()
	{
		
	}
}
