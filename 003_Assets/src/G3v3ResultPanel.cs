/*
 * Shows the end-of-match screen for the same mode. The caller assigns both member lists, winstate
 * and starFlag before showing. OnShow fills up to three slots per side through updateItem and
 * picks one of two effects from winstate. Clicks either leave through the current scene behaviour
 * or queue another match.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;

public class G3v3ResultPanel : mygui2.MyPanel2
{
	public List<G3v3Member> mymembers;

	public List<G3v3Member> enmyMembers;

	/// <summary>
	/// The first effect plays only when this equals 1; any other value plays the second.
	/// </summary>
	public int winstate;

	public bool starFlag;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		PluginMM.chat_sys.CloseChatDlg();
		updateView();
		if (winstate == 1)
		{
			base.PlayEffect(650846.GetLang(), this.gameObject, Vector2.zero, 0f, -5);
		}
		else
		{
			base.PlayEffect(650866.GetLang(), this.gameObject, Vector2.zero, 0f, -5);
		}
	}

	private void updateItem(GameObject itemgo, G3v3Member memberinfo)
	{
		itemgo.FindChild(68206.GetLang(), false, true).SetText(memberinfo.nick);
		Log.LogInfo(663834.GetLang(), memberinfo.harm);
		// Up to 9999 the harm goes into one format as it is. From 10000 up it is divided by 10000
		// and passed to a second format. kill_num is passed in both cases.
		if (memberinfo.harm <= 9999)
		{
			itemgo.FindChild(662470.GetLang(), false, true).SetText(Lang.GetString(663900.GetLang(), memberinfo.kill_num, memberinfo.harm));
		}
		else
		{
			itemgo.FindChild(662470.GetLang(), false, true).SetText(Lang.GetString(663854.GetLang(), memberinfo.kill_num, memberinfo.harm / 10000));
		}
		if (memberinfo.honour != 0)
		{
			// For nonzero honour the format depends on honour_multi: 0 uses a format without the
			// value, 2 has its own format, and 1 or any other value shares the default one.
			if (memberinfo.honour_multi == 0)
			{
				itemgo.FindChild(663940.GetLang(), false, true).SetText(Lang.GetString(664042.GetLang()));
			}
			else if (memberinfo.honour_multi == 1)
			{
				itemgo.FindChild(663940.GetLang(), false, true).SetText(Lang.GetString(664010.GetLang(), memberinfo.honour));
			}
			else if (memberinfo.honour_multi == 2)
			{
				itemgo.FindChild(663940.GetLang(), false, true).SetText(Lang.GetString(664086.GetLang(), memberinfo.honour));
			}
			else
			{
				itemgo.FindChild(663940.GetLang(), false, true).SetText(Lang.GetString(664010.GetLang(), memberinfo.honour));
			}
		}
		else if (memberinfo.gcid == (long)PluginMM.role.model.role.gcid && PluginMM.g3v3.model.TodayGetHonor >= (uint)PluginMM.g3v3.model.max_p_point)
		{
			// This runs only for the local role with zero honour once today's honour has reached
			// max_p_point. Every other zero shows through the default format.
			itemgo.FindChild(663940.GetLang(), false, true).SetText(Lang.GetString(663960.GetLang()));
		}
		else
		{
			itemgo.FindChild(663940.GetLang(), false, true).SetText(Lang.GetString(664010.GetLang(), memberinfo.honour));
		}
		Log.LogInfo(664136.GetLang(), memberinfo.prof, memberinfo.gender);
		string headPath = PluginMM.role.model.GetHeadPath(memberinfo.head_id, memberinfo.prof, memberinfo.gender);
		itemgo.FindChild(662492.GetLang(), false, true).SetRawImage(headPath);
	}

	private void updateView()
	{
		base.FindChild(663794.GetLang(), false, true).SetActive(starFlag);
		for (int i = 0; i < 3; i++)
		{
			if (i < mymembers.Count)
			{
				updateItem(base.FindChild(651274.GetLang() + (i + 1), false, true), mymembers[i]);
			}
			else
			{
				base.FindChild(651274.GetLang() + (i + 1), false, true).SetActive(false);
			}
		}
		for (int j = 0; j < 3; j++)
		{
			if (j < enmyMembers.Count)
			{
				updateItem(base.FindChild(651342.GetLang() + (j + 1), false, true), enmyMembers[j]);
			}
			else
			{
				base.FindChild(651342.GetLang() + (j + 1), false, true).SetActive(false);
			}
		}
	}

	protected override void OnClick(string id)
	{
		if (id == 248222.GetLang())
		{
			PluginMM.scene.CurrentBehavior.OnClickLeave();
		}
		else if (id == 649494.GetLang())
		{
			// Only when not in a team, or when IsMaster is true, does the panel hide and request a
			// match. Other members just get a tip.
			if (!PluginMM.team.IsTeam || PluginMM.team.IsMaster)
			{
				Hide();
				PluginMM.g3v3.model.SendMatchReq();
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString(664178.GetLang()), false, false);
			}
		}
	}
}
