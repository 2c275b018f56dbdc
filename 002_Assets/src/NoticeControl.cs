/*
 * Sends floating tips and broadcast messages to two panels that initNoticeView creates once. Until
 * it runs, or while a panel is hidden, ShowTip and ShowBroadcast drop their messages without
 * notice.
 */
using UnityEngine;

public class NoticeControl : Control
{
    private NoticeView m_noticeview;
    private BroadCastPanel m_boradpanel;

    public override void OnAppInit()
    {
    }

    /// <summary>
    /// Holds the last tip that was actually added. Nothing resets it.
    /// </summary>
    private string m_lastTip = null;

    public void ShowTip(string msg, bool checkSameTip = false, bool mustshow = false)
    {
        if (m_noticeview != null && m_noticeview.Visible)
        {
            // A repeat is skipped only when the caller asks and the list still has items. Once the
            // list empties, the same text shows again.
            if (checkSameTip
                && msg == m_lastTip
                && m_noticeview.TextList.ItemCount > 0)
            {   // 如果飘字未移动
                return;
            }
            m_noticeview.AddTip(msg, mustshow);
            m_lastTip = msg;
        }
    }

    public void ShowBroadcast(string msg,int messagetype)
    {
        if (m_boradpanel != null && m_boradpanel.Visible)
        {
            m_boradpanel.AddBroadCast(msg, messagetype);
        }
    }

    public void initNoticeView()
    {
        // Repeated calls keep the existing panels.
        if (m_noticeview == null)
        {
            m_noticeview = new NoticeView();
            m_noticeview.Show();
        }

        if (m_boradpanel == null)
        {
            m_boradpanel = new BroadCastPanel();
            m_boradpanel.Show();
        }
    }
}
