/*
 * Each time the panel opens it fills the local and global rank labels from the heroway model;
 * clicking the info button hides this panel and opens the tip panel instead.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class HerowayNewPanel : mygui2.MyPanel2 {

	protected override void OnInit() {
	}

	protected override void OnShow() {
		updateview ();
	}

	private void updateview() {
		mygui_ext.SetText (this.FindChild ("ui_bg.ui_local.num"), Lang.GetString ("not_yet_enroll"));
		var m = PluginMM.heroway.model;
		mygui_ext.SetText (this.FindChild ("ui_bg.ui_local.num"), m.local_rank.ToString ());
		mygui_ext.SetText (this.FindChild ("ui_bg.ui_global.num"), Lang.GetString ("name_level_des", m.global_rank));
	}

	protected override void OnClick(string id) {
		// Every click id other than btn_info is ignored.
		if (id != "btn_info")
			return;
		this.Hide ();
		PluginMM.heroway.ShowTipPanel ();
	}
}
