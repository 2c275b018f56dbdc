/*
 * Shows a help panel through a static call and hides it whatever id OnClick receives.
 */
using UnityEngine;
using mygui2;

public class LinweiYewaiHelpPanel : MyPanel2
{

	public static void ShowHelp ()
	{
		var panel = new LinweiYewaiHelpPanel ();
		panel.Show ();
	}

	protected override void OnShow ()
	{
	}

	protected override void OnClick (string id)
	{
		Hide ();
	}

}
