/*
 * Creates the activity panel once at app initialization and keeps it privately.
 */
using entity;

class ActivityMainControl : 
    MPanelSelTabCtrl
{
    public ActivityMainModel model;
    private ActivityMainPanel _main_panel;

    public override void OnAppInit()
    {
        _main_panel = new ActivityMainPanel();
    }

}
