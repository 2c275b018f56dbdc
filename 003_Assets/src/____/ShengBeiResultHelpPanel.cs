/*
 * Opens a result help panel through a static call.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 圣杯指引界面
/// </summary>
public class ShengBeiResultHelpPanel : MyPanel2
{
    public static void ShowHelp()
    {
        ShengBeiResultHelpPanel panel = new ShengBeiResultHelpPanel();
        panel.Show();
    }
}
