/*
 * Shows a one-label message panel; the text passed to Show is stored and then written to the
 * "Label" child when the panel is shown.
 */
using UnityEngine;

using mygui2;


public class SimpleMessagePanel : MyPanel2
{
    private string _str;

    new public static SimpleMessagePanel Show(string info)
    {
        SimpleMessagePanel p = new SimpleMessagePanel();
        p._str = info;
        p.Show();
        return p;
    }

    protected override void OnInit()
    {

    }

    /// <summary>
    /// Can also be called after the panel is shown, to replace the label text.
    /// </summary>
    public void SetText(string str)
    {
        SetText("Label", str);
    }

	protected override void OnShow()
	{
        SetText(_str);
	}
}
