using entity;

class ActivityMainControl : 
    MPanelSelTabCtrl
{
    public ActivityMainModel model;
    private ActivityMainPanel _main_panel;

}
