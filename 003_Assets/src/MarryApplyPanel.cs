/*
 * Lets the player pick someone to marry and send them a proposal. Each time the panel opens, the
 * selection is cleared. The AddNPC and SendMarryInviteBtn clicks open the lovers control's
 * selection panel. The pick comes back through OnSelMarryTargetEvent, which stores it and
 * refreshes the notice and buttons. SendMarryApplyBtn passes the stored key to the lovers control
 * and hides this panel.
 */
using entity;
using PackWedding;
using mygui2;

internal class MarryApplyPanel
	: MyPanel2
{
	#region input

	private LoversControl _lovers_ctrl;
	private string _cur_sel_marry_unikey;
	private string _cur_sel_marry_nick;

	#endregion // input

	#region events

	protected override void OnInit ()
	{
	}

	protected override void OnShow ()
	{
		// Clearing both fields on every show means a target picked in an earlier opening is never
		// carried over.
		_cur_sel_marry_unikey = "";
		_cur_sel_marry_nick = "";
		UpdateUI ();
	}

	protected override void OnHide ()
	{
	}

	protected override void OnClick (string id)
	{
		if (id == "SendMarryApplyBtn") {
			DoApplyMarry ();
			return;
		}
		if (id == "AddNPC" || id == "SendMarryInviteBtn") {
			_lovers_ctrl.ShowMarrySelPanel ();
			return;
		}
	}

	public void OnSelMarryTargetEvent (string marry_unikey, string marry_nick)
	{
		// Picks that arrive while the panel is hidden are dropped, since the next OnShow would
		// clear them anyway.
		if (!Visible)
			return;
		_cur_sel_marry_unikey = marry_unikey;
		_cur_sel_marry_nick = marry_nick;
		UpdateUI ();
	}

	#endregion // events

	#region ui

	private void UpdateUI ()
	{
		if (!Visible) {
			return;
		}

		string notice_text;
		if (!string.IsNullOrEmpty (_cur_sel_marry_unikey)) {
			notice_text = Lang.GetString ("wedding_notice_marry_want_you", _cur_sel_marry_nick);
		} else {
			notice_text = Lang.GetString ("wedding_notice_select_someone");
		}
		FindChild ("NoticeText").SetText (notice_text);

		// The nick alone decides the buttons: with a nick, the memo and apply button show and
		// AddNPC hides; with an empty nick it is the reverse.
		bool show_marry_btn = (!string.IsNullOrEmpty (_cur_sel_marry_nick));

		FindChild ("MarryMemo").SetActive (show_marry_btn);
		FindChild ("AddNPC").SetActive (!show_marry_btn);
		FindChild ("SendMarryApplyBtn").SetActive (show_marry_btn);
	}

	private void DoApplyMarry ()
	{
		if (string.IsNullOrEmpty(_cur_sel_marry_unikey)) {
			BaseMM.notice.ShowTip (Lang.GetString("send_success"));
			return;
		}
        _lovers_ctrl.DoApplyMarry (_cur_sel_marry_unikey);
        PlayHide();
	}

	#endregion // ui
}
