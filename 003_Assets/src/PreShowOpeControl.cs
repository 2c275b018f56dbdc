/*
 * Opens this controller's PreShowPanel through the base ShowPanel, reusing the stored panel field.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class PreShowOpeControl : Control
{
    public PreShowOpeModel model;
    private PreShowPanel  m_panel;

    public override void OnAppInit()
    {
    }

    public void ShowMain()
    {
        ShowPanel(ref m_panel);
    }
}
