/*
 * Shows the daily task panel: a score bar with four reward boxes and a list of task cards, all
 * built from PluginMM.dailytask.model. OnInit subscribes to three model events, and OnTerm removes
 * them. updateView rebuilds every card from model.TaskList; it runs on show and after those
 * events. A card is rotated 180 degrees about X while unopened and 0 once opened, and the change
 * is animated by named tasks whose leave callbacks call updateView. Clicks reach OnClick, which
 * sends model requests, and the model's events then refresh the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskPanel : MyPanel2
{
	ClipSlider m_scoreslider;
	UnityEngine.UI.List m_tasklist;
	Text m_upgradeText;
	GameObject m_upbtn;
	MoneyBarLogic m_moneybar;
	GameObject m_scorebarGo;
	/// <summary>
	/// One entry per card built by the last updateView, in TaskList order. GetTaskiteminfo searches
	/// it by task id, and updateView stops each entry's btnEffect before clearing it.
	/// </summary>
	List<DialyItemInfo> m_itemInfoList = new List<DialyItemInfo>();

	/// <summary>
	/// Slot index-1 holds the looping effect for score box index 1 to 4, written by boxShake.
	/// OnHide clears all five slots.
	/// </summary>
	SimpleEffect[] effectarr = new SimpleEffect[5];

	protected override void OnInit()
	{
		m_scorebarGo = FindChild("Image_barbg", false, true);
		m_scoreslider = m_scorebarGo.FindChild("Slider", false, true).GetComponent<ClipSlider>();
		m_tasklist = FindChild("List", false, true).GetComponent<UnityEngine.UI.List>();
		m_moneybar.MoneyMask = MoneyMask.MYHERO;
		// Each handler returns early while the panel is hidden, so events that arrive while hidden
		// change nothing here.
		PluginMM.dailytask.model.OnDailyTaskUpdate += updateView;
		PluginMM.dailytask.model.OnGetTask += OnOpenTaskResp;
		PluginMM.dailytask.model.OnGetReward += closeTask;
	}

	protected override void OnTerm()
	{
		PluginMM.dailytask.model.OnDailyTaskUpdate -= updateView;
		PluginMM.dailytask.model.OnGetTask -= OnOpenTaskResp;
		PluginMM.dailytask.model.OnGetReward -= closeTask;
	}

	protected override void OnShow()
	{
		m_tasklist.isDynamic = false;
		// Marker positions are set only on show; updateView refreshes box sprites but does not
		// move them.
		updateScorePos();
		updateView();
	}

	protected override void OnHide()
	{
		for (int i = 0; i < 5; i++)
		{
			// Empty slots are skipped. Resetting a slot to null lets boxShake start a fresh effect
			// on the next show.
			if (effectarr[i] == null)
				continue;
			effectarr[i].StopNow();
			effectarr[i] = null;
		}
	}

	protected override void OnUpdate()
	{
	}

	/// <summary>
	/// Linear search by task id; returns null when no current card has that id.
	/// </summary>
	DialyItemInfo GetTaskiteminfo(int taskid)
	{
		for (int i = 0; i < m_itemInfoList.Count; i++)
		{
			if (m_itemInfoList[i].info.id == taskid)
				return m_itemInfoList[i];
		}
		return null;
	}

	/// <summary>
	/// Runs on OnGetTask. A known card flips first and updateView runs from the flip's leave
	/// callback; an unknown id rebuilds at once. The sound plays in both cases.
	/// </summary>
	void OnOpenTaskResp(int taskid)
	{
		if (Visible == false)
			return;
		DialyItemInfo taskiteminfo = GetTaskiteminfo(taskid);
		if (taskiteminfo != null)
		{
			StartTask("fanpai", fanpaiTask(taskiteminfo,updateView));
		}
		else
		{
			updateView();
		}
		SoundManager.PlayUISound(50005, true, false);
	}

	/// <summary>
	/// Tweens the card's X rotation between 180 and 0 over 0.5 seconds with Circ easing. The leave
	/// callback sets the end state of an opened card (rotation 0, button off) and then calls cb.
	/// </summary>
	public static IEnumerator fanpaiTask(DialyItemInfo taskiteminfo, Action cb)
	{
		var item = taskiteminfo.itemGO;
		Task.SetLeave(() =>
		{
			item.GetComponent<Button>().interactable = false;
			item.transform.localRotation = Quaternion.Euler(0, 0, 0); //处理部分情况可能会再转180度
			cb();
		});
		yield return Task.Call(TweenUtils.RotateX(item.transform, 180, 0, 0.5f, false, easing.Circ.easeInOut));
	}

	/// <summary>
	/// Runs on OnGetReward. A rewarded task only rebuilds; otherwise the card is looked up by
	/// newtaskinfo.id, not lasttaskid, and flipped back.
	/// </summary>
	void closeTask(ChDailyTaskInfo newtaskinfo, int lasttaskid)
	{
		if (Visible == false)
			return;
		if (newtaskinfo.is_reward)
		{
			updateView();
		}
		else
		{
			DialyItemInfo taskiteminfo = GetTaskiteminfo(newtaskinfo.id);
			if (taskiteminfo != null)
				StartTask("closeTask", CloseTaskEffect(taskiteminfo, updateView));
			else
			{
				Log.LogInfo("closeTask Error");
				updateView();
			}
		}
	}

	/// <summary>
	/// Stops the card's glow before the flip. The leave callback leaves the card in the unopened
	/// state that updateTaskItem also sets: rotation 180, button enabled.
	/// </summary>
	public static IEnumerator CloseTaskEffect(DialyItemInfo taskiteminfo, Action cb)
	{
		var item = taskiteminfo.itemGO;
		if (taskiteminfo.btnEffect != null)
			taskiteminfo.btnEffect.StopNow();
		Task.SetLeave(() =>
		{
			item.GetComponent<Button>().interactable = true;
			item.transform.localRotation = Quaternion.Euler(180, 0, 0);
			cb();
		});
		yield return Task.Call(TweenUtils.RotateX(item.transform, 0, 180, 0.5f, false, easing.Circ.easeInOut));
	}

	/// <summary>
	/// Fills one card from info. Id 0 only forces is_opened to false, so the card shows unopened.
	/// Otherwise there are three states. If count is below need_count, Image_right and Image_Doing
	/// show. If it is complete but unrewarded, Image_bottom shows, and it glows when opened. If
	/// rewarded, only the finish node shows.
	/// </summary>
	public static void updateTaskItem(GameObject item, ChDailyTaskInfo info, DialyItemInfo taskiteminfo, MyPanel2 parentGo)
	{
		var img_right = mygui_ext.FindChild(item, "Image_right");
		var btnGain = mygui_ext.FindChild(item, "Image_bottom");
		var btnClose = mygui_ext.FindChild(item, "Image_Doing");
		if (info.id == 0)
		{
			info.is_opened = false;
		}
		else
		{
			var taskConfig = DB.DailyTaskBaseMap[info.id];
			mygui_ext.SetText(mygui_ext.FindChild(item, "Text_Desc"), taskConfig.task_name);
			var equipConfig = DB.EquipBaseMap[info.equip_id];
			// All three are required: need_count nonzero, equip function_type not 17, and rate
			// nonzero.
			bool specialBg = taskConfig.need_count != 0 && equipConfig.function_type != 17 && taskConfig.rate != 0;
			if (specialBg)
				mygui_ext.SetSprite(mygui_ext.FindChild(item, "Image_leftdi"), "common_3_95");
			else
				mygui_ext.SetSprite(mygui_ext.FindChild(item, "Image_leftdi"), "common_3_94");
			mygui_ext.SetData(item, taskiteminfo);
			var title = taskConfig.task_intro;
			// For dst_sort_id 3 the intro is a format string filled with the NPC nick, found
			// through scene aoi id, then class id, then NpcBaseMap.
			if (taskConfig.dst_sort_id == 3)
			{
				var npcId = info.npc_aoi_id;
				var npcClassId = DB.SceneAoiMap[npcId].class_id;
				title = string.Format(title, DB.NpcBaseMap[npcClassId].nick);
			}
			var node_finish = mygui_ext.FindChild(item, "Image_finishbtn", false, false);
			// Example: count 2 with need 3 takes the in-progress branch and shows "title(2/3)";
			// count 3 with need 3 takes this branch.
			if (info.count >= taskConfig.need_count)
			{
				if (info.is_reward)
				{
					img_right.SetActive(false);
					btnGain.SetActive(false);
					btnClose.SetActive(false);
					if (node_finish != null)
						node_finish.SetActive(true);
				}
				else
				{
					img_right.SetActive(false);
					btnGain.SetActive(true);
					btnClose.SetActive(false);
					if (node_finish != null)
						node_finish.SetActive(false);
					if (info.is_opened)
						taskiteminfo.btnEffect = parentGo.PlayEffect("UI_imgani_btn_light", btnGain, new Vector2(0, 0), 0f, -5);
				}
				// When need_count is 0 or less, the counter is left out and the title goes through
				// Lang.FORMATE_TEXT_2.
				if (taskConfig.need_count <= 0)
					mygui_ext.SetText(mygui_ext.FindChild(item, "Text_Progress"), string.Format(Lang.FORMATE_TEXT_2, title));
				else
					mygui_ext.SetText(mygui_ext.FindChild(item, "Text_Progress"), string.Format("{0} ({1}/{2})", title, info.count, taskConfig.need_count));
			}
			else
			{
				img_right.SetActive(true);
				btnGain.SetActive(false);
				btnClose.SetActive(true);
				if (node_finish != null)
					node_finish.SetActive(false);
				mygui_ext.SetText(mygui_ext.FindChild(item, "Text_Progress"), string.Format("{0}({1}/{2})", title, info.count, taskConfig.need_count));
			}
			var des_find = mygui_ext.FindChild(item, "Text_RouteDesc", false, false);
			if (des_find != null)
				mygui_ext.SetTextByArgs(des_find, taskConfig.score);
			equip_ext.SetEquipBoxUI(mygui_ext.FindChild(item, "Image_bottom_item_num"), equipConfig.id, 0, 0, 2, true, false, true, -1);
			mygui_ext.SetTextByArgs(mygui_ext.FindChild(item, "Text_bottom_num3"), info.equip_num);
			// Experience is exp_radix times role level times the world level factor. Example: 10 ×
			// 50 × 1.2 gives 600. A fractional product is rounded by Convert.ToUInt32.
			var expReward = taskConfig.exp_radix * PluginMM.role.model.role.level *EntityUtils.GetWorldLevAddExpPerc();
			mygui_ext.SetTextByArgs(mygui_ext.FindChild(item, "Text_bottom_num1"), Convert.ToUInt32(expReward));
		}
		// Rotation and interactability depend only on is_opened, so id 0 cards are also set to
		// unopened here.
		if (info.is_opened == false)
		{
			item.GetComponent<Button>().interactable = true;
			item.transform.localRotation = Quaternion.Euler(180, 0, 0);
		}
		else
		{
			item.transform.localRotation = Quaternion.Euler(0, 0, 0);
			item.GetComponent<Button>().interactable = false;
		}
		// The buttons carry ChDailyTaskInfo, while the card itself (set only for nonzero ids)
		// carries DialyItemInfo; OnClick casts to match.
		mygui_ext.SetData(img_right, info);
		mygui_ext.SetData(btnGain, info);
		mygui_ext.SetData(btnClose, info);
	}

	void updateView()
	{
		if (Visible == false)
			return;
		Log.LogInfo("run update view return");
		var model = PluginMM.dailytask.model;
		// The bar maximum comes from level 4; updateScorePos uses model.max_score_level instead.
		// Example: TaskScore 60 with maxscore 120 sets the slider to 0.5.
		var maxscore = model.GetLevelScore(4);

		mygui_ext.SetTextByArgs(FindChild("Text_taskschedule", false, true), model.TaskScore, maxscore);
		m_scoreslider.Value = (float)model.TaskScore / (float)maxscore;

		updateScoreBox();

		var tongzheCVal = model.FinishTaskNum;
		var tongzheMaxVal = model.TotalTaskNum;
		mygui_ext.SetTextByArgs(FindChild("Text_info12", false, true), tongzheCVal, tongzheMaxVal);

		// Running flips are stopped before the cards they animate are removed.
		if (base.IsTaskRuning("fanpai"))
			StopTask("fanpai");
		if (base.IsTaskRuning("closeTask"))
			StopTask("closeTask");
		m_tasklist.RemoveAllItems(false);

		// Glow effects belong to cards about to be discarded, so they are stopped before the list
		// is cleared.
		for (int i = 0; i < m_itemInfoList.Count; i++)
		{
			if (m_itemInfoList[i].btnEffect != null)
				m_itemInfoList[i].btnEffect.StopNow();
		}
		m_itemInfoList.Clear();
		for (int i = 0; i < model.TaskList.Count; i++)
		{
			var c_item = new DialyItemInfo();
			c_item.info = model.TaskList[i];

			c_item.itemGO = m_tasklist.AddItem();
			updateTaskItem(c_item.itemGO, c_item.info, c_item, this);
			// OnClick recognises card clicks by this "dailytask_" prefix.
			c_item.itemGO.name = "dailytask_" + i;
			m_itemInfoList.Add(c_item);
		}
	}

	/// <summary>
	/// Box index 1 to 4. A collected box ("over") shows a read-only reward panel. A box in canGet
	/// passes a callback that sends SendGetExpReward. Any other status shows the items without a
	/// callback.
	/// </summary>
	private void ShowBoxAward(int awardindex)
	{
		var model = PluginMM.dailytask.model;
		var awardstatus = PluginMM.dailytask.model.GetBoxAwardStatus(awardindex);
		var itemList = PluginMM.dailytask.model.GetBoxRewardList(awardindex);
		string title = "";
		bool isMaxScoreLevel = awardindex == model.max_score_level;
		if (!isMaxScoreLevel)
		{
			title = Lang.GetString(Lang.TASK_CLOCK_TIP_CARD_GAIN_DESC_NEW_I, model.GetLevelScore(awardindex));
		}
		else
		{
			title = Lang.GetString(Lang.TASK_CLOCK_TIPS_REWARD_GAIN_NEW_I, model.GetLevelScore(model.max_score_level));
		}
		if (awardstatus == DailyTaskStatus.over)
		{
			CommonRewardPanel.ShowRewardPanel("", itemList, title, Lang.GetString(Lang.TASK_CLOCK_TIPS_REWARD_NEW_II), false, null, true);
		}
		else if (awardstatus == DailyTaskStatus.canGet)
		{
			Action cb = () => PluginMM.dailytask.model.SendGetExpReward(awardindex);
			CommonRewardPanel.ShowSimplePanel("", itemList, cb, true, title);
		}
		else
		{
			CommonRewardPanel.ShowSimplePanel("", itemList, null, false, title);
		}
	}

    private void updateScorePos()
    {
		var model = PluginMM.dailytask.model;
		var maxscore = model.GetLevelScore(model.max_score_level);
		// Each marker's x is the slider width times score/maxscore, with y fixed at 10. Example:
		// width 400, score 30 and max 120 give x = 100.
		var w = ((UnityEngine.Component)m_scoreslider).gameObject.GetComponent<UnityEngine.RectTransform>().rect.width;
		for (int i = 1; i < 5; i++)
		{
			var score = model.GetLevelScore(i);
			var box = m_scorebarGo.FindChild("Image_mark" + i, false, true);
			RectTransform pos = box.transform as RectTransform;
			float delx = w * ((float)score / (float)maxscore);
			pos.anchoredPosition = new Vector2(delx, 10);

			mygui_ext.SetText(box.FindChild("Text", false, true), score.ToString());
		}
	}

    /// <summary>
    /// index is 1-based. A new effect starts only when the slot is empty, so repeated
    /// updateScoreBox calls do not stack effects.
    /// </summary>
    private void boxShake(GameObject item, int index, bool shakeflag)
    {
		if (shakeflag)
        {
			if (effectarr[index - 1] == null)
			{
				effectarr[index - 1] = PlayEffect("UI_imgani_wanchengrenwu_zhuanchuan", item, Vector2.zero);
			}
		}
		else
        {
			if (effectarr[index - 1] != null)
			{
				effectarr[index - 1].StopNow();
				effectarr[index - 1] = null;
			}
		}
    }

    /// <summary>
    /// Statuses other than over, canGet and wantToDo leave that box's sprite and effect as they
    /// were.
    /// </summary>
    private void updateScoreBox()
	{
		var model = PluginMM.dailytask.model;

		for (int i = 1; i < 5; i++)
		{
			var awardstatus = model.GetBoxAwardStatus(i);
			var item = m_scorebarGo.FindChild("Image_mark" + i, false, true);
			ugui_ext.SetGray(item.GetComponent<Image>(), false);
			if (awardstatus == DailyTaskStatus.over)
			{
				mygui_ext.SetSprite(item, "common_2_107");
				boxShake(item, i, false);
			}
			else if (awardstatus == DailyTaskStatus.canGet)
			{
				mygui_ext.SetSprite(item, "common_2_101");
				boxShake(item, i, true);
			}
			else if (awardstatus == DailyTaskStatus.wantToDo)
			{
				mygui_ext.SetSprite(item, "common_2_101");
				boxShake(item, i, false);
			}
		}
	}

	/// <summary>
	/// Checks run in order: rate 0 first, then dst_sort_id 3, then task_id 149, which only shows a
	/// tip. The two NPC branches hide the given panel and send SendTaskFinish from the talk
	/// callback.
	/// </summary>
	public static void GotoTask(MyPanel2 parnet, ChDailyTaskInfo chtaskinfo)
	{
		var taskConfig = DB.DailyTaskBaseMap[chtaskinfo.id];
		if (taskConfig.rate == 0)
		{
			var npcId = chtaskinfo.npc_aoi_id;
			PluginMM.autoPlay.StartTalkWithNpc(npcId, null, taskConfig.daily_task_dialog, npc_id => PluginMM.dailytask.model.SendTaskFinish(chtaskinfo.id));
			parnet.Hide();
		}
		else if (taskConfig.dst_sort_id == 3)
		{
			var npcId = chtaskinfo.npc_aoi_id;
			var npcClassId = DB.SceneAoiMap[npcId].class_id;
			PluginMM.autoPlay.StartTalkWithNpc(npcId, null, DB.NpcBaseMap[npcClassId].daily_task_dialog, npc_id => PluginMM.dailytask.model.SendTaskFinish(chtaskinfo.id));
			parnet.Hide();
		}
		else if (taskConfig.task_id == 149)
		{
			BaseMM.notice.ShowTip(Lang.GetString("UI_DAILYTASK_GOTO_TIPS"), false, false);
		}
		else
		{
			PluginMM.dailytask.GotoTask(chtaskinfo.id);
		}
	}

	/// <summary>
	/// With none of item 21010062 held, the prompt shows the consume cost from its price; otherwise
	/// it shows the count held. Both prompts send SendQuickDone on yes.
	/// </summary>
	public static void quickFinish(ChDailyTaskInfo chtaskinfo)
	{
		int equipnum = PluginMM.packageControl.model.GetEquipNumberByID(21010062, false);
		int needmoney = PluginMM.equipControl.model.GetEquipPrice(21010062);

		string title = "";
		if (equipnum <= 0)
		{
			string message = Lang.GetString(Lang.UI_DAILYTASK_TIPS, TipsUtils.GetConsumeTips(needmoney, true));
			CommonMessagePanel.ShowYesNo(title, message, () => PluginMM.dailytask.model.SendQuickDone(chtaskinfo.id), null, "dailytask_quick_cost", 0);
		}
		else
		{
			string message = Lang.GetString("UI_DAILYTASK_TIPS_ITEM", equipnum);
			CommonMessagePanel.ShowYesNo(title, message, () => PluginMM.dailytask.model.SendQuickDone(chtaskinfo.id), null, "dailytask_quick_item", 0);
		}
    }

	protected override void OnClick(string id)
	{
		if (id == "Image_bar1")
		{
			ShowBoxAward(1);
		}
		else if (id == "Image_bar2")
		{
			ShowBoxAward(2);
		}
		else if (id == "Image_bar3")
		{
			ShowBoxAward(3);
		}
		else if (id == "Image_bar4")
		{
			ShowBoxAward(4);
		}
		else if (id == "Image_bottom")
		{
			// _cur_sender is the clicked Image_bottom, whose data updateTaskItem set to the
			// ChDailyTaskInfo.
			var chtaskinfo = mygui_ext.GetData(_cur_sender) as ChDailyTaskInfo;
			PluginMM.dailytask.model.SendGetReward(chtaskinfo.id);
		}
		else if (id == "Image_right")
		{
			GotoTask(this, (mygui_ext.GetData(_cur_sender) as ChDailyTaskInfo));
		}
		else if (id == "Button_upgrade")
		{
			CommonMessagePanel.ShowYesNo("", Lang.GetString(Lang.TEXT_CLOSETASK), () =>
			{
				PluginMM.dailytask.model.SendUpLevel();
			}, null, "", 0);
		}
		else if (id == "Image_Doing")
		{
			// Returns early when TimeUtils.CheckFreq fails for key "chtask" with 1000, which
			// limits repeated quick-finish prompts.
			if (TimeUtils.CheckFreq("chtask", 1000) == false)
				return;
			var chtaskinfo = mygui_ext.GetData(_cur_sender) as ChDailyTaskInfo;
			quickFinish(chtaskinfo);
		}
		else if (id.StartsWith("dailytask_"))
		{
			var item = mygui_ext.GetData(_cur_sender) as DialyItemInfo;
			var info = item.info;
			// Only unopened cards send SendGetTask; the flip follows when the model raises
			// OnGetTask.
			if (info.is_opened == false)
			{
				PluginMM.dailytask.model.SendGetTask(info.id);
			}
		}
	}
}
