/*
 * Shows scrolling broadcast notices from two queues, normal and active, each with its own backdrop
 * and text line. AddBroadCast queues a string and starts a single playback coroutine if none is
 * running. showBroadcast prefers the active queue and hands off to normalEffect or ActiveEffect.
 * Each effect fades its backdrop in, then slides every queued string in from the right, holds it
 * and slides it out to the left. It then fades out and passes control to the other effect if that
 * queue has entries. Both queues are shared with AddBroadCast, so strings added mid-run are picked
 * up by the running loop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BroadCastPanel
    : mygui2.MyPanel2
{
    /// <summary>
    /// Message type codes. AddBroadCast routes only the value 1 to the normal queue, so 3 and any
    /// other value go to the active queue.
    /// </summary>
    public const int NOMAR_NOTICE = 1;
    public const int ACTIVE_NOTICE = 3;

    private GameObject m_normalback;
    private GameObject m_normalTextGo;
    private Text m_normalText;

    private GameObject m_Activeback;
    private GameObject m_ActiveTextGo;
    private Text m_ActiveText;

    private Queue<string> m_normalList = new Queue<string>();
    private Queue<string> m_ActiveList = new Queue<string>();

    /// <summary>
    /// Text anchor positions: show_start parks text far to the right while a new string is laid
    /// out, show_stop is the resting centre, and hide_shop is where the leave handlers put the
    /// text.
    /// </summary>
    private Vector2 show_start = new Vector2(10000,0);
    private Vector2 hide_shop = new Vector2(-600,0);
    private Vector2 show_stop = new Vector2(0,0);
    private CanvasRenderer nomalPicRender;
    private RectTransform normalTextRect;
    private CanvasRenderer ActivePicRender;
    private RectTransform ActiveTextRect;

    private CanvasRenderer laba1pic;
    private CanvasRenderer laba2pic;

    public BroadCastPanel()
        : base("notice_broadcast", false, 5010)
    {
        _hide_when_leave_scene = false;
        _show_mode = mygui2.ShowMode.like_alert;
    }

    protected override void OnInit()
    {
        m_normalback = FindChild("nomralback");
        m_normalTextGo = FindChild("nomralback/info");
        m_normalText = m_normalTextGo.GetComponent<Text>();

        m_Activeback = FindChild("activeback");
        m_ActiveTextGo = FindChild("activeback/info");
        m_ActiveText = m_ActiveTextGo.GetComponent<Text>();


        nomalPicRender = m_normalback.GetComponent<CanvasRenderer>();
        normalTextRect = m_normalTextGo.transform as RectTransform;

        ActivePicRender = m_Activeback.GetComponent<CanvasRenderer>();
        ActiveTextRect = m_ActiveTextGo.transform as RectTransform;
    }

    /// <summary>
    /// Each showing starts with both backdrops transparent and both text fields empty, so no stale
    /// notice shows before an effect fades in.
    /// </summary>
    protected override void OnShow()
    {
        m_normalback.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        m_Activeback.GetComponent<CanvasRenderer>().SetAlpha(0.0f);

        m_normalText.text = "";
        m_ActiveText.text = "";
    }


    public void AddBroadCast(string tip,int messagetype=NOMAR_NOTICE)
    {      
        if(messagetype==NOMAR_NOTICE)
        {
            m_normalList.Enqueue(tip);
        }
        else
        {
            m_ActiveList.Enqueue(tip);
        }
        

        // The task-name guard keeps a single playback loop. A call made while that loop runs only
        // enqueues, and the loop's queue checks pick up the new string.
        if(!IsTaskRuning("ShowBroadCast"))
        {
            StartTask("ShowBroadCast", showBroadcast());
        }
    }

    IEnumerator showBroadcast()
    {
        int m_curr = 0;

        // Active notices take priority: when both queues hold entries, the active effect runs
        // first.
        if (m_ActiveList.Count > 0)
        {
            m_curr = ACTIVE_NOTICE;
        }
        else if(m_normalList.Count > 0)
        {
            m_curr = NOMAR_NOTICE;       
        }
        else
        {
            yield return null;
        }

        if (m_curr == NOMAR_NOTICE)
        {
            yield return Task.Call(normalEffect());
        }
        else
        {
            yield return Task.Call( ActiveEffect());
        }

    }


    public IEnumerator normalEffect()
    {
        // Registered through Task.SetLeave; it resets the normal line to the hidden position,
        // empty text and a transparent backdrop.
        System.Action normalleave = delegate ()
        {
            normalTextRect.anchoredPosition = hide_shop;
            m_normalText.text = "";
            nomalPicRender.SetAlpha(0.0f);
        };

        Task.SetLeave(normalleave);
        yield return Task.Call(TweenUtils.ChangeAlpha(nomalPicRender, 0, 1, 0.5f, true, null));

        while (true)
        {
            if(m_normalList.Count==0)
            {
                break;
            }

            string m_content = m_normalList.Dequeue();
            m_normalText.text = m_content;
            // Moving the text to x=10000 lets it be laid out for one frame out of sight, so the
            // rect width read below matches the new string.
            normalTextRect.anchoredPosition = show_start;

            yield return null;//保证文字先显示

            //计算有多长
            float length = m_normalText.gameObject.GetComponent<RectTransform>().rect.width;
            // Starting at 400 plus half the width puts the text just past the right side. For a
            // width of 300 it starts at x=550, slides to 0 over 2, then exits to x=-550.
            normalTextRect.anchoredPosition = new Vector2(400+length/2, 0);
            yield return Task.Call(TweenUtils.MovePos(normalTextRect, show_stop, 2, true, null));

            yield return 2000;//显示时间
            yield return Task.Call( TweenUtils.MovePos(normalTextRect, new Vector2(-400-length/2, 0), 0.8f, true, null));//滑出

            // An active notice interrupts a normal run once the current string has left, rather
            // than waiting for the normal queue to empty.
            if (m_ActiveList.Count > 0)
            {

                break;
            }

        }

        yield return Task.Call(TweenUtils.ChangeAlpha(nomalPicRender, 1, 0, 0.5f, true, null));
        m_normalText.text = "";

        // After fading out, control passes to the active line. ActiveEffect returns to
        // normalEffect if normal strings remain, so the two alternate until both queues are empty.
        if (m_ActiveList.Count > 0)
        {
            yield return Task.Call(ActiveEffect());
        }
    }


    public IEnumerator ActiveEffect()
    {
        System.Action ActiveTextleave = delegate ()
        {
            ActivePicRender.SetAlpha(0.0f);
            m_ActiveText.text = "";
            ActiveTextRect.anchoredPosition = hide_shop;
        };


        Task.SetLeave(ActiveTextleave);
        yield return Task.Call(ChangeAlpha(0, 1, 0.5f, true));

        while (true)
        {
            if (m_ActiveList.Count == 0)
            {
                break;
            }
            string m_content = m_ActiveList.Dequeue();
            m_ActiveText.text = m_content;
            ActiveTextRect.anchoredPosition = show_start;

            yield return null;//保证文字先显示

            //计算有多长
            float length = m_ActiveText.gameObject.GetComponent<RectTransform>().rect.width;

            ActiveTextRect.anchoredPosition = new Vector2(400+length/2, 0);
            yield return Task.Call(TweenUtils.MovePos(ActiveTextRect, show_stop, 2, true, null));

            // Active strings are held five times longer than normal ones (10000 against 2000).
            // Unlike normalEffect, this loop is not interrupted by the other queue.
            yield return 10000;//显示时间
            yield return Task.Call(TweenUtils.MovePos(ActiveTextRect, new Vector2(-400-length/2, 0), 0.8f, true, null));//滑出
        }

        yield return Task.Call(ChangeAlpha( 1, 0, 0.5f, true));
        m_ActiveText.text = "";

        if (m_normalList.Count > 0)
        {
            yield return Task.Call( normalEffect());
        }

    }

    /// <summary>
    /// Each frame, lerps the active backdrop alpha from alpha1 to alpha2 by the rate TweenUtils
    /// reports for the elapsed time. It stops after the frame where the rate reaches 1.
    /// </summary>
    public IEnumerator ChangeAlpha( float alpha1, float alpha2, float duration, bool use_real_time)
    {
        // when timescale = 0, must use real time
        float start_time = TweenUtils.GetTimeNow(use_real_time);

        while (true)
        {
            float rate = TweenUtils.GetRate(start_time, use_real_time, duration);
            float a = Mathf.Lerp(alpha1, alpha2, rate);
            ActivePicRender.SetAlpha(a);
            if (rate >= 1.0f) { break; }
            yield return null;
        }
    }
}
