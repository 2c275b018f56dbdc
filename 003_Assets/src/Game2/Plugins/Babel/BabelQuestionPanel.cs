/*
 * Shows a two-answer Babel question read from DB.BabelQuestionBaseMap by question_id. Choosing an
 * answer sends that answer's qiyu id, starts the Babel fight and hides the panel; back counts as
 * the first answer.
 */
using System;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
public class BabelQuestionPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Set by ShowQuestionPanel before Show and read again on each click.
    /// </summary>
    public int question_id;

    public static void ShowQuestionPanel(int question_id)
    {
        BabelQuestionPanel panel = new BabelQuestionPanel();
        panel.question_id = question_id;
        panel.Show();
    }

    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnShow()
    {
        mygui_ext.SetRawImage(FindChild("img_imagination_btn1", false, true), "MyGUIRaw_Atlas_b_back_mark_blue");

        BabelQuestionBase b = DB.BabelQuestionBaseMap[question_id];

        // Answer texts are wrapped in 「」 brackets.
        SetText("btn_answer1_txt", String.Format("「{0}」", b.answer_a));
        SetText("btn_answer2_txt", String.Format("「{0}」", b.answer_b));

        // A picture is set only when the table gives a non-empty name; otherwise the layout's own
        // image stays.
        if (!string.IsNullOrEmpty(b.pic_a))
        {
            mygui_ext.SetRawImage(FindChild("rt_answer1", false, true), b.pic_a);
        }

        if (!string.IsNullOrEmpty(b.pic_b))
        {
            mygui_ext.SetRawImage(FindChild("rt_answer2", false, true), b.pic_b);
        }
    }

    public override bool OnPressBack()
    {
        // Back always picks the first answer and reports the press as handled, so it never leaves
        // without an answer.
        OnClick("rt_answer1");
        return true;
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "rt_answer1":
                BabelQuestionBase babel_question = DB.BabelQuestionBaseMap[question_id];

                // The qiyu call is issued before BeginFight.
                PluginMM.qiyu.Qiyu(babel_question.qiyu_id_a);
                PluginMM.babel.BeginFight();
                Hide();
                break;
            case "rt_answer2":
                babel_question = DB.BabelQuestionBaseMap[question_id];

                PluginMM.qiyu.Qiyu(babel_question.qiyu_id_b);
                PluginMM.babel.BeginFight();
                Hide();
                break;
        }
    }

}
