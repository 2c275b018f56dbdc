/*
 * Opens one storage list panel, created on first request and reused on later calls.
 */
using mygui2;
using entity;
using UnityEngine;

public class StorageControl : Control
{

    private StorageListPanel m_putpanel;

    public StorageModel model;

    public override void OnAppInit()
    {
    }

    public void showlistpanel(int packtype)
    {
        if (m_putpanel == null)
        {
            m_putpanel = new StorageListPanel();
        }
        // Set before showing, because showing refreshes the list using this category.
        m_putpanel.packtype = packtype;
        ShowPanel(ref m_putpanel, true);
    }
    
}
