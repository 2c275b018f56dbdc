/// <summary>
/// Global arena sign-up panel with a money bar for game coin, gold and token. Each show picks one
/// of two child panels from team game info entry 10 and the server time; if that entry is missing,
/// it only logs a message and changes nothing. Strictly inside the start–end window, the sign panel
/// shows an enabled sign button. Outside it, the last-fight panel shows rank and score if a history
/// exists; otherwise the sign panel shows with the button disabled. Clicks send the sign-up
/// request, open rank list or reward list 101, or leave the current scene.
/// </summary>
public class globalarenasignPanel : mygui2.MyPanel2
{
	private MoneyBarLogic _moneybar;
	private UnityEngine.GameObject m_lastfightpanel;
	private UnityEngine.GameObject m_signpanel;
	protected override void OnInit()
	{
		_moneybar = new MoneyBarLogic(this);
		_moneybar.MoneyMask = MoneyMask.GameCoin | MoneyMask.Gold | MoneyMask.Token;
		m_lastfightpanel = FindChild ("fff");
		m_signpanel = FindChild ("ggg");
	}
	protected override void OnShow()
	{
		updateview ();
	}
	private void updateview()
	{
		long servertime;
		globalArenaModel ins;
		GameInfo gameinfo;
		UnityEngine.GameObject btnobj;
		if (!base.Visible)
		{
			return;
		}
		ins = PluginMM.globalarena.model;
		gameinfo = PluginMM.team.model.GetGameInfo ((uint)10);
		if (gameinfo == null)
		{
			Log.LogInfo ("万人竞技开启，尚未打乱次数，请关闭界面后再打开");
			return;
		}
		servertime = TimeUtils.GetServerTimeSec ();
		btnobj = mygui_ext.FindChild (m_signpanel, "jjc/canyuanniu");
		if (gameinfo.time_info.start_time < servertime && servertime < gameinfo.time_info.end_time)
		{
			m_lastfightpanel.SetActive (false);
			m_signpanel.SetActive (true);
			mygui_ext.FindChild (m_signpanel, "tianti_jiangli_7").SetText(Lang.GetString ("globalarena_title"));
			mygui_ext.FindChild (m_signpanel, "tishi").SetText(Lang.GetString ("globalchallenge_reward_description"));
			mygui_ext.FindChild (btnobj, "canyu").SetText(Lang.GetString ("globalarena_sign"));
			btnobj.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			return;
		}
		if (ins.history != null)
		{
			m_lastfightpanel.SetActive (true);
			m_signpanel.SetActive (false);
			mygui_ext.FindChild (m_lastfightpanel, "tianti_jiangli_7").SetText(Lang.GetString ("globalarena_title"));
			mygui_ext.FindChild (m_lastfightpanel, "zonggong").SetText(Lang.GetString ("jingji_huode_zonggonghzi_#{0}_#{1}",ins.history.rank,ins.history.score));
			mygui_ext.FindChild (m_lastfightpanel, "zonggong/task_shuoming").SetText(Lang.GetString ("jingjidian_49"));
		}
		else
		{
			m_lastfightpanel.SetActive (false);
			m_signpanel.SetActive (true);
			mygui_ext.FindChild (m_signpanel, "tianti_jiangli_7").SetText(Lang.GetString ("globalarena_title"));
			mygui_ext.FindChild (m_signpanel, "tishi").SetText(Lang.GetString ("globalchallenge_reward_description"));
			mygui_ext.FindChild (btnobj, "canyu").SetText(Lang.GetString ("contest_3"));
			btnobj.GetComponent<UnityEngine.UI.Button> ().interactable = false;
		}
	}
	protected override void OnClick (string id)
	{
		if (id == "XIAYIBU")
		{
			PluginMM.globalarena.model.SendBaoming ();
		}
		else
		{
			if (id == "PAIHANGBANG")
			{
				PluginMM.toplist.ShowToplistCommonPanel (101);
			}
			else
			{
				if (id == "BTN_JIANGLI")
				{
					PluginMM.toplist.ShowItemlistRewardPanel (101, Lang.GetString ("paihangbangtuceng#101"));
				}
				else
				{
					if (id == "btn_back")
					{
						PluginMM.scene.CurrentBehavior.OnClickLeave ();
					}
				}
			}
		}
	}
}
