/*
 * Two help panels on MyPanel2 that hide themselves when a click carries one specific looked-up
 * control id; EmpireHelp2Panel also has a static ShowHelp.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmpireHelp2Panel : mygui2.MyPanel2
{
    public static void ShowHelp()
    {
        // Each call builds and shows a new panel instead of reusing an existing one.
        EmpireHelp2Panel empireHelpPanel = new EmpireHelp2Panel();
        empireHelpPanel.Show();
    }

    protected override void OnClick (string id)
    {
        bool flag = id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(258894);
        if (flag)
        {
            Hide();
        }
    }
}

public class EmpireHelpPanel : mygui2.MyPanel2
{
	protected override void OnClick (string id)
	{
		bool flag = id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(271870);
		if (flag)
		{
			base.Hide();
		}
	}
}
