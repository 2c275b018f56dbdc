/*
 * Holds the title model and main panel; showTitlePanel passes the panel field by reference to
 * ShowPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LovertitleControl : Control {

    public LovertitleModel model;

    public LovertitlePanel m_mainpanel;



    public override void OnAppInit()
    {

    }

    public void showTitlePanel()
    {
        this.ShowPanel<LovertitlePanel>(ref m_mainpanel);
    }
}
