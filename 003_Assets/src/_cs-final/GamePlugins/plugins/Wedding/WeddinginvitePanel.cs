/*
 * Runs the wedding invite window. It shows the gang tab only for a player in a gang, and requests
 * invite info each time the window is shown.
 */
using mygui2;
using UnityEngine.UI;
using ProtoBuf;
using UnityEngine;
using entity;

public class WeddinginvitePanel : MyPanel2
{
	public static int friendtype = 1;
	public static int gangtype = 2;


	WeddingInviteLogic m_friend;
	WeddingInviteLogic m_gang;

	protected override void OnInitComp(string id)
	{
		// Only the "type1" component triggers the tab check, so it runs once instead of for every
		// component.
		if (id != "type1")
		{
			return;
		}
		// A gang_id of zero means the player has no gang, so the "type2" tab is hidden.
		if (PluginMM.role.model.role.gang_id != 0)
		{
			base.SetActive("type2", true);
		}
		else
		{
			base.SetActive("type2", false);
		}
	}

	protected override void OnInit()
	{
		m_friend.type = friendtype;
		m_gang.type = gangtype;
	}

	protected override void OnShow()
	{
		PluginMM.wedding.model.SendGetInviteInfo();
	}

	protected override void OnClick(string id)
	{

		if (id == "btn_qmb")
		{
			CommonHelpPanel.ShowHelp(Lang.GetString("2019关于全民喜宴的玩法介绍文本"), TextAnchor.UpperLeft);
			return;
		}
	}
}
