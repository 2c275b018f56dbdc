/*
 * Keeps the current choice question sent by the server and uses it to set a red-dot flag.
 * OnAppInit registers handlers for the question and answer replies. SendGetQus and SendChoice send
 * requests, and each reply stores its data, refreshes the flag, then raises OnChoiceUpdate.
 * GetChoice writes into info, so a question reply must arrive before an answer reply.
 */
using System;
using PackChoiceQuestion;
using UnityEngine;

/// <summary>
/// 随机选择问题
/// </summary>
public class ChoiceQuestionModel : Model
{
	//展示框
	public ChoiceQuestionControl control;
    //问题
	public B2C_CHOICE_QUESTION_INFO info;

    public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHOICE_QUESTION_INFO, GetQues, typeof(B2C_CHOICE_QUESTION_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHOICE_QUESTION_ANSWER, GetChoice, typeof(B2C_CHOICE_QUESTION_ANSWER));
		// Recompute the flag whenever the set of open functions changes.
		PluginMM.func_open.model.OpenChangeEvent += updateRedFlag;
    }

	public override void OnRestart()
	{
		//重新登录的时候删掉之前缓存的数据
		info = null;
	}

	//更新小红点的状态
	public void updateRedFlag()
	{
		if (info == null)
			return;
		if (!PluginMM.func_open.IsFuncOpen(215))
			return;
        OpeActivityMenu ope = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(34);
        if (ope == null)
            return;
        //活动已结束或者已经回答了的情况下不显示小红点
		bool is_answered = TimeUtils.GetServerTimeSec() >= info.end_time || info.option_id != 0;
		ope.is_has_redflag = !is_answered;
		OpeActivityPanel.AddLeftFlags(ope.id, ope.is_has_redflag);
	}
	//根据传入的列表，初始化展示问题
	public ChoiceQuestion getchoiceinfo(int choiceid)
	{
		ChoiceQuestion tIdx = null;
		// Returns null when the id is not in the table.
		if (DB.ChoiceQuestionMap.HasKey(choiceid))
			tIdx = DB.ChoiceQuestionMap[choiceid];
		return tIdx;
	}

    //发送索取消息
    public void SendGetQus()
    {
        C2B_CHOICE_QUESTION_INFO pct = new C2B_CHOICE_QUESTION_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHOICE_QUESTION_INFO, pct);
    }

	//索取问题的消息回调
	private void GetQues(object obj)
	{
		info = obj as B2C_CHOICE_QUESTION_INFO;
		updateRedFlag();
		if (OnChoiceUpdate == null) return;
        OnChoiceUpdate();
    }

    //发送答题的消息
    public void SendChoice(int opid)
    {
        C2B_CHOICE_QUESTION_ANSWER send = new C2B_CHOICE_QUESTION_ANSWER();
        // The cast keeps only the low 8 bits, so 257 becomes 1.
        send.option_id = (byte)opid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHOICE_QUESTION_ANSWER, send);
    }

    //答题的消息回调
    private void GetChoice(object obj)
    {
        var get = obj as B2C_CHOICE_QUESTION_ANSWER;
        info.option_id = get.option_id;
        BaseMM.notice.ShowTip(Lang.GetString("2117"), false, false);
        updateRedFlag();
        if (OnChoiceUpdate == null)  return;
        OnChoiceUpdate();
    }

    public event Action OnChoiceUpdate;
}
