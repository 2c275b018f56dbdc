/*
 * Two panels for a 3v3 match built on MyPanel2. G3v3TopPanel shows a countdown to the game's end
 * and a fill bar and score for each team, all read from the shared PluginMM.g3v3.model. It redraws
 * whenever the model raises OnScoreUpdate. G3v3WaitPanel shows the queue countdown, match
 * statistics and today's honor progress, and asks the model to cancel matching when it is closed.
 */
using UnityEngine;

using UnityEngine.UI;

using mygui2;



public class G3v3TopPanel : MyPanel2

{



    	public bool starFlag = false;

	private LabelTimer m_endTimer;

    	private ClipSlider m_leftexp;

    	private Text m_leftExpnum;

    	private ClipSlider m_rightexp;

    	private Text m_rightExpnum;



    	protected override void OnInit()

    	{

		m_endTimer = GameObjectUtils.GetOrCreateComponent<LabelTimer>(FindChild("lefttime",false,true));

        	m_leftexp = FindChild("left_expband",false,true).GetComponent<ClipSlider>();

        	m_leftExpnum = FindChild("left_expnum",false,true).GetComponent<Text>();

		m_rightexp = FindChild("right_expband",false,true).GetComponent<ClipSlider>();

        	m_rightExpnum = FindChild("right_expnum",false,true).GetComponent<Text>();
        	// This subscription is undone in OnTerm, so a terminated panel is no longer called on
        	// score updates.
        	PluginMM.g3v3.model.OnScoreUpdate += updateView;

    	}

    	protected override void OnTerm()
    	{
        	PluginMM.g3v3.model.OnScoreUpdate -= updateView;
    	}



    	protected override void OnShow()

    	{



		// Server time is converted from milliseconds to seconds before subtracting, so the end
		// time is compared in seconds. For example, an end time of 1000 and a server time of
		// 940500 ms gives 1000 - 940 = 60 seconds.
		long time = PluginMM.g3v3.model.GameEndtime - TimeUtils.GetServerTimeMs()/1000;



        	updateView();

		m_endTimer.countDownTime = time;

		m_endTimer.CountDownType = LabelTimer.COUNTTYPE.S_TYPE;

    	}

	

	private void updateView()

	{

		bool display = Visible;



		// Updates that arrive while the panel is hidden are dropped; OnShow redraws the panel when
		// it appears.
		if(!display) return;



        var view = PluginMM.g3v3.model;

		

		// The bar fills to score divided by total score, so 30 of 120 gives 0.25.
		m_leftexp.Value = (float)view.MyTeaminfo.score / (float)view.MyTeaminfo.total_score;

		m_rightexp.Value = (float)view.EnemyTeaminfo.score / (float)view.EnemyTeaminfo.total_score ;

		m_leftExpnum.text = view.MyTeaminfo.score.ToString();

		m_rightExpnum.text = view.EnemyTeaminfo.score.ToString();

	}





}



public class G3v3WaitPanel : MyPanel2

{

	public int NeedTime = 0;

	private LabelTimer m_timer;



	protected override void OnInit()

	{



    }



	protected override void OnShow()

	{

		// The timer is looked up each time the panel is shown, because OnInit does nothing here.
		m_timer = GameObjectUtils.GetOrCreateComponent<LabelTimer>(FindChild("time",false,true));

		m_timer.replaceText = Lang.GetString("5v5_no_rank");

		m_timer.CountDownType = LabelTimer.COUNTTYPE.SS_TYPE;

		m_timer.countDownTime = NeedTime;



        	var view = PluginMM.g3v3.model;



		FindChild("bg/win/pos/p_win/num", false, true).SetTextByArgs(view.win);

		FindChild("bg/win/pos/cont/cont_times", false, true).SetTextByArgs(view.cont_win);

		FindChild("bg/win/pos/p_times/num", false, true).SetTextByArgs(view.playTimes);

		FindChild("bg/win/pos/p_win/pos_honor/max_pnum", false, true).SetTextByArgs(view.max_cont_win);

		Log.LogInfo("waitpanel 测试：更新UI时间：本是{0}今天{1}", PluginMM.g3v3.model.max_p_point, view.TodayGetHonor);

		// Below the daily cap, for example 40 of 100, the panel shows progress. At or above the
		// cap it shows the "full" text.
		var hasPoint = view.TodayGetHonor < PluginMM.g3v3.model.max_p_point;

		if(hasPoint)

		{

			Log.LogInfo("waitpanel 测试：荣誉还有");

			mygui_ext.SetText(FindChild("bg/win/pos/p_point/pos_honor_get/get_honor",false,true),Lang.GetString("WAIT_5v5_message",view.TodayGetHonor,view.max_p_point));

		}

		else

		{

			Log.LogInfo("waitpanel 测试：荣誉已满");

			mygui_ext.SetText(FindChild("bg/win/pos/p_point/pos_honor_get/get_honor",false,true),Lang.GetString("5v5_point_has"));

		}

	}



	protected override void OnClick(string id)

	{

		// Only the "close" and "bg" ids cancel matching; every other click is ignored.
		bool flag = id != "close" && id != "bg";

		if(flag) return;



		PluginMM.g3v3.model.SendCancelMatch();

	}

}
