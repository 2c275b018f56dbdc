/*
 * Builds and shows a modal confirmation dialog with up to three action buttons, a cancel button
 * and a close button, each tied to an optional callback. Callers normally go through one of the
 * static Show* factories, which fill the public fields and then call StartShowPanel. When the
 * dialog has a dialog_id, the player's "remember" checkbox can store which button was pressed in
 * the static DialogFlagDic. A later dialog with the same id and a matching remeberBtnIndex bit
 * then runs that button's callback without appearing. An optional auto-confirm deadline counts
 * down on button 1's label in OnUpdate and presses it when time runs out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 一般確認対話ダイアログ.
/// </summary>
public class CommonMessagePanel : mygui2.MyPanel2
{
    /// <summary>
    ///  ダイアログのID 選択を記憶してスキップする場合の識別に使う
    /// </summary>
    public string  dialog_id;

    //記憶された選択でスキップしてよいボタンのフラグ
    public int remeberBtnIndex;

    /// <summary>
    /// ダイアログのタイトル.
    /// </summary>
    public string title;

    //本文
    public string intro;

    /// <summary>
    /// Applied to the body text in OnShow; only ShowPanel sets it, so other factories leave the
    /// TextAnchor default of UpperLeft.
    /// </summary>
    public UnityEngine.TextAnchor intro_align;
    /// <summary>
    /// Cached in OnShow each time the panel opens.
    /// </summary>
    UnityEngine.UI.Text intro_textGo;
    /// <summary>
    /// Checkbox object looked up in OnShow; UpdateRemberBtn reads its Toggle state, so a button
    /// click must come after OnShow.
    /// </summary>
    GameObject m_checkboxGo;

    //確定ボタンを自動で押す時刻(Time.time基準)0->自動で動かない
    public float auto_confirm_time;

    /// <summary>
    ///  確定ボタンタイトル.
    /// </summary>
    public string btn1_title;
    /// <summary>
    /// Buttons 2 and 3 and the cancel button are hidden or shown by SetTextAndActive according to
    /// their titles, so leaving a title unset removes that button.
    /// </summary>
    public string btn2_title;
    public string btn3_title;

    /// <summary>
    /// Countdown suffix appended to btn1_title; it stays empty when auto_confirm_time is 0.
    /// </summary>
    string btn1_timeout_txt;

     /// <summary>
    /// キャンセルボタンタイトル.
    /// </summary>
    public string btn_cancel_title;

    /// <summary>
    /// 閉じるボタンを表示する
    /// </summary>
    public bool showCloseBtn;

    /// <summary>
    /// yesボタン押したときの処理.
    /// </summary>
    public Action Callback_fn1;

    /// <summary>
    /// noボタン押したときの処理.
    /// </summary>
    public Action Callback_fn2;

    /// <summary>
    /// Run by button 3, or in place of showing the dialog when bit 4 is remembered.
    /// </summary>
    public Action Callback_fn3;

    /// <summary>
    ///  キャンセル実行処理.
    /// </summary>
    public Action Callback_cancel;

    //ダイアログＩＤごとに記憶された選択のフラグを持たせる
    static Dictionary<string, int> DialogFlagDic = new Dictionary<string, int>();

	
    /// <summary>
    /// True when a nonzero choice is stored for dialog_id; an entry cleared to 0 by an unchecked
    /// box counts as no choice.
    /// </summary>
    public bool IsSelectDialog()
    {
        //記憶された選択が存在するかどうか
        int flag = 0;
        // A missing key leaves flag at 0.
        DialogFlagDic.TryGetValue(dialog_id, out flag);
        return flag != 0;
	}


	/// <summary>
	///  ダイアログ情報にしたがって確定待ちダイアログを出す
	///  ただし記憶された選択がある場合は対応するコールバックを実行する
	/// </summary>
	public void StartShowPanel ()
	{
		//ダイアログIDがない場合はそのまま表示する
		bool res = string.IsNullOrEmpty(dialog_id);
		// Dialogs without an id never take part in remembering and always show.
		if ( res ) {
			base.Show();
			return;
		}

        // First time this id is seen there is no entry, so the dialog shows normally.
        int flag = 0;
		//今までに記憶した選択のフラグ値を取得する、なければそのまま表示する
		if ( DialogFlagDic.TryGetValue (dialog_id, out flag) == false ) {
			base.Show();
			return;
		}

		// Logs the stored flag, the skippable mask and their bitwise AND, which is the value that
		// decides skipping.
		Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273250) , flag , remeberBtnIndex, flag & remeberBtnIndex);

		//記憶された選択がスキップ可能なボタンの場合は、表示せずにコールバックを実行する
		res = ( ( flag & 1 ) != 0 && ( remeberBtnIndex & 1 ) != 0 );
		// Bits are tested in order 1, 2, 4. UpdateRemberBtn stores a single bit, so at most one
		// branch matches. Example: button 2 remembered gives flag 2; with remeberBtnIndex 2, this
		// test fails and the next one invokes Callback_fn2 without showing.
		if ( res ){
            if (Callback_fn1 != null)
            {
                Callback_fn1.Invoke();
            }
			return ;
		}

		// Both the stored choice and remeberBtnIndex must have the bit; with remeberBtnIndex 0,
		// the default, no branch matches and the dialog always shows.
		res = ( ( flag & 2 ) != 0 && ( remeberBtnIndex & 2 ) != 0 );
		if ( res ){
            if (Callback_fn2 != null)
            {
                Callback_fn2.Invoke();
            }
			return ;
		}

		// Bit 4 corresponds to button 3, since UpdateRemberBtn stores 1 << (3-1).
		res = ( ( flag & 4 ) != 0 && ( remeberBtnIndex & 4 ) != 0 );
		if ( res ){
                if (Callback_fn3 != null)
                {
                    Callback_fn3.Invoke();
                }
			return ;
		}

		// A stored choice that is not marked skippable still shows the dialog.
		base.Show();
	}

	/// <summary>
	/// タイトル、備考の設定
	/// </summary>
	protected override void OnShow()
	{
		// Sets the title text and shows or hides its object to match.
		mygui_ext.SetTextAndActive(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554), false, true), title);

        // The body text and alignment are reapplied every time the panel is shown.
        intro_textGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189220), false, true).GetComponent<Text>();    
		intro_textGo.alignment = intro_align;

		// Only an empty body hides the text object; any other value is assigned as is.
		bool exist = (intro != "");
		if (exist)
			intro_textGo.text=intro;
		else
			intro_textGo.gameObject.SetActive(false);

        // Cached for UpdateRemberBtn, which reads the Toggle on this object when a button is
        // clicked.
        m_checkboxGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273350), false, true);

		//記憶のチェックはダイアログIDがある場合のみ表示
		m_checkboxGo.SetActive(!string.IsNullOrEmpty(dialog_id));

		// A blank button 1 title falls back to a localized default and is written back into
		// btn1_title, so later OnUpdate refreshes reuse it.
		exist = !String.IsNullOrEmpty(btn1_title);
		if (exist == false)
			btn1_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263432));
		// Whole seconds left, truncated: with auto_confirm_time 110 and Time.time 103.4, the
		// suffix holds 6.
		btn1_timeout_txt = auto_confirm_time > 0 ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273384) + (int)(auto_confirm_time-UnityEngine.Time.time) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228812) : "";
		// Button 1's label is the title plus the countdown suffix, and OnUpdate rewrites the same
		// label.
		SetTextAndActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273392), btn1_title + btn1_timeout_txt);
		SetTextAndActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273424), btn2_title);
		SetTextAndActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273456), btn3_title);
		SetTextAndActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273488), btn_cancel_title);

		//閉じるボタンの表示を設定
		FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273536), false, true).SetActive(this.showCloseBtn);
	}

    /// <summary>
    /// 自動OK確定
    /// </summary>
    protected override void OnUpdate()
    {
		// Zero, the default, turns auto-confirm off entirely.
		if (auto_confirm_time > 0 ) 
        {
            // Deadline reached: button 1's callback runs and the panel hides. Unlike a click, this
            // stores no remembered choice.
            if (UnityEngine.Time.time > auto_confirm_time)
            {
                if ( Callback_fn1 != null)
                {
                    Callback_fn1.Invoke();
                }
                // Uses Hide rather than PlayHide, which the click paths use.
                Hide();
                return;
            }

			// Keeps the old suffix so the label is rewritten only when the displayed second
			// changes, about once per second rather than every frame.
			var str = btn1_timeout_txt;
			btn1_timeout_txt = auto_confirm_time > 0 ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273384) + (int)(auto_confirm_time-UnityEngine.Time.time) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228812) : "";
			// Example: between Time.time 103.4 and 104.0 the suffix stays at 6, so no text update
			// happens.
			if (str != btn1_timeout_txt)
			{
                mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273392), false, true), btn1_title + btn1_timeout_txt);
			}
        }
    }

    /// <summary>
    /// Backキー選択時のコールバック
    /// AndroidのBackボタンの動作を記述する。
    /// 基本的に否定ボタンの処理を記述する。
    /// </summary>
    public override bool OnPressBack()
    {
        // Always returns true after running the cancel path.
        bool result = true;

        if (Callback_cancel != null)
        {
            Callback_cancel();
        }

        // Back behaves like the cancel and close buttons: the cancel callback runs and nothing is
        // remembered.
        PlayHide();


        return result;
    }

    /// <summary>
    /// ボタン選択時のコールバック
    /// </summary>
    protected override void OnClick(string id) {
        // Each button branch records the choice first, then runs its callback, then hides. The
        // index passed to UpdateRemberBtn becomes bit 1 << (index-1).
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(270756))
        {
            // ボタン1
            UpdateRemberBtn(1);
            // The choice is recorded before the callback, so a callback that opens the same dialog
            // id again already sees the stored choice.
            if (Callback_fn1 != null)
            {
                Callback_fn1();
            }

            PlayHide();
            return;
        }

        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(270768))
        {
            // ボタン2
            UpdateRemberBtn(2);
            if (Callback_fn2 != null)
            {
                Callback_fn2();
            }

            PlayHide();
            return;
        }

        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273564))
        {
            // ボタン3
            UpdateRemberBtn(3);
            if (Callback_fn3 != null)
            {
                Callback_fn3();
            }

            PlayHide();
            return;
        }

        // Cancel and close never record a choice, so they can never be skipped automatically.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273576))
        {
            // キャンセル
            if (Callback_cancel != null)
            {
                Callback_cancel();
            }

            PlayHide();
            return;
        }

        // The close button shares the cancel callback. An id that matches no branch does nothing
        // and leaves the panel open.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273536))
        {
            // 閉じる
            if (Callback_cancel != null)
            {
                Callback_cancel();
            }

            PlayHide();
            return;
        }

    }

    /// <summary>
    /// パネルが隠れた時のコールバック
    /// </summary>
    protected override void OnHide() {
    }


    //チェックの状態に応じて押したボタンの選択を記憶する。
    void UpdateRemberBtn(int btn_index)
	{
		// Without an id there is nowhere to store the choice, and the checkbox was hidden in
		// OnShow.
		var res = string.IsNullOrEmpty(dialog_id);
		if ( res ) {
			return;
		}

		// Reads the checkbox live at click time.
		bool isOn = m_checkboxGo.GetComponent<Toggle>().isOn;

		int flag = 0;

		//ダイアログフラグを保持する
		bool pass = DialogFlagDic.TryGetValue( dialog_id, out flag );
		// Ensures the key exists before the indexer assignment below overwrites it.
		if ( pass == false) { 
			DialogFlagDic.Add( dialog_id, flag );
		}

		// A checked box stores the pressed button's bit (1→1, 2→2, 3→4). An unchecked box stores
		// 0, which clears any earlier choice for this id.
		flag = isOn ? 1 << (btn_index-1) : 0;
		DialogFlagDic[dialog_id] = flag;
	}

    /// <summary>
    /// Single-confirm dialog with a cancel button and optional auto-confirm after
    /// confirm_timeout_sec seconds. A null or empty title falls back to a localized default. The
    /// close button stays hidden because showCloseBtn defaults to false.
    /// </summary>
    static public CommonMessagePanel  ShowYesNo(string title,string desc,Action fn_ok = null, Action fn_cancel = null, string dialogId = "", int confirm_timeout_sec =0)
    {
        var panel = new CommonMessagePanel();
        panel.intro = desc;
        // The deadline is absolute Time.time: a 10-second timeout created at Time.time 100 gives
        // 110.
        panel.auto_confirm_time = confirm_timeout_sec > 0 ? (confirm_timeout_sec + UnityEngine.Time.time) : 0;
		panel.btn_cancel_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273604));
		panel.title = string.IsNullOrEmpty(title) ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
		panel.btn1_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263432));
		panel.Callback_cancel = fn_cancel;
		panel.dialog_id = dialogId;
		panel.Callback_fn1 = fn_ok;
        panel.StartShowPanel();
        return panel;
    }

	/// <summary>
	/// Coroutine that waits while the dialog is shown each frame. It stops the current Task unless
	/// button 1's callback set pass. Cancel, close, Back or no callback all count as refusal.
	/// </summary>
	static public IEnumerator ConfirmContinue(string desc, string dialogId = null)
	{
		var pass = false;
        var panel = CommonMessagePanel.ShowYesNo(null, desc, () => pass = true, null, dialogId, 0);
		// If a remembered choice ran button 1 inside StartShowPanel, pass is already true before
		// this loop.
		while (panel.IsShow == true ){
			yield return null;
		}
		// A confirmed dialog ends the coroutine normally so the caller continues.
		if (pass == false) {
			Task.StopCurrent();
		}
		yield break;
	}

	/// <summary>
	/// Same as ConfirmContinue but with a caller-supplied title, which still falls back to the
	/// default when null or empty.
	/// </summary>
	static public IEnumerator ConfirmContinueWithTitle(string desc, string title = null, string dialogId = null)
	{
		var pass = false;
		var panel = CommonMessagePanel.ShowYesNo(title, desc, () => pass = true, null, dialogId, 0);
		while (panel.IsShow == true ){
			yield return null;
		}
		if (pass == false) {
			Task.StopCurrent();
		}
		yield break;
	}

    // 按钮样式
    public enum CommonMessagePanelBtnType
    {
        YesNo,
    }

    /// <summary>
    /// btn_type is not read. The call forwards to ShowYesNo with no auto-confirm timeout.
    /// </summary>
    static public CommonMessagePanel  ShowYesNo(string title, string desc, Action fn_ok, Action fn_cancel, string dialogId, CommonMessagePanelBtnType btn_type)
    {
        return ShowYesNo(title, desc, fn_ok, fn_cancel, dialogId, 0);
    }

    /// <summary>
    /// Two buttons built from two localized labels. The title is used as given, and no cancel title
    /// is set, so that button stays hidden.
    /// </summary>
    static public CommonMessagePanel  ShowYesNoCancel(string title,string desc,Action fn_yes = null, Action fn_no = null, string dialogId = "")
    {
        var panel = new CommonMessagePanel();
        panel.intro = desc;
        panel.title = title;
        panel.btn1_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273628));
        panel.btn2_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273646));
        panel.Callback_fn1 = fn_yes;
        panel.Callback_fn2 = fn_no;
        panel.dialog_id = dialogId;
        panel.StartShowPanel();
        return panel;
    }

	/// <summary>
	/// Uses the same two labels and callbacks as ShowYesNoCancel but in swapped slots, so the "no"
	/// action is button 1. That also means it is the one a timeout or bit 1 would trigger.
	/// </summary>
	static public CommonMessagePanel  ShowNoYesCancel(string title,string desc,Action fn_no = null, Action fn_yes = null, string dialogId = "")
	{
        var panel = new CommonMessagePanel();
		panel.intro = desc;
		panel.title = title;
		panel.btn1_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273646));
		panel.btn2_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273628));
		panel.Callback_fn1 = fn_no;
		panel.Callback_fn2 = fn_yes;
		panel.dialog_id = dialogId;
		panel.StartShowPanel();
		return panel;
	}

	/// <summary>
	/// Single-button dialog with the localized default label, optional cancel callback and optional
	/// auto-confirm.
	/// </summary>
	static public CommonMessagePanel  ShowOk(string title,string desc,Action surefun = null, Action fn_cancel = null, string dialogId = "", int confirm_timeout_sec =0)
	{
		var panel = new CommonMessagePanel();
		panel.intro = desc;
        panel.auto_confirm_time = confirm_timeout_sec > 0 ? (confirm_timeout_sec + UnityEngine.Time.time) : 0;
		panel.title = string.IsNullOrEmpty(title) ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
		panel.btn1_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263432));
		panel.Callback_cancel = fn_cancel;
		panel.Callback_fn1 = surefun;
		panel.dialog_id = dialogId;
        panel.StartShowPanel();
		return panel;
	}

	/// <summary>
	/// Like ShowOk but with a caller-supplied button 1 label. Here only "" falls back to the
	/// default title; a null title is passed through.
	/// </summary>
	static public CommonMessagePanel  ShowOkWithBtnstring(string title,string desc, string btnstr ,Action surefun,Action fn_cancel = null, string dialogId = "",int confirm_timeout_sec =0)
	{
		var panel = new CommonMessagePanel();
		panel.intro = desc;
		panel.auto_confirm_time = confirm_timeout_sec > 0 ? (confirm_timeout_sec + UnityEngine.Time.time) : 0;
		panel.title = title == "" ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
		panel.btn1_title = btnstr;
		panel.Callback_cancel = fn_cancel;
		panel.Callback_fn1 = surefun;
		panel.dialog_id = dialogId;
		panel.StartShowPanel();
		return panel;
	}

	
	/// <summary>
	/// Like ShowOk but sets showCloseBtn false explicitly. No cancel-button title is set, so
	/// fn_cancel is reached through Back.
	/// </summary>
	static public CommonMessagePanel  ShowOkNoClose(string title,string desc,Action surefun, Action fn_cancel = null, string dialogId = "", int confirm_timeout_sec =0)
	{
		var panel = new CommonMessagePanel();
		panel.intro = desc;
		panel.auto_confirm_time = confirm_timeout_sec > 0 ? (confirm_timeout_sec + UnityEngine.Time.time) : 0;
		panel.title = title == "" ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
		panel.btn1_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263432));
		panel.Callback_cancel = fn_cancel;
		panel.Callback_fn1 = surefun;
		panel.dialog_id = dialogId;
		panel.showCloseBtn = false;
		panel.StartShowPanel();
		return panel;
	}

    /// <summary>
    /// Button 1 opens the item display for itemid, button 2 confirms, and cancel runs fn_cancel.
    /// </summary>
    static public CommonMessagePanel ShowYesItemdropNo(string title,string desc, int itemid, Action fn_ok = null, Action fn_cancel = null, string dialogId = "")
	{
        var panel = new CommonMessagePanel();
		panel.intro = desc;
		panel.title = title == "" ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
		panel.btn1_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273662));
		panel.btn2_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263432));
		panel.btn_cancel_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273604));
        // The item display callback is built here, so the caller's fn_ok goes to button 2.
        panel.Callback_fn1 = new Action(() => {
            PluginMM.packageControl.ShowItemGet(itemid);
        });
        panel.Callback_fn2 = fn_ok;
        panel.Callback_cancel = fn_cancel;
        // Marks button 2 as skippable. If the player remembered button 2 for this dialogId,
        // StartShowPanel runs fn_ok directly; a remembered button 1 still shows the dialog.
        panel.remeberBtnIndex = 2;
		panel.dialog_id = dialogId;
        panel.StartShowPanel();
		return panel;
	}

    /// <summary>
    /// No dialog_id is set, so it stays null and this dialog never remembers choices and hides the
    /// checkbox.
    /// </summary>
    static public CommonMessagePanel  ShowCustom1(string title,string desc,string btnstring ,Action callback_fun = null,Action callback_cancel = null, int confirm_timeout_sec =0)
    {
        var panel = new CommonMessagePanel();
        panel.intro = desc;
		panel.btn1_title = btnstring;
        panel.auto_confirm_time = confirm_timeout_sec > 0 ? (confirm_timeout_sec + UnityEngine.Time.time) : 0;
		panel.title = title == "" ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
        panel.btn_cancel_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273604));
        panel.Callback_fn1 = callback_fun;
        panel.Callback_cancel = callback_cancel;
        panel.StartShowPanel();
        return panel;
    }

	/// <summary>
	/// Two custom buttons plus a localized cancel button. There is no dialog id, so nothing is
	/// remembered.
	/// </summary>
	static public CommonMessagePanel  ShowCustom2Cancel(string title,string desc,string btn1string, string btn2string ,
	                                               Action callback_fun1 = null,Action callback_fun2 = null ,Action callback_cancel = null)
	{
		var panel = new CommonMessagePanel();
		panel.intro = desc;
		panel.title = title == "" ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
		panel.btn1_title = btn1string;
		panel.btn2_title = btn2string;
		panel.btn_cancel_title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273604));
		panel.Callback_fn1 = callback_fun1;
		panel.Callback_fn2 = callback_fun2;
		panel.Callback_cancel = callback_cancel;
		panel.StartShowPanel();
		return panel;
	}

	/// <summary>
	/// Two custom buttons with a close button shown by default. No cancel title is set, so that
	/// button stays hidden.
	/// </summary>
	static public CommonMessagePanel ShowCustom2(string title,string desc,string btn1string, string btn2string ,
	                                               Action callback_fun1 = null,Action callback_fun2 = null ,Action callback_cancel = null, bool showClosebtn = true)
	{
		var panel = new CommonMessagePanel();
		panel.intro = desc;
		panel.title = title == "" ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
		panel.btn1_title = btn1string;
		panel.btn2_title = btn2string;
		panel.Callback_fn1 = callback_fun1;
		panel.Callback_fn2 = callback_fun2;
		panel.Callback_cancel = callback_cancel;
		panel.showCloseBtn = showClosebtn;
		panel.StartShowPanel();
		return panel;
	}


	/// <summary>
	/// Three custom buttons, each with its own callback. There is no cancel-button title and no
	/// dialog id.
	/// </summary>
	static public CommonMessagePanel ShowCustom3(string title,string desc,string btn1string, string btn2string ,string btn3string,
	                                                Action callback_fun1 = null,Action callback_fun2 = null ,Action callback_fun3 = null, Action callback_cancel = null )
	{
		var panel = new CommonMessagePanel();
		panel.intro = desc;
		panel.title = title == "" ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
		panel.btn1_title = btn1string;
		panel.btn2_title = btn2string;
		panel.btn3_title = btn3string;
		panel.Callback_fn1 = callback_fun1;
		panel.Callback_fn2 = callback_fun2;
		panel.Callback_fn3 = callback_fun3;
		panel.Callback_cancel = callback_cancel;
		panel.StartShowPanel();
		return panel;
	}

    /// <summary>
    /// Sets every field directly: all titles, callbacks, the id, the timeout, the body alignment
    /// and the close button. Null titles for buttons 2, 3 or cancel hide those buttons; a null
    /// button 1 title gets the localized default in OnShow.
    /// </summary>
    static public CommonMessagePanel ShowPanel(string title, string desc, Action callback_fun1, Action callback_fun2, Action callback_fun3, Action callback_cancel,
						string btn_title1, string btn_title2,  string btn_title3, string btn_cancel, string dialogId = "",int confirm_timeout_sec =0,
                        TextAnchor intro_align = TextAnchor.UpperCenter,bool showClosebtn = true
						)
    {
		var panel = new CommonMessagePanel();
		panel.intro = desc;
        panel.dialog_id = dialogId;
        // Only "" triggers the default title; a null title is kept.
        panel.title = title == "" ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273122)) : title ;
		panel.auto_confirm_time = confirm_timeout_sec > 0 ? (confirm_timeout_sec + UnityEngine.Time.time) : 0;
		panel.btn1_title = btn_title1;
		panel.btn2_title = btn_title2;
		panel.btn3_title = btn_title3;
		panel.btn_cancel_title = btn_cancel;
		panel.Callback_fn1 = callback_fun1;
		panel.Callback_fn2 = callback_fun2;
		panel.Callback_fn3 = callback_fun3;
		panel.Callback_cancel = callback_cancel;
		panel.showCloseBtn = showClosebtn;
        panel.intro_align = intro_align;
		panel.StartShowPanel();
        return panel;
    }
}
