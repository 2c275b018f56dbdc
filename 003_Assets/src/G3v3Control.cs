/*
 * Runs the 3v3 battle scene. It registers itself with the team and scene systems at app start and
 * asks the model for the current state on entering. It then shows or hides its top, match-wait,
 * prepare, result and tip panels when other code calls in. While the prepare, result or wait panel
 * is on screen, attacking, being attacked and taking actions are all refused. The prepare sequence
 * runs as a coroutine on one reused Task, which is stopped when the scene is left.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;

/// <summary>
/// 3v3乱斗中场控制器。
/// </summary>
public class G3v3Control : SceneBehavior, ITeamGameInterface
{
	/// <summary>
	/// Dereferenced without a null check by GetShowRelive and EnterScene, so it must be assigned
	/// before either runs.
	/// </summary>
	public G3v3Model model;

	private G3v3TopPanel m_toppanel;
	private G3v3WaitPanel m_waitpanel;
	private G3v3ResultPanel m_resultPanel;

	private G3v3PreparePanel m_preparePanel;

	private G3v3TipPanel m_tippanel;

	/// <summary>
	/// Created lazily by EnterGame and reused, so at most one prepare sequence runs at a time.
	/// </summary>
	private Task m_prepareTask;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override ReliveConf GetShowRelive()
	{
		ReliveConf result = null;
		ReliveConf conf = new ReliveConf();
		conf.MoneyRelive = false;
		conf.AutoRelivePlace = 1;
		Log.LogInfo("show result-- {0} {1}", model.MyTeaminfo.score, model.EnemyTeaminfo.score);
		// A relive config is returned only while the result panel is missing or hidden. Once
		// results are shown, null is returned and no relive is offered.
		bool flag = m_resultPanel == null || !m_resultPanel.Visible;
		if (flag)
		{
			result = conf;
		}
		else
		{
			Log.LogInfo("result panel visible, no relive");
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool isPanelShow()
	{
		bool result = true;
		// Returns true as soon as any one of the prepare, result or wait panels is showing, and
		// false only when all three are null or hidden. The top and tip panels never block.
		bool flag = m_preparePanel != null && m_preparePanel.IsShow;
		if (!flag)
		{
			flag = m_resultPanel != null && m_resultPanel.IsShow;
			if (!flag)
			{
				flag = m_waitpanel != null && m_waitpanel.IsShow;
				if (!flag)
				{
					bool flag2 = false;
					result = flag2;
				}
			}
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool IsCanAttack()
	{
		bool result = true;
		// IsCanAttack, IsCanBeAttack and CanAction all use this same gate, so changing isPanelShow
		// changes all three.
		bool flag = isPanelShow();
		bool flag2 = flag;
		if (flag2)
		{
			Log.LogInfo("IsAnySubPanelShow can attack false");
			result = false;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool IsCanBeAttack(ObjBehaviour obj)
	{
		bool result = true;
		bool flag = isPanelShow();
		bool flag2 = flag;
		if (flag2)
		{
			Log.LogInfo("IsAnySubPanelShow can attack false");
			result = false;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool CanAction()
	{
		bool result = true;
		bool flag = isPanelShow();
		bool flag2 = flag;
		if (flag2)
		{
			Log.LogInfo("IsAnySubPanelShow can attack false");
			result = false;
		}
		return result;
	}

	/// <summary>
	/// 显示奖励预览。
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowRewardPreview(ActiveSubBase abase)
	{
		CommonHelpPanel.ShowHelp(Lang.GetString("3v3_reward_helper_content"));
	}

	/// <summary>
	/// 动态奖励描述。
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string GetDynRewardDesc(ActiveSubBase abase)
	{
		return Lang.GetString("3v3_desc_reward", (object)PluginMM.role.model.role.honour);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CheckEnterGame(int members_count, ActiveSubBase abase, Action fn_entry)
	{
		bool result = true;
		// Only a count of exactly 2 passes; for example, 3 returns false with no prompt. With 2,
		// fn_entry is handed to the yes/no dialog, and true is returned at once, before the player
		// answers.
		bool flag = members_count != 2;
		bool flag2 = flag;
		if (flag2)
		{
			bool flag3 = false;
			result = flag3;
		}
		else
		{
			CommonMessagePanel.ShowYesNo("", Lang.GetString("3v3_notice_teamsetting"), fn_entry, null, "");
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
        // Registers this instance with both the team and the scene systems so they can call back
        // into it.
        PluginMM.team.RegisterGame(2u, this);
        PluginMM.scene.RegisterBehavior(8, this);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override MainUIMode GetMainUIMode()
	{
		return MainUIMode.g3v3Scene;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override MainButtonMode GetMainButtonMode()
	{
		return MainButtonMode.Leave;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void EnterScene()
	{
		VFWatcher.OnHit(this, "enter 3v3 scene");
		Log.LogInfo("3v3model is null");
		model.SendGetState();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void LeaveScene()
	{
		// Stops a running prepare coroutine so it cannot show panels after the scene has been
		// left.
		bool flag = m_prepareTask != null;
		if (flag)
		{
			m_prepareTask.Stop();
		}
		base.LeaveScene();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override ObjCampType GetCamp(ObjData self, ObjData target)
	{
		ObjCampType result = ObjCampType.Enemy;
		// Only equal zhenyin values make two objects friends; every other pair is treated as
		// enemies.
		bool flag = self.zhenyin == target.zhenyin;
		bool flag2 = flag;
		if (flag2)
		{
			result = ObjCampType.Friend;
		}
		return result;
	}

	/// <summary>
	/// 展示匹配面板
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowPipeiPanel(int needtime, bool showFlag = true)
	{
		bool flag = m_waitpanel == null;
		if (flag)
		{
			m_waitpanel = new G3v3WaitPanel();
		}
		// NeedTime is refreshed on every call, even when the panel is reused.
		m_waitpanel.NeedTime = needtime;
		// The result panel is hidden first, so a new match wait replaces the previous result
		// screen.
		base.ShowPanel(ref m_resultPanel, false);
		base.ShowPanel(ref m_waitpanel, showFlag);
	}

	/// <summary>
	/// 入场提示
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnterGame(bool starFlag, bool prepare)
	{
		bool flag = m_toppanel == null;
		if (flag)
		{
			m_toppanel = new G3v3TopPanel();
		}
		m_toppanel.starFlag = starFlag;
		base.ShowPanel(ref m_toppanel, true);
		// The top panel is always shown, but the prepare sequence starts only when prepare is
		// true.
		flag = prepare;
		if (!flag)
		{
			return;
		}
		bool flag2 = m_prepareTask == null;
		if (flag2)
		{
			m_prepareTask = new Task(true);
		}
		// A call made while the sequence is running does not restart it, so the new starFlag does
		// not reach the prepare panel.
		flag2 = m_prepareTask.IsRunning;
		if (flag2)
		{
			return;
		}
		m_prepareTask.Start(showPreparePanel(starFlag));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private System.Collections.IEnumerator showPreparePanel(bool starFlag)
	{
		if (m_preparePanel == null)
		{
			m_preparePanel = new G3v3PreparePanel();
		}
		m_preparePanel.starFlag = starFlag;
		ShowPanel(ref m_preparePanel, true);
		// Yields 5000 to the Task, then hides this panel and hands over to the shared PreparePanel
		// with 3.
		yield return 5000;
		ShowPanel(ref m_preparePanel, false);
		PreparePanel.Show(3, null);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HideTopPanel()
	{
		bool flag = m_toppanel == null;
		if (flag)
		{
			// Makes sure a panel instance exists before it is hidden.
			m_toppanel = new G3v3TopPanel();
		}
		base.ShowPanel(ref m_toppanel, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowResultPanel(List<G3v3Member> mymembers, List<G3v3Member> enemyMembers, int winstate, bool starFlag)
	{
		// Clears pending notices before the results are shown.
		PluginMM.notice2.model.ClearNotice();
		bool flag = m_resultPanel == null;
		if (flag)
		{
			m_resultPanel = new G3v3ResultPanel();
		}
		m_resultPanel.mymembers = mymembers;
		m_resultPanel.enmyMembers = enemyMembers;
		m_resultPanel.starFlag = starFlag;
		m_resultPanel.winstate = winstate;
		// Once this panel is visible, relive is withheld and actions are blocked until it is
		// hidden.
		base.ShowPanel<G3v3ResultPanel>(ref m_resultPanel, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowTipPanel()
	{
		base.ShowPanel(ref m_tippanel, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetObjCampTitle(ObjBehaviour obj)
	{
		string result = ObjUtils.GetHeadInfoGangTitle(obj.Data);
		
		return result;
	}
}
