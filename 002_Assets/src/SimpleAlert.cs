/*
 * A modal dialog panel, built from "panels/simple_alert", that shows a description and three
 * buttons. The static Show helpers fill the text and callback fields before calling Show, and
 * OnInit copies them onto the widgets. A button click stores its number in Result, hides the panel
 * if AutoHide is set, then runs the matching callback.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using System;

public class SimpleAlert : MyPanel2
{
	public bool HideWhenLeaveScene { set { _hide_when_leave_scene = value; } }
	public bool AutoHide = true;
	public int Result;

	public SimpleAlert()
		: base("panels/simple_alert", true, 3000)
	{
		_depth = 8000;
		_show_mode = ShowMode.ModalDialog;
	}

	protected override void OnInit() {
		// 0 means no button has been pressed yet.
		Result = 0;
		SetText("desc", txt_desc);
		SetTextAndActive("btn1", txt1);
		SetTextAndActive("btn2", txt2);
		SetTextAndActive("btn3", txt3);
	}

	protected override void OnClick(string id) {
		if (id.StartsWith("btn")) {
			// An id of "btn2" gives 2; a number outside 1–3 sets Result but runs no callback.
			var n = int.Parse(id.Substring(3));
			Result = n;
			if (AutoHide) Hide();
			if (n == 1 && fn1 != null) fn1();
			if (n == 2 && fn2 != null) fn2();
			if (n == 3 && fn3 != null) fn3();
		}
	}

	public string txt_desc, txt1, txt2, txt3;
	public Action fn1, fn2, fn3;

	public void SetDesc(string desc) {
		txt_desc = desc;
		// While hidden, only the field changes, and OnInit applies it on the next show.
		if (Visible) {
			SetText("desc", txt_desc);
		}
	}

	public static SimpleAlert Show(string desc) {
		var dlg = new SimpleAlert();
		dlg.txt_desc = desc;
		dlg.Show();
		return dlg;
	}

	public static SimpleAlert Show(
			string desc,
			string txt1, Action fn1
		) {
		var dlg = new SimpleAlert();
		dlg.txt_desc = desc;
		dlg.txt1 = txt1;
		dlg.fn1 = fn1;
		dlg.Show();
		return dlg;
	}

	public static SimpleAlert Show(
			string desc,
			string txt1, string txt2
		) {
		var dlg = new SimpleAlert();
		dlg.txt_desc = desc;
		dlg.txt1 = txt1;
		dlg.txt2 = txt2;
		dlg.Show();
		return dlg;
	}
}
