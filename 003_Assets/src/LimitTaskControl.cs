/*
 * Shows this control's panel through the inherited ShowPanel helper when ShowTask is called.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using entity;

public class LimitTaskControl : Control
{

    public LimitTaskModel model;

    LimitTaskPanel m_panel;

    public override void OnAppInit()
    {


    }


    public void ShowTask()
    {
        // Passed by ref so ShowPanel can assign a panel into the field.
        ShowPanel(ref m_panel);
    }
}
