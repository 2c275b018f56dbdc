/*
 * Control subclass whose showpanel hands its TitlePanel field to the inherited ShowPanel;
 * OnAppInit has an empty body.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TitleControl : Control
{
    public TitleModel model;    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
    }

    private TitlePanel m_panel;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void showpanel()
    {
        // Passed by ref, so ShowPanel can assign m_panel itself.
        ShowPanel(ref m_panel);
    }
}
