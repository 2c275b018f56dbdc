/*
 * Displays a panel that compares two sides, each with a nickname and a number, and can add a
 * section with three extra text lines. Show and ShowWithReward each build a new panel and go
 * through ShowPanel. ShowPanel stores every value in fields before calling base.Show, so OnShow
 * can read them when it fills the controls. OnClick reacts to two buttons by running the stored
 * callback and then hiding the panel.
 */
using System;
using System.Text;

public class BehaviorLosePanel : mygui2.MyPanel2
{
    bool _has_reward;
    private string _left_nick;
    private string _right_nick;
    private int _left_zhanli;
    private int _right_zhanli;
    private Action _call_back;
    private int _auto_time;
    public static BehaviorLosePanel Show(string left_nick, int left_zhanli, string right_nick, int right_zhanli, Action callback)
    {
        BehaviorLosePanel next = new BehaviorLosePanel();
        next.ShowPanel(left_nick, left_zhanli, right_nick, right_zhanli, callback);
        return next;
    }

    private string _text1;
    private string _text2;
    private string _text3;
    private Action _callback;
    public static BehaviorLosePanel ShowWithReward(string left_nick, int left_zhanli, string right_nick, int right_zhanli,
        Action callback, string text1, string text2, string text3)
    {
        BehaviorLosePanel next = new BehaviorLosePanel();
        next.ShowPanel(left_nick, left_zhanli, right_nick, right_zhanli, callback, true, text1, text2, text3);
        return next;
    }

    protected override void OnInit()
    {

    }

    /// <summary>
    /// has_reward and the three texts default to false and null. A panel opened through Show
    /// therefore keeps the extra section hidden and never reads the texts.
    /// </summary>
    private void ShowPanel(string left_nick, int left_zhanli, string right_nick, int right_zhanli, Action callback, bool has_reward = false, string text1 = null, string text2 = null, string text3 = null)
    {
        _text1 = text1;
        _text2 = text2;
        _has_reward = has_reward;
        _callback = callback;
        _text3 = text3;
        _left_nick = left_nick;
        _left_zhanli = left_zhanli;
        _right_nick = right_nick;
        _right_zhanli = right_zhanli;
        base.Show();
    }

    protected override void OnShow()
    {
        // Both sides use the same format string and the same localized label. The only difference
        // between this line and the next is the control id and the number inserted, _left_zhanli
        // here and _right_zhanli below.
        base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233618), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233654), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233664)), _left_zhanli));
        base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233646), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233654), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233664)), _right_zhanli));
        base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233430), _left_nick);
        base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233614), _right_nick);
        // Both branches toggle the same control, so its visibility follows _has_reward on every
        // OnShow. The three text lines are filled only when that control is shown.
        if (_has_reward)
        {
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(67236), true);
            base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233362), _text1);
            base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233382), _text2);
            base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233400), _text3);
        }
        else
        {
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(67236), false);
        }
    }
    protected override void OnClick(string id)
    {
        // Both buttons run the callback before hiding the panel, and a null callback is skipped.
        // The second button also opens PluginMM.strong's panel between those two steps.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233214))
        {
            if (_callback != null)
                _callback();
            base.Hide();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233436))
        {
            if (_callback != null)
                _callback();
            PluginMM.strong.ShowStrongPanel();
            base.Hide();
        }
    }
}
