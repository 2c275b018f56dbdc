/*
 * Runs the client side of the hero-way preparation scene. It registers itself as that scene's
 * behaviour and listens for chat link clicks, and a matching link sends the player into the
 * hero-way team flow. Each panel is kept in its own field and opened through ShowPanel(ref field),
 * so the same instance is reused. Panels that need input get their properties set before they are
 * shown. A single countdown panel follows the match end time, and the fight scene reads the result
 * panel's visibility to decide whether to offer relive.
 */
using System;
using UnityEngine;

public class HerowayControl : SceneBehavior
{
    public HerowayModel model;
    HerowayNewPanel m_newpanel;
    HerowayTipPanel m_tippanel;
    HerowayBuildPanel m_buildpanel;
    HerowaypassPanel m_passpanel;
    HerowayViewPanel m_viewpanel;
    HerowayRewardPanel m_rewardpanel;
    HerowayTeamPanel m_teampanel;
    HerowayPipeiPanel m_pipeipanel;
    HerowayStartPanel m_startpanel;
    HerowayResultPanel m_resultpanel;
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior((int)entity.SceneDefs.SCENE_SORT_ID_HERO_WAY_PRE, this);
        PluginMM.chat_sys.model.OnClickLinkEvent += OnClickChatLink;
    }

    /// <summary>
    /// Ignores any link id that does not start with "comb_link". A matching link enters the team
    /// flow only from the main city or the newcomer scene; anywhere else it shows a localized tip.
    /// </summary>
    void OnClickChatLink(string id)
    {
        if (!id.StartsWith("comb_link"))
        {
            return;
        }
        if (PluginMM.scene.IsMainCityOrNewCommer)
        {
            PluginMM.team.EnterDirect(entity.Statics.PK_GAME_TYPE_ID_HERO_WAY, 0);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(678494), false);
        }
    }

    public override ReliveConf GetShowRelive()
    {
        return null;
    }

    public override bool IsCanAttack()
    {
        return true;
    }

    public override bool IsCanBeAttack(ObjBehaviour obj)
    {
        return true;
    }

    public override bool CanAction() { return true; }


    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.g3v3Scene;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "导航");
        ShowPipeiPanel();
    }

    public override void LeaveScene()
    {
        base.LeaveScene();
    }

    /// <summary>
    /// Two objects are enemies exactly when their zhenyin values differ; equal values always count
    /// as friends.
    /// </summary>
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        if (self.zhenyin != target.zhenyin)
        {
            return ObjCampType.Enemy;
        }
        return ObjCampType.Friend;
    }

    /// <summary>
    /// Either condition counts as being in a team. For example, with my_teaminfo null and
    /// local_rank 3 the new-session panel opens; with local_rank 0 the tip panel opens instead.
    /// </summary>
    public void EnterActive()
    {
        bool in_team = model.my_teaminfo != null || model.local_rank == 0;

        if(!in_team)
        {
            ShowNewSession();
        }
        else
        {
            ShowTipPanel();
        }

    }

    public void ShowNewSession()
    {
        ShowPanel(ref m_newpanel);
    }

    public void ShowTipPanel()
    {
        ShowPanel(ref m_tippanel);
    }

    /// <summary>
    /// Creates the panel first if needed so that title and callback are set before ShowPanel runs.
    /// Each call replaces the previous callback.
    /// </summary>
    public void ShowPasspanel(string title,Action<string> callback)
    {
        if (m_passpanel == null) m_passpanel = new HerowaypassPanel();
        m_passpanel.title = title;
        m_passpanel.callback = callback;
        ShowPanel(ref m_passpanel);
    }

    public void ShowViewpanel(PackHeroWay.team_base_info info)
    {
        if (m_viewpanel == null) m_viewpanel = new HerowayViewPanel();
        m_viewpanel.team_info = info;
        ShowPanel(ref m_viewpanel);
    }

    public void ShowBuildPanel()
    {
        ShowPanel(ref m_buildpanel);
    }

    public void ShowRewardPanel()
    {
        ShowPanel(ref m_rewardpanel);
    }

    /// <summary>
    /// Stores the requested menu, "my_team" by default, on the panel before it is shown.
    /// </summary>
    public void ShowTeamPanel(string selectmenu = "my_team")
    {
        if (m_teampanel == null) m_teampanel = new HerowayTeamPanel();
        m_teampanel.select_menu = selectmenu;
        ShowPanel(ref m_teampanel);
    }

    public void ShowPipeiPanel()
    {
        ShowPanel(ref m_pipeipanel);
    }
    public void ShowStartPanel()
    {
        ShowPanel(ref m_startpanel);
    }

    public void ShowResultpanel()
    {
        ShowPanel(ref m_resultpanel);
    }
    
    /// <summary>
    /// Remaining seconds are end_time minus the current server time, both truncated to int. For
    /// example, end_time 1000 and server time 940 give a 60-second MM:SS countdown. Any earlier
    /// countdown is hidden first, so timepanel holds at most one. Nothing happens while
    /// fight_match_data is null.
    /// </summary>
    public void showTimePanel()
    {
        int time = 0;
        if (model.fight_match_data != null)
        {
            time = (int)model.fight_match_data.end_time - (int)TimeUtils.GetServerTimeSec();
            if (timepanel != null)
            {
                timepanel.Hide();
            }
            timepanel = TimeCountDownPanel.ShowMMSS(null, time, null, true);
        }
     
    }

    /// <summary>
    /// Nulling the field after hiding makes repeated calls do nothing and lets showTimePanel start
    /// fresh.
    /// </summary>
    public void hideTimepanel()
    {
        if (timepanel != null)
        {
            timepanel.Hide();
            timepanel = null;
        }
    }

    /// <summary>
    /// Returns false until the result panel has been created; after that it mirrors the panel's
    /// Visible flag.
    /// </summary>
    public bool isShowRespanel()
    {
        bool result = false;
        if (m_resultpanel != null)
        {
            result = m_resultpanel.Visible;
        }
        else
        {
            result = false;
        }
        return result;
    }
    

    /// <summary>
    /// Countdown panel currently shown, or null.
    /// </summary>
    TimeCountDownPanel timepanel;
}
