/*
 * Keeps the sign model and opens the main sign panel or the eight-day sign panel, each through the
 * base ShowPanel with its own panel field passed by reference.
 */
using mygui2;
using entity;

public class SignControl : Control
{
    public SignModel model;  
    
    private SignPanel m_mainpanel;
    private Sign8DayPanel m_sign8daypanel;

  
    public override void OnAppInit()
    {

    }

    public void ShowPanel()
    {
        ShowPanel<SignPanel>(ref m_mainpanel,true);
    }
 
    public void show8dayPanel()
    {
        ShowPanel<Sign8DayPanel>(ref m_sign8daypanel, true);
    }
}
