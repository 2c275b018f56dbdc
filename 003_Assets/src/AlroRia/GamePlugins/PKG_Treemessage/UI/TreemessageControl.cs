/// <summary>
/// Opens the feature's three panels: the main board only when the feature gate allows it, a viewer
/// for one message, and the input panel.
/// </summary>
public class TreemessageControl : Control
{
    public TreemessageModel model;
    TreemessagePanel m_mainpanel;
    TreemessageShowPanel m_showpanel;
	TreemessageInputPanel m_inputpanel;
	public override void OnAppInit()
	{
	}
    public void ShowMainPanel()
	{
		if (PluginMM. func_open.IsFuncOpenAndTip(FuncOpen.TreeMessage))
		{
			this.ShowPanel(ref m_mainpanel);
        }
	}
	public void ShowText(PackMessageTree.MessageTree info)
	{
        // The viewer is created here, not by ShowPanel, so its message is set before the panel is
        // shown.
        if( m_showpanel == null)
        {
            m_showpanel = new TreemessageShowPanel();
        }
        m_showpanel.info = info;
         this.ShowPanel(ref m_showpanel);
    }

    public void ShowInput(bool flag = true)
    {
        this.ShowPanel(ref m_inputpanel, flag);
    }
}
