/*
 * Opens four panels, one per Show method, and fills each panel's input fields from the caller's
 * arguments before handing it to ShowPanel by reference with true. Each panel is created on first
 * request, kept in a private field and reused afterwards. Later calls overwrite the earlier
 * inputs.
 */
using UnityEngine;

public class BianshenControl : Control
{
    public BianshenModel model;
    private BianshenAddPanel m_addpanel;
    private BianshenSkillupPanel m_skilltippanel;
    private BianshenOperPanel m_operpanel;
    private BianshenLevelAddPanel m_addlevelpanel;
    public override void OnAppInit()
    {
    }
    public void ShowAddPanel(ulong gcid)
    {
        // Created only on the first call. Later calls reuse this instance and just replace gcid.
        if (m_addpanel == null)
        {
            m_addpanel = new BianshenAddPanel();
        }
        m_addpanel.gcid = gcid;
        ShowPanel(ref m_addpanel, true);
    }
    public void ShowSkilltippanel(Bianshen_suitinfo suitinfo, int skill_index, bool showother = false)
    {
        if (m_skilltippanel == null)
        {
            m_skilltippanel = new BianshenSkillupPanel();
        }
        m_skilltippanel.suitinfo = suitinfo;
        m_skilltippanel.showOtherflag = showother;
        m_skilltippanel.skill_pos = skill_index;
        ShowPanel(ref m_skilltippanel, true);
    }
    public void ShowOperPanel(Bianshen_suitinfo suitinfo, ulong gcid)
    {
        if (m_operpanel == null)
        {
            m_operpanel = new BianshenOperPanel();
        }
        // These are assigned through the BianshenOperPanel type rather than m_operpanel, so the
        // values are held by the class and not by this instance.
        BianshenOperPanel.suitinfo = suitinfo;
        BianshenOperPanel.gcid = gcid;
        ShowPanel(ref m_operpanel, true);
    }
    public void showAddLevelPanel(Bianshen_suitinfo suitinfo)
    {
        if (m_addlevelpanel == null)
        {
            m_addlevelpanel = new BianshenLevelAddPanel();
        }
        m_addlevelpanel.suitinfo = suitinfo;
        ShowPanel(ref m_addlevelpanel, true);
    }
}
