/*
 * Each ShowHelp call creates a new panel instance and shows it.
 */
using mygui2;

public class MoriResultHelpPanel : mygui2.MyPanel2
{
    public static void ShowHelp()
    {
        MoriResultHelpPanel panel = new MoriResultHelpPanel();
        panel.Show();
    }
}
