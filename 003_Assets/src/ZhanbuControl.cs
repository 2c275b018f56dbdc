/*
 * Relays UI actions: shows the main panel and forwards a click to the model, which sends the begin
 * request.
 */
using UnityEngine;

public class ZhanbuControl : Control
{
    public ZhanbuModel model;
    private ZhanbuMainPanel _main_panel;
    public override void OnAppInit()
    {
    }

    public void ShowZhanbuPanel()
    {
        ShowPanel<ZhanbuMainPanel>(ref _main_panel);
    }

    public void ClickZhanbu()
    {
        model.SendClickZhanbu();
    }
}
