/*
 * Draws the two-option question panel from the model's cached record and sends the player's pick.
 * Each show asks the server for fresh data and also draws whatever is cached now, and the
 * OnChoiceUpdate subscription redraws when a reply arrives. Before results are published only the
 * player's own pick is marked; afterwards each option shows a percentage and a row of figures.
 */
using System;
using mygui2;
using UnityEngine;
using PackChoiceQuestion;

public class ChoiceQuestionLogic : UILogic
{
	private GameObject m_contentGo;
	private ChoiceQuestionModel m_model;

	protected override void OnInit()
	{
		m_model = PluginMM.choicequs.model;
		m_contentGo = FindChild("contentGo", false, true);
		m_model.OnChoiceUpdate += updateview;
	}

	protected override void OnTerm()
	{
		m_model.OnChoiceUpdate -= updateview;
	}

	protected override void OnShow()
	{
		PluginMM.choicequs.model.SendGetQus();
		updateview();
	}
	/// <summary>
	/// Maps a percentage to the number of figure icons, from 1 to 5. For example, 35 gives 3, and
	/// anything under 20 gives 1.
	/// </summary>
	private int getrennum(int percent)
	{
		int num = 1;
		if (percent >= 50) num = 5;
		else if (percent >= 40) num = 4;
		else if (percent >= 30) num = 3;
		else if (percent >= 20) num = 2;
		return num;
	}
	private void updateview()
	{
		ChoiceQuestion mChoicequsInfo;
		GameObject tips_text_go;
		GameObject choiceGo, percent_root, selectGo, messageBgGo, renRootGo;
		int i, selectID;
		int percent, rennum, winID;

		// Model updates can arrive while the panel is hidden, so those redraws are skipped.
		if (!Visible) return;

		if (m_model.info == null)
		{
			m_contentGo.SetActive(false);
			return;
		}

		m_contentGo.SetActive(true);

		mChoicequsInfo = m_model.getchoiceinfo(m_model.info.question_id);
		if (mChoicequsInfo == null)
		{
			Log.LogError("choice question not found, question_id: {0}", m_model.info.question_id);
			return;
		}

		mygui_ext.SetText(mygui_ext.FindChild(m_contentGo, "tittle_text", false, true), mChoicequsInfo.title);
		mygui_ext.SetText(mygui_ext.FindChild(m_contentGo, "question_text", false, true), Lang.GetString("choice_question_desc"));
		tips_text_go = mygui_ext.FindChild(m_contentGo, "tips_text", false, true);
		mygui_ext.SetText(tips_text_go, "");

		// Option texts are read by field name (s1/s2 and per1/per2) from the config row, with an
		// empty string as the default.
		for (selectID = 1; selectID <= 2; selectID++)
		{
			choiceGo = mygui_ext.FindChild(m_contentGo, "choice_" + selectID, false, true);
			percent_root = mygui_ext.FindChild(choiceGo, "percent_root", false, true);
			percent_root.SetActive(false);
			mygui_ext.SetText(mygui_ext.FindChild(choiceGo, "tittle_text", false, true),
							  ReflectionUtils2.GetFieldValue<string>(mChoicequsInfo, "s" + selectID, ""));
			mygui_ext.SetText(mygui_ext.FindChild(choiceGo, "question_text", false, true),
							  ReflectionUtils2.GetFieldValue<string>(mChoicequsInfo, "per" + selectID, ""));
			selectGo = mygui_ext.FindChild(choiceGo, "selected", false, true);
			selectGo.SetActive(false);
			messageBgGo = mygui_ext.FindChild(choiceGo, "messageBg", false, true);
			messageBgGo.SetActive(false);

			//还没有公布结果，只标记我的选择
			if (m_model.info.state == 0)
			{
				if (m_model.info.option_id == selectID)
					selectGo.SetActive(true);
				continue;
			}

			winID = 1;
			if (m_model.info.percent.Value > 50)
				winID = 2;

			// percent is option 1's share, and option 2 shows the remainder. Example: percent 70
			// gives option 1 70% with 5 figures and option 2 30% with 3 figures, with winID 2.
			percent = m_model.info.percent.Value;
			if (selectID == 2)
				percent = 100 - percent;

			//显示选择人数
			renRootGo = mygui_ext.FindChild(percent_root, "ren_root", false, true);
			// All figures are hidden first so that a smaller count does not leave extras visible
			// from an earlier draw.
			mygui_ext.SetChildsActive(renRootGo, false);
			rennum = getrennum(percent);
			for (i = 1; i <= rennum; i++)
			{
				mygui_ext.FindChild(renRootGo, "ren_" + i, false, true).SetActive(true);
			}
			percent_root.SetActive(true);
			mygui_ext.SetText(mygui_ext.FindChild(percent_root, "text", false, true), percent + "%的玩家回答正确");

			if (m_model.info.option_id <= 0 || m_model.info.option_id != selectID)
				continue;

			//替换我选择的回答的背景
			messageBgGo.SetActive(true);
			if (winID == selectID)
				mygui_ext.SetSprite(messageBgGo, "message_yellow");
			else
				mygui_ext.SetSprite(messageBgGo, "message_black");
		}

		// The waiting tip appears only after answering and before results; in every other case the
		// tip stays cleared.
		if (m_model.info.state == 0 && m_model.info.option_id > 0)
		{
			mygui_ext.SetText(tips_text_go, Lang.GetString("choice_question_wait_result"));
		}
	}

	protected override void OnClick(string id)
	{
		if (id.StartsWith("choice_"))
		{
			// A button id such as choice_2 yields option 2 for the answer request.
			int opid = StringUtils2.SplitInt(id, "choice_");
			m_model.SendChoice(opid);
		}
	}
}
