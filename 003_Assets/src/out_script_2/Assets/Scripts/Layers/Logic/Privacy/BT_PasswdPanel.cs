/*
 * Collects a team password and title, then either modifies the current team or creates a new one.
 * Show stores the sort id and default title, and OnInit reads that title to prefill the title
 * field. The password field takes up to 6 characters and the title up to 10. A sort id of -1 means
 * modify, where the title may be empty. Any other sort id means create, which requires a title.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
public partial class BT_PasswdPanel : MyPanel2
{
	private InputField _input;

	private InputField _title_input;

	private Button _btn_ok;

	private int _sort_id;

	private string _default_title;

	protected override void OnTerm()
	{
	}

	public void Show(int sort_id, string default_title = null)
	{
		_sort_id = sort_id;
		_default_title = default_title;
		base.Show();
	}

	protected override void OnInit()
	{
		_input = base.FindChild<InputField>("LF4ckZv1OWYYDsMFedmH", false, true);
		_input.text = "";
		_input.characterLimit = 6;
		_title_input = base.FindChild<InputField>("1KKP3L7dHQCCp66gNNxX", false, true);
		if (!string.IsNullOrEmpty(_default_title))
		{
			_title_input.text = _default_title;
		}
		else
		{
			_title_input.text = "";
		}
		_title_input.characterLimit = 10;
		_btn_ok = base.FindChild<Button>("Ir8Qt84bLb5pZ101oSHU", false, true);
		UpdateButtonState();
	}

	/// <summary>
	/// Only title edits re-evaluate the OK button, because the password never affects whether the
	/// button is enabled.
	/// </summary>
	protected override void OnChange(string id)
	{
		if (id == "1KKP3L7dHQCCp66gNNxX")
		{
			UpdateButtonState();
		}
	}

	protected override void OnClick(string id)
	{
		if (id != "Ir8Qt84bLb5pZ101oSHU")
		{
			return;
		}
		string text = _input.text;
		string text2 = _title_input.text;
		// An invalid password leaves the panel open and shows no message.
		if (!IsPasswordValid(text))
		{
			return;
		}
		if (_sort_id == -1)
		{
			PluginMM.best_team.model.ModifyTeam(text2, text);
			base.Hide();
			return;
		}
		if (string.IsNullOrEmpty(text2))
		{
			return;
		}
		// The finally block hides the panel whether CreateTeam succeeds or throws, and any thrown
		// exception is discarded.
		try
		{
			try
			{
				if (text == null)
				{
					text = "";
				}
				PluginMM.best_team.model.CreateTeam(_sort_id, text2, text);
				PluginMM.best_team.ShowCreateTeamPanel(in_create_team: false);
				base.Hide();
			}
			catch (Exception)
			{
			}
		}
		finally
		{
			base.Hide();
		}
	}

	private void UpdateButtonState()
	{
		if (_sort_id == -1)
		{
			_btn_ok.interactable = true;
		}
		else
		{
			_btn_ok.interactable = !string.IsNullOrEmpty(_title_input.text);
		}
	}

	/// <summary>
	/// An empty password counts as valid. Otherwise it must be 1 to 6 characters, all digits, so
	/// "042" passes and "12a" fails.
	/// </summary>
	private bool IsPasswordValid(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return true;
		}
		if (text.Length <= 0 || text.Length > 6)
		{
			return false;
		}
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (!char.IsDigit(c))
			{
				return false;
			}
		}
		return true;
	}
}
