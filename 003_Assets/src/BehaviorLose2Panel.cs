/*
 * Shows a two-button dialog in which each button runs its own caller-supplied action and then
 * closes the panel. Show creates a new panel and hands the actions and labels to ShowPanel.
 * ShowPanel stores them before calling Show, and OnShow then copies the stored labels onto the
 * buttons, so the fields must be filled before Show runs.
 */
using System;
using System.Runtime.CompilerServices;
public class BehaviorLose2Panel : mygui2.MyPanel2
{
    private Action _callback1;
    private Action _callback2;
    private string _btn1_txt;
    private string _btn2_txt;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static BehaviorLose2Panel Show(Action callback1, Action callback2, string btn_txt1 = "", string btn_txt2 = "")
    {
        var self = new BehaviorLose2Panel();
        self.ShowPanel(callback1, callback2, btn_txt1, btn_txt2);
        return self;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowPanel(Action callback1, Action callback2, string btn_txt1, string btn_txt2)
    {
        _callback1 = callback1;
        _callback2 = callback2;
        // A null or empty label falls back to a localized default. For example, passing "" for
        // btn_txt1 puts Lang's text for the first key on ButtonDf1.
        _btn1_txt = string.IsNullOrEmpty(btn_txt1) ? Lang.GetString("T###discipline_btn_10002") : btn_txt1;
        _btn2_txt = string.IsNullOrEmpty(btn_txt2) ? Lang.GetString("T###flush_pk_fight") : btn_txt2;
        Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        SetText("ButtonDf1", _btn1_txt);
        SetText("ButtonDf2", _btn2_txt);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        // Each button hides the panel after running its action. A null action is skipped, so the
        // button then only closes the panel.
        if (id == "ButtonDf1")
        {
            if (_callback1 != null)
                _callback1.Invoke();
            Hide();
        }
        else if (id == "ButtonDf2")
        {
            if (_callback2 != null)
                _callback2.Invoke();
            Hide();
        }
    }
}
