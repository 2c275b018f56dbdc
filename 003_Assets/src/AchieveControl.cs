/*
 * Opens the achievement wall panel through the base ShowPanel, passing the panel field by ref, and
 * shows the help text as a localized notice tip.
 */
using UnityEngine;

public class AchieveControl : Control
{
	public AchieveModel model;

	AchieveHelpPanel m_helppanel;
	AchieveWallPanel m_wallpanel;

	public override void OnAppInit()
	{
	}

	/// <summary>
	/// 显示成就墙
	/// </summary>
	public void ShowWall()
	{
		ShowPanel<AchieveWallPanel>(ref m_wallpanel);
	}

	/// <summary>
	/// 显示帮助
	/// </summary>
	public void ShowHelp()
	{
		BaseMM.notice.ShowTip(Lang.GetString("2430033"), false, false);
	}
}
