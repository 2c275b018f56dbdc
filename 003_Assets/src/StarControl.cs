/*
 * Holds a star model and shows an add panel through the inherited ShowPanel helper.
 */
using UnityEngine;

/// <summary>
/// 星星管理者
/// </summary>
public class StarControl : Control 
{
    public StarModel    model;
    private StarAddPanel   m_addpanel;

    public override void OnAppInit()
    {

    }

    public void ShowAddProp()
    {
        // Passing by ref lets ShowPanel assign the field.
        ShowPanel(ref m_addpanel);
    }
}
