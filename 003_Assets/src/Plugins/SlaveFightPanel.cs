/*
 * Shows the results of slave battles. The static entry points copy names, capacities and a status
 * text from server results onto a new panel before calling Show. OnShow reads those fields to set
 * the texts and pick the fail or win image. A lost accept or PK result goes to BehaviorLosePanel
 * instead. Hiding either panel reopens the slave main panel unless it is already shown.
 */
using entity;
using UnityEngine;
using mygui2;
public class SlaveFightPanel : MyPanel2
{
	/// <summary>
	/// Display state set by the static methods before Show; OnShow only reads it.
	/// </summary>
	public bool winFlag;
	public string leftname;
	public long leftpower;
	public string rightname;
	public long rightpower;
	public string textstring;
	protected override void OnShow()
	{
		FindChild ("txt_status", false, true).SetText (textstring);
		// Exactly one status image is active: the fail image when winFlag is false, the other one
		// otherwise.
		bool flag = !winFlag;
		if (flag)
		{
			base.FindChild ("img_status_fail", false, true).SetActive (true);
			base.FindChild ("img_status_slove", false, true).SetActive (false);
		}
		else
		{
			base.FindChild ("img_status_fail", false, true).SetActive (false);
			base.FindChild ("img_status_slove", false, true).SetActive (true);
		}
		FindChild ("txt_name_mine", false, true).SetText (leftname);
		FindChild ("txt_power_mine", false, true).SetTextByArgs (leftpower);
		FindChild ("txt_name_other", false, true).SetText (rightname);
		FindChild ("txt_power_other", false, true).SetTextByArgs (rightpower);
	}
	protected override void OnClick(string id)
	{
	}
	protected override void OnHide()
	{
		bool flag = PluginMM.slave.IsMainPanelShow();
		if (flag)
		{
			return;
		}
		PluginMM.slave.ShowMainPanel();
	}
	/// <summary>
	/// Shared by both ShowFightResult overloads. On a loss, the long capacities are narrowed to int
	/// for BehaviorLosePanel and this panel is not used. On a win, this panel is filled and shown.
	/// </summary>
	public static void ShowAcceptResult(bool is_win, string slave_nick, string opponent_nick, long opponent_capapcity, long my_capacity, int target_type)
	{
		entity.Character role = PluginMM.role.model.role;
		if (!is_win)
		{
			string p_title = role.nick;
			int p_myself_capacity = (int)my_capacity;
			string nick = opponent_nick;
			int p_player_capacity = (int)opponent_capapcity;
			BehaviorLosePanel.Show(p_title, p_myself_capacity, nick, p_player_capacity, delegate
			{
				if (!PluginMM.slave.IsMainPanelShow())
				{
					PluginMM.slave.ShowMainPanel();
				}
			});
			return;
		}
		// Only reached when is_win is true, so winFlag is true here.
		SlaveFightPanel slaveFightPanel = new SlaveFightPanel();
		slaveFightPanel.winFlag = is_win;
		slaveFightPanel.leftname = role.nick;
		slaveFightPanel.leftpower = my_capacity;
		slaveFightPanel.rightname = opponent_nick;
		slaveFightPanel.rightpower = opponent_capapcity;
		// target_type picks the status text: 0 uses a plain string, while 1 and 2 pass slave_nick
		// as a format argument. Any other value leaves textstring null.
		if (target_type == 0)
		{
			slaveFightPanel.textstring = Lang.GetString(";Im!;742;t!;-vi;4Uv[;&@;.");
		}
		else if (target_type == 1)
		{
			slaveFightPanel.textstring = Lang.GetString(";Im!;742;t!;7=B)TlQ;*ui;7{;5uP;EzP;QUpj;kz;9DROLH[c.DtB`hSqkqVNw", new object[1] { slave_nick });
		}
		else if (target_type == 2)
		{
			slaveFightPanel.textstring = Lang.GetString(";Im!;742;t!;7=B)TlQ;*ui;7BW;5u[oQX@Tc.DtB`hSqkqVNw", new object[1] { slave_nick });
		}
		slaveFightPanel.Show();
	}
	public static void ShowFightResult(PackSlave.M2C_SLAVE_ACCEPT_SLAVE result, string targetname)
	{
		// This overload casts the accept result's capacities to int before they widen back to
		// long, so on this path they are limited to int range, unlike the PK_FINISH overload.
		ShowAcceptResult(result.is_win, result.slave_nick, result.opponent_nick, (int)result.opponent_capapcity, (int)result.my_capacity, result.target_type);
	}
	public static void ShowFightResult(PackSlave.M2C_SLAVE_PK_FINISH result, string targetname)
	{
		ShowAcceptResult(result.is_win, result.slave_nick, result.opponent_nick, result.opponent_capapcity, result.my_capacity, result.target_type);
	}
	/// <summary>
	/// Help-request result. The left side shows the helper's nick and capacity rather than the
	/// player's role, and a loss still uses this panel.
	/// </summary>
	public static void ShowQiuZhuResult(PackSlave.M2C_SLAVE_CRY_HELP result)
	{
		SlaveFightPanel slaveFightPanel = new SlaveFightPanel();
		slaveFightPanel.winFlag = result.is_win;
		slaveFightPanel.leftname = result.my_helper_nick;
		slaveFightPanel.leftpower = result.my_helper_capacity;
		slaveFightPanel.rightname = result.opponent_nick;
		slaveFightPanel.rightpower = result.opponent_capapcity;
		bool flag = !result.is_win;
		// flag holds !is_win, so this branch runs when is_win is true.
		if (!flag)
		{
			slaveFightPanel.textstring = Lang.GetString(";Im!;742;t!;-vi;4Uv[;&@;6:;A~yj");
		}
		else
		{
			slaveFightPanel.textstring = Lang.GetString(";Im!;742;t!;7=B)TlQ;&@;6:;A~yjQU`p.");
		}
		slaveFightPanel.Show();
	}
	public static void ShowAgainstResult(PackSlave.M2C_SLAVE_RESIST result)
	{
		ShowAgainst(result.is_win, result.my_capacity.Value, result.opponent_capacity.Value, result.opponent_nick);
	}
	public static void ShowAgainstResult(PackSlave.M2C_SLAVE_PK_FINISH result)
	{
		ShowAgainst(result.is_win, result.my_capacity, result.opponent_capapcity, result.opponent_nick);
	}
	/// <summary>
	/// Unlike ShowAcceptResult, a loss also uses this panel, and the left side is the player's own
	/// role.
	/// </summary>
	public static void ShowAgainst(bool is_win, long my_capacity, long opponent_capacity, string opponent_nick)
	{
		SlaveFightPanel slaveFightPanel = new SlaveFightPanel();
		entity.Character role = PluginMM.role.model.role;
		slaveFightPanel.winFlag = is_win;
		slaveFightPanel.leftname = role.nick;
		slaveFightPanel.leftpower = my_capacity;
		slaveFightPanel.rightname = opponent_nick;
		slaveFightPanel.rightpower = opponent_capacity;
		// Both strings here match the ones ShowQiuZhuResult uses for a loss and a win.
		bool flag2 = !is_win;
		if (flag2)
		{
			slaveFightPanel.textstring = Lang.GetString(";Im!;742;t!;7=B)TlQ;&@;6:;A~yjQU`p.");
		}
		else
		{
			slaveFightPanel.textstring = Lang.GetString(";Im!;742;t!;-vi;4Uv[;&@;6:;A~yj");
		}
		slaveFightPanel.Show();
	}
}
