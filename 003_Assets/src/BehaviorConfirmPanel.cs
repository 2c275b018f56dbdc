/*
 * Shows a confirm panel: the title goes to one of two labels, chosen by the win flag, along with
 * content and button text. A positive auto time starts a task that counts down on the button label
 * and then confirms by itself. The close button, the timeout and back press all run the same
 * callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;

public class BehaviorConfirmPanel : mygui2.MyPanel2
{
	string _title;
	bool _is_win;
	string _content;
	string _btn_text;
	Action _call_back;
	int _auto_time;
	GameObject _content_go;
	GameObject _btn_text_go;
	int _time;
	Action _callback;

	public static BehaviorConfirmPanel Show( string title,bool is_win,string content,string btn_text,Action callback,int auto_time = 0)
	{
		BehaviorConfirmPanel panel = new BehaviorConfirmPanel();
		panel.ShowPanel(title, is_win, content, btn_text, callback, auto_time);
		return panel;
	}

	protected override void OnInit()
	{
		// These labels are cached once because OnShow and the countdown task write to them
		// repeatedly.
		_content_go = FindChild("Text_content", false, true);
		_btn_text_go = FindChild("Text_btn_text", false, true);
	}

	void ShowPanel( string title,bool is_win,string content,string btn_text,Action callback,int auto_time)
	{
		_is_win = is_win;
		_title = title;
		_content = content;
		_btn_text = btn_text;
		_callback = callback;
		_auto_time = auto_time;
		Show();
	}

	protected override void OnShow()
	{
		// Both title labels are hidden first, so only the one matching the win flag ends up
		// visible.
		SetActive("BtnText_confirm", false);
		SetActive("BtnText_title", false);
		if (!_is_win)
		{
			SetActive("BtnText_confirm", true);
			SetText("BtnText_confirm", _title);
		}
		else
		{
			SetActive("BtnText_title", true);
			SetText("BtnText_title", _title);
		}
		mygui_ext.SetText(_content_go, _content);
		if (_auto_time <= 0)
		{
			mygui_ext.SetText(_btn_text_go, _btn_text);
		}
		else
		{
			StartTask("Timer_auto_confirm", _auto_confirm());
		}
	}

	IEnumerator _auto_confirm()
	{
		long end_time = TimeUtils.GetGameTimeMs() + _auto_time * 1000;
		while (TimeUtils.GetGameTimeMs() < end_time)
		{
			// Seconds are rounded up, so 2300 ms left shows 3, and the label shows 1 rather than 0
			// before the loop ends.
			int left_sec = (int)Mathf.Ceil((end_time - TimeUtils.GetGameTimeMs()) / 1000f);
			if (BuilderConfig.lang_id == "LANG_ID")
			{
				mygui_ext.SetText(_btn_text_go, Lang.GetString("COUNTDOWN_KEY", new object[] { _btn_text, left_sec }));
			}
			else
			{
				mygui_ext.SetText(_btn_text_go, string.Format("COUNTDOWN_FORMAT", _btn_text, left_sec));
			}
			yield return 500;
		}

		// The plain button text is restored before confirming.
		mygui_ext.SetText(_btn_text_go, _btn_text);
		if (_callback != null)
		{
			_callback.Invoke();
		}
		Hide();
	}

	protected override void OnClick(string id)
	{
		// Clicks on any other id are ignored.
		if (id != "Btn_close")
		{
			return;
		}
		if (_callback != null)
		{
			_callback.Invoke();
		}
		Hide();
	}

	public override bool OnPressBack()
	{
		if (_callback != null)
		{
			_callback.Invoke();
		}
		return true;
	}
	
}
