/*
 * A configurable modal message box. Callers fill the public fields (title, content, optional input
 * line, checkbox, up to three buttons with callbacks, cancel and close buttons) before showing it,
 * and OnInit lays out the UI from them. A click records the result in result_btn_idx. Numbered
 * buttons run their callback and then capture the input and checkbox state, while cancel and close
 * set -1 and hide.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class BaseMessagePanel : MyPanel2
{
	public BaseMessagePanel () : base ("base_message_panel", false, 3000) {
		_background_mode = BackgroundMode.SolidColor;
		_show_mode = ShowMode.ModalDialog;
	  _depth = 5000;
		_show_effect = ShowEffect.GirlTipPanel;
	}

	protected override void OnInit() {
		InitUI();
		result_btn_idx = 0;
		result_input_text = null;
		result_is_checked = false;
	}

	protected override void OnTerm() {
		// If the panel ends without any button being pressed, the result becomes -1, the same
		// value as a cancel.
		if (result_btn_idx == 0) result_btn_idx = -1;
	}

	private void InitUI() {
		// 제목
		if (!string.IsNullOrEmpty(title)) {
			SetText("title", title);
		} else {
			SetActive("title", false);
			SetActive("line1", false);
		}

		// 내용
		var lbl_intro = FindChild<Text>("intro", false, true);
		lbl_intro.text = content;
		lbl_intro.alignment = content_align;

		// 입력필드
		if (has_input) {
			SetText("text_input", "");
		}
		else SetActive("text_input", false);

		// 선택필드
		SetActive("btn_check", has_check);

		// 버튼들
		var btn_list = FindChild("btn_list");
		btn_list.SetTextAndActive("btn_cancel", btn_cancel);

		btn_list.SetTextAndActive("btn1", btn1);
		btn_list.SetTextAndActive("btn2", btn2);
		btn_list.SetTextAndActive("btn3", btn3);

		// 닫기버튼
		SetActive("btn_close", has_close);
	}

	public override bool OnPressBack() {
		// Without a close button the back press is answered here and never reaches the base
		// handling.
		if (!has_close) return true;
		return base.OnPressBack();
	}

	protected override bool ProcessDefaultClick(string id) {
		return false;
	}

	protected override void OnClick(string id) {
		switch (id) {
			case "btn1":
				result_btn_idx = 1;
				if (func1 != null) func1();
				break;
			case "btn2":
				result_btn_idx = 2;
				if (func2 != null) func2();
				break;
			case "btn3":
				result_btn_idx = 3;
				if (func3 != null) func3();
				break;
			case "btn_close":
			case "btn_cancel":
				result_btn_idx = -1;
				break;
		}

		// The callback has already run, so result_input_text and result_is_checked are not yet
		// updated when it runs. For example, btn2 sets 2, calls func2, then reads the fields and
		// hides only if auto_close is true.
		if (result_btn_idx != 0) {
			if (result_btn_idx > 0) {
				if (has_input) {
					result_input_text = GetText("text_input");
				}
				if (has_check) {
					result_is_checked = FindChild<Toggle>("btn_check", false, true).isOn;
				}
				if (auto_close) {
					PlayHide();
				}
			} else {
				PlayHide();
			}
		}
	}

	#region main
	public TextAnchor content_align = TextAnchor.MiddleCenter;
	public bool auto_close = true;

	public string title;

	public string content;

	// 입력선이 보여질려면 true
	public bool has_input;

	// 선택표가 보여질려면 true
	public bool has_check;

	// 각종 버튼들이 보일려면 세팅하시오.
	public string btn_cancel;
	public string btn1;
	public string btn2;
	public string btn3;

	// 닫기버튼이 보여질려면 true
	public bool has_close;

	// 각 버튼들을 눌렀을 때의 동작체계입니다.
	public Action func1;
	public Action func2;
	public Action func3;

	// 아무버튼이나 눌렀을 때의 결과
	public int result_btn_idx;

	// 입력선에 들어가 있는 문건자료
	public string result_input_text;

	// 선택표에 검사되였는지 여부
	public bool result_is_checked;
	#endregion
}
