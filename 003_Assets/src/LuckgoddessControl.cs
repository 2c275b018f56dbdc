/*
 * Shows two record panels through the inherited ShowPanel, keeping each panel in its own field,
 * which is passed by reference.
 */
using System.Runtime.CompilerServices;
using mygui2;

public class LuckgoddessControl : Control
{
	public LuckgoddessModel model;

	private LuckGoddessRecordPanel m_rewardpanel;

	private LuckGoddessExRecordPanel m_exrewardpanel;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void showRewardpanel()
	{
		// Passing the field by ref lets ShowPanel store the panel instance in it.
		base.ShowPanel<LuckGoddessRecordPanel>(ref this.m_rewardpanel, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void showExRewardpanel()
	{
		base.ShowPanel<LuckGoddessExRecordPanel>(ref this.m_exrewardpanel, true);
	}
}
