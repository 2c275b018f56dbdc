/*
 * Holds the DoubleSignModel and shows or hides a DoubleSignPanel through ShowPanel, keeping the
 * panel in m_panel.
 */
using UnityEngine;

public class DoubleSignControl : Control
{
    public DoubleSignModel model;
    private DoubleSignPanel m_panel;

    public override void OnAppInit()
    {
   
    }

    public void showmain(bool show = true)
    {
        this.ShowPanel<DoubleSignPanel>(ref m_panel, show);
    }


}
