using UnityEngine;
using UnityEngine.UI;
using GCGame;
using GCGame.Table;
using Config;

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
