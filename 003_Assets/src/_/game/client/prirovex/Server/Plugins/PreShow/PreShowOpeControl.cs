using UnityEngine;
using UnityEngine.UI;
using mygui;
using mygui2;
using PackActPopup;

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
