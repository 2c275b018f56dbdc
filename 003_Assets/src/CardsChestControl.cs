/// <summary>
/// Control that opens the chest panel by passing both equipment ids straight to
/// CardsChestMainPanel.ShowPanel; its init hook does nothing.
/// </summary>
public class CardsChestControl:Control
{
	public CardsChestModel model;

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public  override void OnAppInit()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ShowCardsChestPanel(int ch_equip_id,int equip_id)
	{
		CardsChestMainPanel.ShowPanel(ch_equip_id, equip_id);
	}
}
