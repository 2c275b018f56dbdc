/*
 * Shows the target panel through the inherited ShowPanel, passing the m_targetpanel field by ref.
 */
using entity;
using UnityEngine;

public class FightPassControl : Control
{
	public FightPassModel model;

	private FightPassTargetPanel m_targetpanel;

	public override void OnAppInit()
	{
	}

	public void ShowTarget()
	{
		ShowPanel(ref m_targetpanel, true);
	}
}
