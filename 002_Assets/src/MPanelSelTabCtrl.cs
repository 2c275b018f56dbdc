/*
 * Lets each subclass open a tab panel held in its own _main_panel field, found by reflection on
 * the runtime type. Every ShowMainPanel overload asks BeforeShowMainPanelCheck first, then
 * _ShowPanel creates the panel on first use, sets the selected tab names and shows it.
 */
using System.Reflection;

public abstract class MPanelSelTabCtrl : Control
{
	private FieldInfo _field;
	
	public MPanelSelTabCtrl()
	{
		// GetType() is the concrete subclass, so a private _main_panel must be declared on that
		// class itself; MainPanel and _ShowPanel both read through _field.
		_field = GetType().GetField("_main_panel", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
		if(_field == null)
			Log.LogError("{0} 中缺少字段 _main_panel", GetType().Name);
	}
	
	public MPanelSelTab MainPanel 
	{
		get 
		{
			return _field.GetValue(this) as MPanelSelTab;
		}
	}
	
    protected virtual bool BeforeShowMainPanelCheck()
    {
        return true;
    }
    
	public void ShowMainPanel()
    {
        if (BeforeShowMainPanelCheck())
		    _ShowPanel();
	}

    public void ShowMainPanel(string sel_tab_id, string sel_sub_id = "")
    {
        if (BeforeShowMainPanelCheck())
		    _ShowPanel(sel_tab_id, sel_sub_id);
	}

    public void ShowMainPanel(string sel_tab_id, int sel_sub_id)
    {
        // Sends the number as text, so 2 becomes "2".
        if (BeforeShowMainPanelCheck())
            _ShowPanel(sel_tab_id, sel_sub_id.ToString());
	}

	protected void _ShowPanel(string sel_tab_name = null, string sel_sub_tab_name  = null)
	{
		MPanelSelTab mPanel = _field.GetValue(this) as MPanelSelTab;
		if (mPanel == null)
		{
			// Builds an instance of the field's declared type, which therefore needs a public
			// parameterless constructor, and stores it back so later calls reuse it.
			mPanel = System.Activator.CreateInstance(_field.FieldType) as MPanelSelTab;
			_field.SetValue(this, mPanel);
		}
		mPanel.sel_tab_name = sel_tab_name;
		mPanel.sel_sub_tab_name = sel_sub_tab_name;
		mPanel.Show();
	}
}
