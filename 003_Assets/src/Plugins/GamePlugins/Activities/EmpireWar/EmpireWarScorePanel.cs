/*
 * Shows the player's camp score beside the opposing camp's score, plus a countdown to the end of
 * the empire game. OnInit caches the model and the child labels, then hooks UpdateScore to the
 * model's war-update event; OnTerm unhooks it. OnShow refreshes the scores once and starts a
 * coroutine that keeps the countdown label current.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public partial class EmpireWarScorePanel : MyPanel2
{
    private EmpireWarModel _model;
    private GameObject _left_score;
    private GameObject _right_score;
    private GameObject _time;

    override protected void OnInit()
    {
        base.OnInit();

        _model = PluginMM.empire.model;

        _left_score = FindChild("Left/Score");
        _right_score = FindChild("Right/Score");
        _time = FindChild("Time");

        // This subscription is paired with the removal in OnTerm, so the model stops calling into
        // the panel once the panel is torn down.
        _model.EventWarUpdate += UpdateScore;
    }

    override protected void OnTerm()
    {
        _model.EventWarUpdate -= UpdateScore;
    }

    override public bool OnPressBack()
    {
        return false;
    }

    override protected void OnShow()
    {
        UpdateScore();
        StartTask("checktime", _checktime());
    }

    private IEnumerator _checktime()
    {
        var emgame = PluginMM.team.model.GetGameInfo((UInt32)eGameType.EMPIRE);
        // With no game or time info, the coroutine ends at once and the time label keeps whatever
        // text it had.
        if (emgame == null || emgame.time_info == null)
        {
            yield break;
        }

        int endtime = (int)emgame.time_info.end_time;
        // Server time comes in milliseconds and is divided by 1000 to match end_time in seconds;
        // for example, end 1000 and now 940 shows 60 seconds.
        int curtime = (int)(TimeUtils.GetServerTimeMs()/1000);
        while (curtime < endtime)
        {
            int time = endtime - curtime;
            mygui_ext.SetText(_time, TimeUtils.Format_Time_By_Seconds(time));
            yield return 500;

            curtime = (int)(TimeUtils.GetServerTimeMs()/1000);
        }

        // After the deadline passes, the label gets a fixed end-of-event text.
        if (_time != null)
        {
            mygui_ext.SetText(_time, "活动已结束");
        }
    }

    private void UpdateScore()
    {
        // Updates that arrive while the panel is hidden are dropped, and OnShow catches up on
        // them.
        if (Visible == true)
        {
            // Camp 1 is shown as A on the left; any other value shows B on the left, so the
            // player's own score is always on the left.
            switch(_model.SelfCamp)
            {
                case 1:
                    mygui_ext.SetText(_left_score, _model.ScoreCampA.ToString());
                    mygui_ext.SetText(_right_score, _model.ScoreCampB.ToString());
                    break;
                default:
                    mygui_ext.SetText(_left_score, _model.ScoreCampB.ToString());
                    mygui_ext.SetText(_right_score, _model.ScoreCampA.ToString());
                    break;
            }
        }
    }
}
