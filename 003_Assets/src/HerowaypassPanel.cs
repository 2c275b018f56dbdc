/*
 * Displays a caller-set title each time it is shown; clicking OK hands the input field's text to
 * the callback and then hides the panel.
 */
using System;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class HerowaypassPanel : MyPanel2 {
	public Action<string> callback;
	public string title;

	protected override void OnInit() {
	}

	protected override void OnShow() {
		this.updateview ();
	}

	private void updateview() {
		mygui_ext.SetText (FindChild ("title"), this.title);
	}

	protected override void OnClick(string id) {
		if (id != "btn_ok")
			return;
		string text = FindChild ("ipt_txt").GetComponent<Text> ().text;
		// With no callback set, clicking OK leaves the panel open.
		if (this.callback == null)
			return;
		callback (text);
		this.Hide ();
	}
}
