/*
 * Static helper that creates a new instance of this panel and shows it.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class JunbeiResultHelpPanel : MyPanel2
{
	public static void ShowHelp()
	{
		JunbeiResultHelpPanel junbeiResultHelpPanel = new JunbeiResultHelpPanel();
		junbeiResultHelpPanel.Show();
	}
}
