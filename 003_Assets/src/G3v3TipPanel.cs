/*
 * Shows today's honour against max_p_point on every open. Its two buttons enter a team directly or
 * open the team list, both with arguments 2 and 0.
 */
using UnityEngine;

public class G3v3TipPanel : mygui2.MyPanel2
{
	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		base.FindChild(664240.GetLang(), false, true).SetTextByArgs(PluginMM.g3v3.model.TodayGetHonor, PluginMM.g3v3.model.max_p_point);
	}

	protected override void OnClick(string id)
	{
		if (id == 266074.GetLang())
		{
			PluginMM.team.EnterDirect(2, 0);
		}
		else if (id == 664256.GetLang())
		{
			PluginMM.team.ShowTeamList(2, 0);
		}
	}
}
