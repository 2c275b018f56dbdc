/*
 * Tells the player their marriage proposal was rejected. The refuser's nick comes from the model's
 * refuse data and is shown in yellow. The panel closes only when ConfirmButton is clicked.
 */
using entity;
using PackWedding;
using mygui2;

internal class MarryRefusePanel
	: MyPanel2
{
	#region input

	private LoversControl _lovers_ctrl;

	#endregion // input

	#region events

	protected override void OnInit ()
	{
	}

	protected override void OnShow ()
	{
		UpdateUI ();
	}

	protected override void OnHide ()
	{
	}

	protected override void OnClick (string id)
	{
		// Any other click id leaves the panel open.
		if (id != "ConfirmButton") {
			return;
		}
		PlayHide ();
	}

	#endregion // events


	#region ui

	private void UpdateUI ()
	{
		if (!Visible)
			return;

		FindChild ("Desc").SetText (Lang.GetString ("com_reject_pre", HtmlUtils.SetColor (_lovers_ctrl.model.marry_refuse_data.refuse_nick, UnityEngine.UI.TextStyleId.YELLOW)));
	}

	#endregion // ui
}
