/*
 * A panel with no behaviour of its own: every hook is empty, and ShowPanel only creates and shows
 * an instance.
 */
using PackFuzhan;
using UnityEngine;
using mygui2;

public class FuzhanResultHelpPanel : MyPanel2 {

	protected override void OnInit() {
	}

	protected override void OnShow() {
	}

	protected override void OnHide() {
	}

	protected override void OnClick(string id) {
	}

	public static FuzhanResultHelpPanel ShowPanel() {
		FuzhanResultHelpPanel panel = new FuzhanResultHelpPanel();
		panel.Show();
		return panel;
	}
}
