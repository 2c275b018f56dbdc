/*
 * Shows a message panel with a description label and up to three buttons. ShowCustom2 and
 * ShowCustom3 close any panel open under the name "CommonMsgStyle2Panel", build a new instance,
 * store the texts and callbacks in its fields, then call Show. OnShow copies those fields onto
 * LBL_DESC and BTN1 to BTN3 and then calls the on-show callback. Clicking a button runs its
 * callback and then plays the hide animation.
 */
using mygui2;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;


public class CommonMsgStyle2Panel : MyPanel2
{
    /// <summary>
    /// Text for the LBL_DESC label, not for a separate title widget.
    /// </summary>
    public string title;
    public string btn1_title;
    public string btn2_title;
    public string btn3_title;

    public Action Callback_fn1;
    public Action Callback_fn2;
    public Action Callback_fn3;
    /// <summary>
    /// Called at the end of OnShow, after every label and button text is set, so it can adjust the
    /// panel, for example through EnableBtns.
    /// </summary>
    public Action<CommonMsgStyle2Panel> Callback_onshow;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        this.FindChild("LBL_DESC", false, true).SetTextAndActive(title);

        // ShowCustom2 never sets btn3_title, so from that path BTN3 receives a null text here.
        SetTextAndActive("BTN1", this.btn1_title);
        SetTextAndActive("BTN2", this.btn2_title);
        SetTextAndActive("BTN3", this.btn3_title);

        //首开回调

        if (Callback_onshow != null) Callback_onshow(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "BTN1" :
                // The callback runs before Hide, so it sees the panel while it is still shown.
                if (Callback_fn1 != null) Callback_fn1();
                Hide();
                return;

            case "BTN2" :
                if (Callback_fn2 != null)
                {
                    Callback_fn2();
                }
                Hide();
                return;

            case "BTN3" :
                if (Callback_fn3 != null)
                {
                    Callback_fn3();
                }
                Hide();
                break;

            // Unknown ids are ignored and the panel stays open.
            default     :
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Hide()
    {
        PlayHide();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {
    }
    //通用
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CommonMsgStyle2Panel ShowCustom2(string title, string desc, string btn1string, string btn2string, Action callback_fun1 = null, Action callback_fun2 = null, Action<CommonMsgStyle2Panel> callback_onshow = null)
    {
        // Hiding by name first keeps at most one of these panels visible, since each call creates
        // a fresh instance.
        mygui2.UIManager.HidePanel("CommonMsgStyle2Panel");

        var panel = new CommonMsgStyle2Panel();
        panel.title = title;
        panel.btn1_title = btn1string;
        panel.btn2_title = btn2string;
        panel.Callback_fn1 = callback_fun1;
        panel.Callback_fn2 = callback_fun2;
        panel.Callback_onshow = callback_onshow;
        // The fields must be filled before Show, because OnShow reads them.
        panel.Show();

        return panel;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CommonMsgStyle2Panel ShowCustom3(string title, string btn1string, string btn2string, string btn3string, Action callback_fun1 = null, Action callback_fun2 = null, Action callback_fun3 = null, Action<CommonMsgStyle2Panel> callback_onshow = null)
    {
        mygui2.UIManager.HidePanel("CommonMsgStyle2Panel");

        var panel = new CommonMsgStyle2Panel();
        panel.title = title;
        panel.btn1_title = btn1string;
        panel.btn2_title = btn2string;
        panel.btn3_title = btn3string;
        panel.Callback_fn1 = callback_fun1;
        panel.Callback_fn2 = callback_fun2;
        panel.Callback_fn3 = callback_fun3;
        panel.Callback_onshow = callback_onshow;
        panel.Show();

        return panel;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnableBtns(bool is_enable_btn1 = true, bool is_enable_btn2 = true, bool is_enable_btn3 = true)
    {
        // Each button is looked up by name on every call.
        this.FindChild<UnityEngine.UI.Button>("BTN1", false, true).interactable = is_enable_btn1;
        this.FindChild<UnityEngine.UI.Button>("BTN2", false, true).interactable = is_enable_btn2;
        this.FindChild<UnityEngine.UI.Button>("BTN3", false, true).interactable = is_enable_btn3;
    }
}
