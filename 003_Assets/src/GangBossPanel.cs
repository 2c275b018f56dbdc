/*
 * Three panels show a gang boss fight, each reading the shared scene model from
 * PluginMM.gangbossscene.model in OnInit. The countdown and score panels subscribe to
 * OnReceiveHarm in OnShow, unsubscribe in OnHide, and refresh a harm label from _harm_info. The
 * countdown panel also shows time left until _harm_info.end_time and, once past it, reports the
 * finish and stops the main role. The result panel shows _finish_info and leaves the current
 * behaviour on close or after a timed wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 帮派倒计时界面
/// </summary>
class GangBossCountTimePanel : mygui2.MyPanel2
{
    GangBossSceneModel _model;
	protected  override void OnInit()
	{
        _model = PluginMM.gangbossscene.model;
	}

	protected  override void OnShow()
	{
        _model.OnReceiveHarm += HandleOnReceiveHarm;

        // The countdown needs _harm_info for its end time, so without it the label shows text 392
        // until the first harm event starts the task.
        if (_model._harm_info != null && !IsTaskRuning("WantKill"))
        {
            StartTask("WantKill", CountDown());
        }
        else 
        {
            FindChild("middle_p/BB_2/L_HP").SetText(Lang.GetString("392"));
        }

        FindChild("bottom_p/BB_5/L_HP").SetText(Lang.GetString("388", 0));
	}

    void HandleOnReceiveHarm() 
    {
        // The task-name check keeps a single countdown loop, whether OnShow or the first event
        // started it.
        if (!IsTaskRuning("WantKill"))
        {
            StartTask("WantKill", CountDown());
        }
        FindChild("bottom_p/BB_5/L_HP").SetText(Lang.GetString("388", _model._harm_info.harm));
    }

    IEnumerator CountDown()
    {
        while (true)
        {
            int now = TimeUtils.GetServerTimeSec();

            // Strictly greater, so when now equals end_time the loop still shows zero left and
            // finishes on a later pass.
            if (now > _model._harm_info.end_time)
            {
                FindChild("middle_p/BB_2/L_HP").SetText("0:0");
                _model.SendC2M_GANG_BOSS_FINISH();
                PluginMM.mainRole.StopAll(true);
                break;
            }
            else
            {
                // For example, end_time 1000 and now 940 pass 60 seconds to the formatter.
                string endstr = TimeUtils.Format_Time_By_Seconds((int)_model._harm_info.end_time - now, true);

                FindChild("middle_p/BB_2/L_HP").SetText(endstr);
                yield return 200;
            }
        }
    }

	protected  override void OnHide()
	{
        // Balances the subscription in OnShow, so showing the panel again adds no second handler.
        _model.OnReceiveHarm -= HandleOnReceiveHarm;
	}

    public static GangBossCountTimePanel ShowMMSS()
    {
        GangBossCountTimePanel gangbosscounttimepanel = new GangBossCountTimePanel();
        gangbosscounttimepanel.Show();
        return gangbosscounttimepanel;
    }
}

/// <summary>
/// 帮派结果界面
/// </summary>
class GangBossResultPanel : mygui2.MyPanel2
{
    GangBossSceneModel _model;
	protected  override void OnInit()
	{
        _model = PluginMM.gangbossscene.model;
	}

	protected  override void OnShow()
	{
        FindChild("top_p/BB_16/L_info_bb").SetText(_model._finish_info.harm.ToString());
        // hp_percent is on a 0–100 scale, so 45 becomes a slider fill of 0.45.
        FindChild("middle_p/BB_1/state1_p").GetComponent<ClipSlider>().SetValues(0f, _model._finish_info.hp_percent / 100f);
        FindChild("bottom_p/BB_5/L_HP").SetText(_model._finish_info.hp_percent.ToString("0") + "%");
        StartTask("close", CountDown());
	}

	protected  override void OnClick(string id)
	{
		switch (id)
		{
		case "close":
			PluginMM.scene.LeaveCurrentBehaviour();
			break;
		}
	}

	protected  override void OnHide()
	{
	}

    public static GangBossResultPanel ShowPanel()
    {
        GangBossResultPanel gangbossresulpanel = new GangBossResultPanel();
        gangbossresulpanel.Show();
        return gangbossresulpanel;
    }


	IEnumerator CountDown() {
        // After this wait the panel leaves the current behaviour, the same step as the close
        // button.
        yield return 300000;
        PluginMM.scene.LeaveCurrentBehaviour();
        yield return null;
	}
}

/// <summary>
/// 帮派评分界面
/// </summary>
class GangBossScorePanel : mygui2.MyPanel2
{
    GangBossSceneModel _model;
	protected  override void OnInit()
	{
        _model = PluginMM.gangbossscene.model;
	}

	protected  override void OnShow()
	{
        _model.OnReceiveHarm += HandleOnReceiveHarm;
		FindChild("bg/bottom/BB/L_HP").SetText("0");
	}

    void HandleOnReceiveHarm() 
    {
        // The label starts at 0 in OnShow and then shows the harm value from the latest event.
        FindChild("bg/bottom/BB/L_HP").SetText(_model._harm_info.harm.ToString());
    }

	protected  override void OnHide()
	{
        _model.OnReceiveHarm -= HandleOnReceiveHarm;
	}
}
