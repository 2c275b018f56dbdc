/*
 * Creates the card panel on first use, then reuses it, setting its order type before each
 * ShowPanel call.
 */
using UnityEngine;
using mygui2;

public class SecretOrderControl : Control
{
    public SecretOrderModel model;
    public override void OnAppInit()
    {
    }

    public SecretOrderCardPanel m_ordercardpanel;

    public void ShowCardpanel(int type)
    {   
        if (m_ordercardpanel == null)
            m_ordercardpanel = new SecretOrderCardPanel();

        // Set on every call, so a reused panel carries the latest type.
        m_ordercardpanel.order_type = type;

        ShowPanel<SecretOrderCardPanel>(ref m_ordercardpanel);
    }
}
