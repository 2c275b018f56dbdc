/*
 * Shows a countdown and two rows of up to ten life markers, driven by BT_CSModel: the current
 * role's lives on the left and the opponent's on the right. Score and status events call
 * UpdateList, which restarts the _checktime task and redraws the markers from ScoreInfo.
 */
using UnityEngine;
using System.Collections;
using mygui2;
using System.Collections.Generic;
using PackBestTeam;
using PackCommon;

public class BT_cs_score_panel : MyPanel2
{
    private GameObject _time;
    private List<GameObject> _left_node;
    private List<GameObject> _right_node;
    private BT_CSModel _model;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.bt_cs.model;
        _time = FindChild("time", false, true);
        _left_node = new List<GameObject>();
        _right_node = new List<GameObject>();
        // The nodes are named node1 to node10, so list index i holds node i+1. UpdateList relies
        // on there being ten nodes per side.
        for (int i = 1; i <=10;i++ )
        {
            _left_node.Add(FindChild("left_node/node" + i.ToString(), false, true));
            _right_node.Add(FindChild("right_node/node" + i.ToString(), false, true));
        }
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        _model.EventScoreUpdate += UpdateList;
        _model.EventStatusUpdate += UpdateList;
        SetActive("btn_close", false);
        UpdateList();
    }

    protected override void OnHide()
    {
        _model.EventScoreUpdate -= UpdateList;
        _model.EventStatusUpdate -= UpdateList;
    }

    private IEnumerator _checktime()
    {
        int end_time = 0;
        int time = 0;
        int second = 0;
        // The loop ends when Status leaves 2 or the time object is gone. It re-reads EndTime on
        // every pass, so a changed end time is picked up, and a negative remainder shows as zero.
        while (_model.Status == 2)
        {
            end_time = _model.EndTime;
            time = TimeUtils.GetServerTimeSec();
            second = end_time - time;
            if (second < 0)
            {
                second = 0;
            }
            if (_time == null)
            {
                break;
            }
            mygui_ext.SetText(_time,TimeUtils.Format_Time_By_Seconds(second,false));
            yield return 500;
        }
    }
    
    private void UpdateList()
    {
        if (!Visible || _model.ScoreInfo == null)
        {
            return;
        }
        // Stopping the task first keeps only one countdown running, however many events arrive.
        StopTask("_checktime");
        StartTask("_checktime", _checktime());

        int max=10;
        for (int i = 0; i < max; i++)
        {
            _left_node[i].SetActive(false);
            _right_node[i].SetActive(false);
        }

        List<best_team_cs_vs_info> list = _model.ScoreInfo;   
        // A side with no entry keeps the default of ten markers, and if several entries don't
        // match the role, the last one wins. For example, own life 3 and opponent life 7 light
        // left nodes 1–3 and right nodes 1–7.
        int left_life = max, right_life = max;
        foreach (best_team_cs_vs_info bt  in list)
        {
            if (bt.gcid != (long)PluginMM.role.model.role.gcid)
            {
                right_life = bt.life;
            }
            else
            {
                left_life = bt.life;
            }
        }

        for (int i = 1; i <= left_life; i++)
        {
            _left_node[i - 1].SetActive(true);
        }
        for (int i = 1; i <= right_life; i++)
        {
            _right_node[i - 1].SetActive(true);
        }
    }
}
