/*
 * Shows a pre-match screen for the three-against-three mode. Each time it opens, it closes the
 * chat dialog, fills the team totals and up to three member slots per side from the shared g3v3
 * model, and then plays an effect on the panel. starFlag is only read while the view is built, so
 * it must be set before the panel is shown.
 */
using System;
using entity;
using UnityEngine;

public class G3v3PreparePanel : mygui2.MyPanel2
{
	public bool starFlag;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		PluginMM.chat_sys.CloseChatDlg();
		updateview();
		base.PlayEffect(651840.GetLang(), this.gameObject, Vector2.zero, 0f, -5);
	}

	private void updateItem(GameObject itemgo, G3v3Member memberinfo)
	{
		itemgo.FindChild(68206.GetLang(), false, true).SetText(memberinfo.nick);
		itemgo.FindChild(230506.GetLang(), false, true).SetTextByArgs(memberinfo.fight_fc.ToString());
		string headPath = PluginMM.role.model.GetHeadPath(memberinfo.head_id, memberinfo.prof, memberinfo.gender);
		itemgo.FindChild(662492.GetLang(), false, true).SetRawImage(headPath);
	}

	private void updateview()
	{
		base.FindChild(663794.GetLang(), false, true).SetActive(starFlag);
		G3v3Model model = PluginMM.g3v3.model;
		base.FindChild(651166.GetLang(), false, true).SetText(model.MyTeaminfo.total_fight_fc.ToString());
		base.FindChild(651186.GetLang(), false, true).SetText(model.EnemyTeaminfo.total_fight_fc.ToString());
		// Each side has three slots, named by a looked-up prefix plus 1 to 3. Members past the
		// third are not shown, and any slot without a member is hidden.
		for (int i = 0; i < 3; i++)
		{
			if (i < model.MyMembers.Count)
			{
				updateItem(base.FindChild(651274.GetLang() + (i + 1), false, true), model.MyMembers[i]);
			}
			else
			{
				base.FindChild(651274.GetLang() + (i + 1), false, true).SetActive(false);
			}
		}
		for (int j = 0; j < 3; j++)
		{
			if (j < model.EnemyMembers.Count)
			{
				updateItem(base.FindChild(651342.GetLang() + (j + 1), false, true), model.EnemyMembers[j]);
			}
			else
			{
				base.FindChild(651342.GetLang() + (j + 1), false, true).SetActive(false);
			}
		}
	}

	protected override void OnClick(string id)
	{
	}
}
