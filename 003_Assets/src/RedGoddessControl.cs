/*
 * Fills one reusable result panel with a title, item list, button texts and tips, gold text and
 * the one-time and ten-time callbacks, then shows it.
 */
using System;
using System.Collections.Generic;
using entity;

/// <summary>
/// 红色女神 
/// </summary>
public class RedGoddessControl : Control
{
    public RedGoddessModel model;
    public RedGoddessResultPanel m_resultpanel;

    public override void OnAppInit()
    {
    }

    public void ShowResultPanel(string title, List<EquipItem> itemlist, string btn1text, string btn1tip, string btntentext, string btntentip, string goldtext,
        Action onecallback, Action tencallback)
    {
        // Created only on the first call; later calls reuse it and overwrite every setting below.
        m_resultpanel = m_resultpanel ?? new RedGoddessResultPanel();
        m_resultpanel.Itemlist = itemlist;
        m_resultpanel.title = title;
        m_resultpanel.btn_one_text = btn1text;
        m_resultpanel.btn_one_tip = btn1tip;
        m_resultpanel.btn_ten_text = btntentext;
        m_resultpanel.btn_ten_tip = btntentip;
        m_resultpanel.goldtext = goldtext;
        m_resultpanel.OneTimeCallback = onecallback;
        m_resultpanel.TenTimeCallback = tencallback;
        // Passed by ref, so ShowPanel can replace the stored panel.
        ShowPanel(ref m_resultpanel);
    }
}
