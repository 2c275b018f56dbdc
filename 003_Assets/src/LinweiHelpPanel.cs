/*
 * Exposes a static helper that creates and shows a new help panel.
 */
using UnityEngine;

public class LinweiHelpPanel : mygui2.MyPanel2
{
    public static void ShowHelp()
    {
        LinweiHelpPanel panel = new LinweiHelpPanel();
        panel.Show();
    }
}
