/*
 * Opens the gang totem and cup panels through the base ShowPanel call. Each totem panel is created
 * on first use, then given its page type or selected totem before it is shown. The list and info
 * views share one panel type, held in two fields and told apart by curpagetype.
 */
using UnityEngine;

public class GangTutengControl : Control
{
    public GangTutengModel model;
    public GangTutenglistPanel m_infopanel;
    public GangTutengSignPanel m_signpanel;
    public GangTutenglistPanel m_toplistpanel;
    public GangCupListPanel m_cupmainpanel;
    public GangCupWipePanel m_cupwipepanel;

    public override void OnAppInit()
    {
    }

    public void ShowToplistpanel()
    {
        if (m_toplistpanel == null)
            m_toplistpanel = new GangTutenglistPanel();
        m_toplistpanel.curpagetype = (int)gx_character_group.GANG_TOTEM_PAGESTYPE.TOTEM_LIST;
        base.ShowPanel<GangTutenglistPanel>(ref m_toplistpanel);

    }

    public void showSignPanel(entity.GangTotem typeinfo)
    {
        if (m_signpanel == null)
            m_signpanel = new GangTutengSignPanel();
        // The selected totem is stored on the panel before ShowPanel, so each call shows the totem
        // most recently passed in.
        m_signpanel.curinfo = typeinfo;
        base.ShowPanel<GangTutengSignPanel>(ref m_signpanel);

    }

    public void showInfoPanel()
    {

        if (m_infopanel == null)
            m_infopanel = new GangTutenglistPanel();
        m_infopanel.curpagetype = (int)gx_character_group.GANG_TOTEM_PAGESTYPE.TOTEM_INFO;
        base.ShowPanel<GangTutenglistPanel>(ref m_infopanel);
    }

    public void showcuppanel()
    {

        // When cup_state is 2, the cup list is shown with a false flag and the wipe panel is shown
        // after it; any other state shows only the cup list.
        if (model.cup_state != 2)
        {
            base.ShowPanel<GangCupListPanel>(ref m_cupmainpanel);
            return;
        }
        base.ShowPanel<GangCupListPanel>(ref m_cupmainpanel, false);
        base.ShowPanel<GangCupWipePanel>(ref m_cupwipepanel);
        return;

    }
}
public class tutengSigniteminfo
{
    public int baseid;
    public int chid;
    public int equip_pos;
    public int power;
    public string picid;
}
