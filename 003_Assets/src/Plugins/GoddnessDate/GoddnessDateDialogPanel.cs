/*
 * Drives a dialog panel over the date model reached through PluginMM.goddness_date, redrawing
 * whichever phase that model reports and turning clicks into phase changes, child panels and
 * animations. OnShow subscribes to the model's phrase and status events, and each event resets the
 * local step to prepare and calls UpdateUI, which picks a Show method from Status and Phrase. A
 * local CurrentStep sits under each phase: a dialog click moves prepare to opt, which reveals the
 * option buttons, and in end a dialog click advances the phrase or leaves the scene. The option
 * buttons open child panels that receive this panel as their parent and can call back into
 * DabaPercent, SetDialogText and PlayFlyEffect. Coroutines run through StartTask drive the dice
 * roll, the progress bar, the fly-out effect and the black-screen phrase transitions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using scenario;
using easing;

public class GoddnessDateDialogPanel : MyPanel2
{
    /// <summary>
    /// Local sub-step inside one model phase: prepare shows only the dialog, opt shows the option
    /// controls, and end lets the next dialog click leave or advance.
    /// </summary>
    public enum CurrentStep
    {
        prepare,
        opt,
        end
    }

    private CurrentStep _current_step;
    private GoddnessDateModel _model;
    /// <summary>
    /// Question rows cached by the Show methods so that later clicks can read them.
    /// _xianliao_question is loaded only during the prepare pass of ShowQuestionPanel, so the opt
    /// rendering and the answer clicks depend on that pass having run first.
    /// </summary>
    private GoddnessDateXuanyao _xuanyao_question;
    private GoddnessDateQuestion _xianliao_question;

    public void SetStep(CurrentStep step)
    {
        this._current_step = step;
    }

    protected override void OnInit()
    {
        base.OnInit();
        this._model = PluginMM.goddness_date.model;
    }

    protected override void OnShow()
    {
        // The bar is reset to empty on every show, because _UpdateProbar only animates upward from
        // the current fill.
        Image probar = base.FindChild<Image>("plugins/birthrelation/touchbar/probar", false, true);
        probar.fillAmount = 0f;
        // These handlers are removed again in OnHide. Removing a freshly built Action works
        // because delegate equality compares target and method.
        this._model.EventUpdatePhrase += new Action(this.UpdatePhrase);
        this._model.EventUpdateStatus += new Action(this.UpdateStatus);
        this.UpdateUI();
    }

    protected override void OnHide()
    {
        this._model.EventUpdatePhrase -= new Action(this.UpdatePhrase);
        this._model.EventUpdateStatus -= new Action(this.UpdateStatus);
    }

    private void UpdatePhrase()
    {
        // Any phrase or status change restarts the local step at prepare, so a new phase first
        // appears without its options.
        this.SetStep(CurrentStep.prepare);
        this.UpdateUI();
    }

    private void UpdateStatus()
    {
        this.SetStep(CurrentStep.prepare);
        this.UpdateUI();
    }

    public void UpdateUI()
    {
        // Status 2 bypasses the phrase routing entirely and is drawn by ShowSimi.
        if (this._model.Status == 2)
        {
            this.ShowSimi();
            return;
        }
        // Hides the four buttons that only the Status 2 view uses.
        this.SetActive("btout", false);
        this.SetActive("bthermit", false);
        this.SetActive("btgift", false);
        this.SetActive("btinformation", false);
        GoddessBase goddessBase = DB.GoddessBaseMap[this._model.GoddessID];
        int phrase = this._model.Phrase;
        // Phrase 0 is the opening, 1 to 7 are question rounds, 8 and 9 are the two endings, and
        // any other value leaves the UI unchanged.
        switch (phrase)
        {
        case 0:
            this.ShowPreparePhrase();
            return;
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
        case 6:
        case 7:
            this.ShowConmunication();
            return;
        case 8:
            this.ShowEndPhase();
            return;
        case 9:
            this.ShowChenggongPhase();
            return;
        default:
            return;
        }
    }

    private void ShowConmunication()
    {
        GoddnessDateModel model = PluginMM.goddness_date.model;
        List<string> questionType = model.QuestionType;
        // QuestionType is indexed by Phrase minus 1, so phrase 1 reads entry 0. The entry selects
        // the round type: 0 is a drink round, 2 is a gift round, a negative value is a xuanyao row
        // whose id is its negation, and a value above 100 is a question row whose id is the value
        // minus 100. For example, "-4" gives row 4 and "105" gives question 5. Values 1 and 3 to
        // 100 only log an error.
        int num = ConvertUtils.ToInt(questionType[model.Phrase - 1]);
        if (num == 0)
        {
            this.ShowDrink(model.Phrase);
            return;
        }
        if (num == 2)
        {
            this.ShowZengsongPanel();
            return;
        }
        if (num < 0)
        {
            this.ShowXuanyaoPanel();
            return;
        }
        if (num <= 100)
        {
            Log.LogError("在和女神聊别的类型的时候不可能走啊？", new object[0]);
            return;
        }
        this.ShowQuestionPanel();
    }

    public void ShowSimi()
    {
        this.SetActive("btdaba", false);
        this.SetActive("btrush", false);
        this.SetActive("btdelivery", false);
        this.SetActive("plugins/birthrelation/info/center/op_panel", false);
        // Touch waiting is switched off first and is turned back on only in the opt branch below.
        PluginMM.goddness_date.SetWaitingTouch(false);
        GoddessBase goddessBase = DB.GoddessBaseMap[this._model.GoddessID];
        // Prepare and end both show the name bar and a dialog line, each with its own text key.
        // Opt hides the bar and shows the four Status 2 buttons instead.
        if (this._current_step == CurrentStep.prepare)
        {
            this.SetActive("plugins/birthrelation/info/bottom", true);
            this.SetText("plugins/birthrelation/info/bottom/b/name", goddessBase.goddess_nick);
            this.SetText("plugins/birthrelation/info/center/dialog", Lang.GetString("801006"));
            this.SetActive("btout", false);
            this.SetActive("bthermit", false);
            this.SetActive("btgift", false);
            this.SetActive("btinformation", false);
        }
        else if (this._current_step == CurrentStep.end)
        {
            this.SetActive("plugins/birthrelation/info/bottom", true);
            this.SetText("plugins/birthrelation/info/bottom/b/name", goddessBase.goddess_nick);
            this.SetText("plugins/birthrelation/info/center/dialog", Lang.GetString("801010"));
            this.SetActive("btout", false);
            this.SetActive("btgift", false);
            this.SetActive("bthermit", false);
            this.SetActive("btinformation", false);
        }
        else
        {
            PluginMM.goddness_date.SetWaitingTouch(true);
            this.SetActive("plugins/birthrelation/info/bottom", false);
            this.SetActive("btout", true);
            this.SetActive("bthermit", true);
            this.SetActive("btgift", true);
            this.SetActive("btinformation", true);
        }
    }

    public void UpdateProbar()
    {
        base.StartTask("touchbar", _UpdateProbar());
    }

    private IEnumerator _UpdateProbar()
    {
        // TouchValue is read on a 0 to 100 scale and mapped onto a 0 to 1 fill, so 45 gives 0.45.
        float target = PluginMM.goddness_date.TouchValue / 100f;
        Image probar = base.FindChild<Image>("plugins/birthrelation/touchbar/probar", false, true);
        float value = probar.fillAmount;
        // The fill only moves upward. If the target is below the current fill, the loop never runs
        // and the bar keeps its value.
        while (value < target)
        {
            // The fill grows at one full bar per second, so going from 0 to 0.45 takes about 0.45
            // s.
            value += Time.deltaTime;
            // The last step is clamped so that the bar stops exactly at the target.
            if (value > target)
            {
                value = target;
                probar.fillAmount = value;
                yield break;
            }
            probar.fillAmount = value;
            yield return null;
        }
    }

    private void ShowEndPhase()
    {
        this.SetActive("btdaba", false);
        this.SetActive("btrush", false);
        this.SetActive("btdelivery", false);
        this.SetActive("plugins/birthrelation/info/center/op_panel", false);
        this.SetActive("plugins/birthrelation/info/bottom", true);
        GoddessBase goddessBase = DB.GoddessBaseMap[this._model.GoddessID];
        this.SetText("plugins/birthrelation/info/bottom/b/name", goddessBase.goddess_nick);
        this.SetText("plugins/birthrelation/info/center/dialog", Lang.GetString("801011"));
        // Sets end so that the next dialog click, with Phrase 8, hides the panel and leaves.
        this.SetStep(CurrentStep.end);
    }

    private void ShowChenggongPhase()
    {
        this.SetStep(CurrentStep.end);
        this.SetActive("btdaba", false);
        this.SetActive("btrush", false);
        this.SetActive("btdelivery", false);
        this.SetActive("plugins/birthrelation/info/center/op_panel", false);
        this.SetActive("plugins/birthrelation/info/bottom", true);
        GoddessBase goddessBase = DB.GoddessBaseMap[this._model.GoddessID];
        this.SetText("plugins/birthrelation/info/bottom/b/name", goddessBase.goddess_nick);
        bool flag = false;
        // The outfit check runs only when Score is at least 100. It looks for any outfit row of
        // this goddess whose zishi_cond holds a value equal to ScoreTimes plus 1, so a ScoreTimes
        // of 2 matches a value of 3.
        if (this._model.Score >= 100)
        {
            foreach (GoddessYifu current in DB.GoddessYifuList)
            {
                if (current.goddess_id == this._model.GoddessID)
                {
                    IDictionaryEnumerator enumerator2 = current.zishi_cond.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            System.Collections.DictionaryEntry dictionaryEntry = (System.Collections.DictionaryEntry)enumerator2.Current;
                            int number = ConvertUtils.ToInt(dictionaryEntry.Value.ToString());
                            if (number == this._model.ScoreTimes + 1)
                            {
                                flag = true;
                                // The break leaves only the inner loop. The outer loop goes on to
                                // later rows, but the flag stays true.
                                break;
                            }
                        }
                    }
                    finally
                    {
                        // Disposes the enumerator if it supports it, the same way a foreach loop
                        // would.
                        IDisposable disposable = enumerator2 as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
        }
        // When function 292 is closed, this text wins regardless of the outfit match.
        if (!PluginMM.func_open.IsFuncOpen(292))
        {
            this.SetText("plugins/birthrelation/info/center/dialog", Lang.GetString("801022"));
            return;
        }
        if (flag)
        {
            this.SetText("plugins/birthrelation/info/center/dialog", Lang.GetString("801013"));
        }
        else
        {
            this.SetText("plugins/birthrelation/info/center/dialog", Lang.GetString("801021"));
        }
    }

    private void ShowPreparePhrase()
    {
        // End is set at once, so the first dialog click in phrase 0 skips opt. With Status 1 it
        // reaches _NextPhrase, which moves to phrase 1 without any fade.
        this.SetStep(CurrentStep.end);
        GoddessBase goddessBase = DB.GoddessBaseMap[this._model.GoddessID];
        this.SetActive("btdaba", false);
        this.SetActive("btrush", false);
        this.SetActive("btdelivery", false);
        this.SetActive("plugins/birthrelation/info/center/op_panel", false);
        this.SetActive("plugins/birthrelation/info/bottom", true);
        this.SetText("plugins/birthrelation/info/bottom/b/name", goddessBase.goddess_nick);
        this.SetText("plugins/birthrelation/info/center/dialog", Lang.GetString("801007"));
    }

    private void ShowXuanyaoPanel()
    {
        // The two option buttons and the op panel are visible only in opt.
        this.SetActive("btdaba", this._current_step == CurrentStep.opt);
        this.SetActive("btrush", this._current_step == CurrentStep.opt);
        this.SetActive("btdelivery", false);
        this.SetActive("plugins/birthrelation/info/center/op_panel", this._current_step == CurrentStep.opt);
        this.SetActive("plugins/birthrelation/info/bottom", true);
        GoddnessDateModel model = PluginMM.goddness_date.model;
        int num = ConvertUtils.ToInt(model.QuestionType[model.Phrase - 1]);
        // Negative type values are negated to form the row key.
        GoddnessDateXuanyao goddnessDateXuanyao = DB.GoddnessDateXuanyaoMap[num * -1];
        this._xuanyao_question = goddnessDateXuanyao;
        if (this._current_step == CurrentStep.opt)
        {
            // The text key is built by appending sort_id, so a sort_id of 3 gives "8010153".
            string text = Lang.GetString("801015" + this._xuanyao_question.sort_id.ToString());
            this.SetText("plugins/birthrelation/info/bottom/b/text", Lang.GetString("801016", new object[] { text, model.Phrase }));
            this.SetText("plugins/birthrelation/info/center/op/btdaba/text", Lang.GetString("801020"));
            this.SetText("plugins/birthrelation/info/center/op/btrush/text", Lang.GetString("801024"));
        }
        GoddessBase goddessBase = DB.GoddessBaseMap[this._model.GoddessID];
        this.SetText("plugins/birthrelation/info/bottom/b/name", goddessBase.goddess_nick);
        // The row's dialog is shown in every step, not just in opt.
        this.SetText("plugins/birthrelation/info/center/dialog", this._xuanyao_question.dialog);
    }

    private void ShowZengsongPanel()
    {
        this.SetActive("btdaba", this._current_step == CurrentStep.opt);
        this.SetActive("btrush", this._current_step == CurrentStep.opt);
        this.SetActive("btdelivery", false);
        this.SetActive("plugins/birthrelation/info/center/op_panel", this._current_step == CurrentStep.opt);
        this.SetActive("plugins/birthrelation/info/bottom", true);
        if (this._current_step == CurrentStep.opt)
        {
            this.SetText("plugins/birthrelation/info/bottom/b/text", Lang.GetString("801017", new object[] { PluginMM.goddness_date.model.Phrase }));
            this.SetText("plugins/birthrelation/info/center/op/btdaba/text", Lang.GetString("801018"));
            this.SetText("plugins/birthrelation/info/center/op/btrush/text", Lang.GetString("801024"));
        }
        GoddessBase goddessBase = DB.GoddessBaseMap[this._model.GoddessID];
        this.SetText("plugins/birthrelation/info/bottom/b/name", goddessBase.goddess_nick);
        // Random.Range with ints excludes its upper bound, so the suffix is 1, 2 or 3, giving keys
        // such as "8010192".
        this.SetText("plugins/birthrelation/info/center/dialog", Lang.GetString("801019" + UnityEngine.Random.Range(1, 4)));
    }

    private void ShowQuestionPanel()
    {
        this.SetActive("btdaba", this._current_step == CurrentStep.opt);
        this.SetActive("btrush", this._current_step == CurrentStep.opt);
        this.SetActive("btdelivery", false);
        this.SetActive("plugins/birthrelation/info/center/op_panel", this._current_step == CurrentStep.opt);
        this.SetActive("plugins/birthrelation/info/bottom", true);
        // The question row is fetched only in prepare. Opt and end reuse the cached row.
        if (this._current_step == CurrentStep.prepare)
        {
            GoddnessDateModel model = PluginMM.goddness_date.model;
            List<string> questionType = model.QuestionType;
            int num = ConvertUtils.ToInt(questionType[model.Phrase - 1]);
            // A type value of 107 maps to question row 7.
            GoddnessDateQuestion goddnessDateQuestion = DB.GoddnessDateQuestionMap[num - 100];
            this._xianliao_question = goddnessDateQuestion;
        }
        else if (this._current_step == CurrentStep.opt)
        {
            this.SetText("plugins/birthrelation/info/bottom/b/text", Lang.GetString("801025", new object[] { PluginMM.goddness_date.model.Phrase }));
            this.SetText("plugins/birthrelation/info/center/op/btdaba/text", this._xianliao_question.lab_a);
            this.SetText("plugins/birthrelation/info/center/op/btrush/text", this._xianliao_question.lab_b);
        }
        GoddessBase goddessBase = DB.GoddessBaseMap[this._model.GoddessID];
        this.SetText("plugins/birthrelation/info/bottom/b/name", goddessBase.goddess_nick);
        this.SetText("plugins/birthrelation/info/center/dialog", this._xianliao_question.dialog);
    }

    private void ShowDrink(int phrase)
    {
        this.SetActive("btdaba", false);
        this.SetActive("btrush", false);
        // Drink rounds offer only the delivery button. The daba and rush buttons stay hidden.
        this.SetActive("btdelivery", this._current_step == CurrentStep.opt);
        this.SetActive("plugins/birthrelation/info/center/op_panel", this._current_step == CurrentStep.opt);
        this.SetActive("plugins/birthrelation/info/bottom", true);
        if (this._current_step == CurrentStep.opt)
        {
            this.SetText("plugins/birthrelation/info/bottom/b/text", Lang.GetString("801026", new object[] { phrase }));
        }
        GoddessBase goddessBase = DB.GoddessBaseMap[this._model.GoddessID];
        this.SetText("plugins/birthrelation/info/bottom/b/name", goddessBase.goddess_nick);
        this.SetText("plugins/birthrelation/info/center/dialog", Lang.GetString("801014"));
    }

    public void SetOptEnd()
    {
        // Precondition: this is only valid in the Status 2 view. It forces end and redraws the
        // panel.
        Assert.AssertTrue(PluginMM.goddness_date.model.Status == 2, null);
        this._current_step = CurrentStep.end;
        this.UpdateUI();
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
        case "btout":
            PluginMM.goddness_date.ChangeZishi();
            return;
        case "btgift":
            PluginMM.goddness_date.ChangeAvatar();
            return;
        case "bthermit":
            CommonHelpPanel.ShowHelp(Lang.GetString("801032"), TextAnchor.UpperLeft);
            return;
        // With a Status other than 2, this always calls OnClickLeave. With Status 2, opt moves to
        // end, end leaves the scene, and prepare falls through to OnClickLeave.
        case "btpass":
            if (PluginMM.goddness_date.model.Status != 2)
            {
                PluginMM.goddness_date.OnClickLeave();
                return;
            }
            if (this._current_step == CurrentStep.opt)
            {
                this._current_step = CurrentStep.end;
                this.UpdateUI();
                return;
            }
            if (this._current_step == CurrentStep.end)
            {
                PluginMM.scene.LeaveCurrentBehaviour();
                return;
            }
            PluginMM.goddness_date.OnClickLeave();
            return;
        case "btdaba":
            this.OnLeftClick();
            return;
        case "btrush":
            this.OnRightClick();
            return;
        case "btdelivery":
            this.OnDrinkClick();
            return;
        // Any other id, including the dialog area, counts as a dialog click.
        default:
            this.OnClickDialog();
            return;
        }
    }

    private void OnClickDialog()
    {
        // There is no else here. After prepare becomes opt, the check below returns, so one click
        // advances only one sub-step.
        if (this._current_step == CurrentStep.prepare)
        {
            this._current_step = CurrentStep.opt;
            this.UpdateUI();
        }
        if (this._current_step != CurrentStep.end)
        {
            return;
        }
        // In end with Status 2, a click leaves the scene.
        if (PluginMM.goddness_date.model.Status == 2)
        {
            PluginMM.scene.LeaveCurrentBehaviour();
            return;
        }
        // Phrases advance only when Status is 1.
        if (PluginMM.goddness_date.model.Status != 1)
        {
            return;
        }
        if (this._model.Phrase == 8)
        {
            base.Hide();
            PluginMM.scene.LeaveCurrentBehaviour();
            return;
        }
        if (this._model.Phrase == 9)
        {
            if (PluginMM.func_open.IsFuncOpen(292))
            {
                PluginMM.goddness_date.model.EnterSimi();
                return;
            }
            base.Hide();
            PluginMM.scene.LeaveCurrentBehaviour();
            return;
        }
        // The last round picks an ending from Score. A score from 70 to 100 moves to phrase 9, a
        // score under 70 moves to 8, and a score above 100 changes nothing. For example, 85 gives
        // 9 and 60 gives 8.
        if (this._model.Phrase == 7)
        {
            int score = PluginMM.goddness_date.model.Score;
            if (score >= 70)
            {
                if (score <= 100)
                {
                    this._model.SetPhrase(9);
                }
                return;
            }
            this._model.SetPhrase(8);
            return;
        }
        // Phrases 7, 8 and 9 are handled above, so this catches only values of 10 and up.
        if (this._model.Phrase >= 7)
        {
            return;
        }
        // This runs for phrases 0 to 6 and shares the "CompelLeave" task name with OnRightClick.
        base.StartTask("CompelLeave", this._NextPhrase());
    }

    private IEnumerator _NextPhrase()
    {
        // The screen fades to black only when leaving phrase 1 or later.
        if (this._model.Phrase >= 1)
        {
            yield return Task.Call(FilmViewPanel.ShowBlackScreen(true, 0.5f, false));
        }
        // A score of 100 or more skips the remaining rounds and jumps straight to phrase 9.
        if (this._model.Score < 100)
        {
            this._model.SetPhrase(this._model.Phrase + 1);
        }
        else
        {
            this._model.SetPhrase(9);
        }
        // Waits one frame after the phrase change before fading back in.
        yield return null;
        // The screen fades back only when the new phrase is above 1, so the step from 0 to 1 has
        // no fade either way.
        if (this._model.Phrase > 1)
        {
            yield return Task.Call(FilmViewPanel.ShowBlackScreen(false, 0.5f, false));
        }
    }

    private void OnLeftClick()
    {
        List<string> questionType = PluginMM.goddness_date.model.QuestionType;
        int num = ConvertUtils.ToInt(questionType[PluginMM.goddness_date.model.Phrase - 1]);
        // Uses the same type decoding as ShowConmunication. Types 0 and 1 to 100 do nothing here,
        // because drink rounds use the delivery button instead.
        if (num < 0)
        {
            GoddnessDateDabaPanel goddnessDateDabaPanel = new GoddnessDateDabaPanel();
            goddnessDateDabaPanel.ParentPanel = this;
            // Passes on the sort_id of the row that ShowXuanyaoPanel cached.
            goddnessDateDabaPanel.SortID = this._xuanyao_question.sort_id;
            goddnessDateDabaPanel.Show();
            this.SetActive("btdaba", false);
            this.SetActive("btrush", false);
            return;
        }
        if (num == 2)
        {
            GoddnessZengsongPanel goddnessZengsongPanel = new GoddnessZengsongPanel();
            goddnessZengsongPanel.Parent = this;
            goddnessZengsongPanel.Show();
            this.SetActive("btdaba", false);
            this.SetActive("btrush", false);
            return;
        }
        if (num <= 100)
        {
            return;
        }
        // An answer of 1 means the left option is correct.
        this.Xianliao(this._xianliao_question.answer == 1);
    }

    private void OnRightClick()
    {
        GoddnessDateModel model = PluginMM.goddness_date.model;
        List<string> questionType = model.QuestionType;
        int num = ConvertUtils.ToInt(questionType[model.Phrase - 1]);
        // For every type up to 100, the right button simply moves on to the next phrase.
        if (num <= 100)
        {
            base.StartTask("CompelLeave", this._NextPhrase());
            return;
        }
        // The right option is correct exactly when the answer is not 1.
        this.Xianliao(!(this._xianliao_question.answer == 1));
    }

    /// <summary>
    /// Opens a result panel with this panel as its parent. A correct answer adds 15 and a wrong one
    /// adds -10, each with its own callback text.
    /// </summary>
    private void Xianliao(bool right)
    {
        GoddnessDateQifenPanel goddnessDateQifenPanel = new GoddnessDateQifenPanel();
        goddnessDateQifenPanel.Parent = this;
        if (right)
        {
            goddnessDateQifenPanel.AddValue = 15;
            goddnessDateQifenPanel.CallBackText = Lang.GetString("801027");
        }
        else
        {
            goddnessDateQifenPanel.AddValue = -10;
            goddnessDateQifenPanel.CallBackText = Lang.GetString("801028");
        }
        // Hides both options before the result panel shows, so the same question cannot be
        // answered twice.
        this.SetActive("btdaba", false);
        this.SetActive("btrush", false);
        goddnessDateQifenPanel.Show();
    }

    public void DabaPercent(int add_value)
    {
        // Only a positive value uses the 801029 text. Zero takes the negative branch with 801030.
        if (add_value > 0)
        {
            GoddnessDateQifenPanel goddnessDateQifenPanel = new GoddnessDateQifenPanel();
            goddnessDateQifenPanel.Parent = this;
            goddnessDateQifenPanel.CallBackText = Lang.GetString("801029");
            goddnessDateQifenPanel.AddValue = add_value;
            goddnessDateQifenPanel.Show();
            return;
        }
        GoddnessDateQifenPanel goddnessDateQifenPanel2 = new GoddnessDateQifenPanel();
        goddnessDateQifenPanel2.Parent = this;
        goddnessDateQifenPanel2.CallBackText = Lang.GetString("801030");
        goddnessDateQifenPanel2.AddValue = add_value;
        goddnessDateQifenPanel2.Show();
    }

    /// <summary>
    /// Lets other code replace the centre dialog line.
    /// </summary>
    public void SetDialogText(string text)
    {
        this.SetText("plugins/birthrelation/info/center/dialog", text);
    }

    private void OnDrinkClick()
    {
        // The button is hidden first, so that one roll runs per click.
        this.SetActive("btdelivery", false);
        base.StartTask("drink", this._Drink());
    }

    private IEnumerator _Drink()
    {
        // Rolls three dice, each 1 to 6 because the upper bound is excluded, so the total ranges
        // from 3 to 18.
        int total = 0;
        List<SimpleEffect> dice_effects = new List<SimpleEffect>();
        for (int index = 1; index <= 3; index++)
        {
            int point = UnityEngine.Random.Range(1, 7);
            GameObject dice = base.FindChild("plugins/birthrelation/dicepanel/dice" + index.ToString(), false, true);
            // Picks one effect id per face, so a point of 4 gives 34074204.
            int effect_id = 34074201 + point - 1;
            SimpleEffect dice_effect = base.PlayEffect(effect_id.ToString(), dice, Vector2.zero, 5f, -5);
            dice_effects.Add(dice_effect);
            total += point;
            yield return 500;
        }
        yield return 2000;
        // Shows the sum, for example rolls of 2, 5 and 6 show "+13". The sum is then passed on as
        // the AddValue below.
        CommonArttextPanel.ShowText("+" + total.ToString());
        foreach (SimpleEffect dice_effect in dice_effects)
        {
            dice_effect.StopNow();
        }
        dice_effects.Clear();
        // The dice effects are stopped before this result effect plays over the whole dice panel.
        SimpleEffect result_effect = base.PlayEffect("640337", base.FindChild("plugins/birthrelation/dicepanel", false, true), Vector2.zero, 5f, -5);
        yield return 2500;
        result_effect.StopNow();
        GoddnessDateQifenPanel goddnessDateQifenPanel = new GoddnessDateQifenPanel();
        goddnessDateQifenPanel.Parent = this;
        goddnessDateQifenPanel.AddValue = total;
        goddnessDateQifenPanel.CallBackText = Lang.GetString("801033");
        goddnessDateQifenPanel.Show();
    }

    public void PlayFlyEffect(Vector3 pos)
    {
        base.StartTask("fly-out", this._PlayFly(pos));
    }

    private IEnumerator _PlayFly(Vector3 world_pos)
    {
        GameObject gameObject = base.FindChild("plugins/birthrelation/flypanel", false, true);
        // The parent's rect size is used to convert screen pixels into the panel's local units.
        Rect rect = ((RectTransform)gameObject.transform.parent.transform).rect;
        Vector2 vector = CameraUtils.World2ScreenPos(world_pos);
        GameObject target = base.FindChild("plugins/birthrelation/flytarget", false, true);
        RectTransform fly_transform = gameObject.transform as RectTransform;
        // Flips y against the screen height, then scales both axes by the rect-to-screen ratio. On
        // a 1920-pixel-wide screen with a 960-wide rect, x is halved.
        vector.y = Screen.height - vector.y;
        vector.x *= rect.width / (float)Screen.width;
        vector.y *= rect.height / (float)Screen.height;
        fly_transform.anchoredPosition = vector;
        RectTransform target_transform = target.transform as RectTransform;
        SimpleEffect effect = base.PlayEffect("640336", gameObject, Vector2.zero, float.MaxValue, -5);
        // When the task ends, the leave handler stops the effect and starts the progress-bar
        // animation.
        Task.SetLeave(delegate
        {
            effect.StopNow();
            effect = null;
            this.UpdateProbar();
        });
        bool reverse = true;
        float timeNow = TweenUtils.GetTimeNow(reverse);
        Vector2 vector3 = fly_transform.anchoredPosition;
        Vector2 end = target_transform.anchoredPosition;
        // The duration grows with distance at 500 units per time unit, so a 1000-unit flight takes
        // 2.
        float duration = Vector2.Distance(vector3, end) / 500f;
        while (true)
        {
            float rate = TweenUtils.GetRate(timeNow, reverse, duration, null);
            fly_transform.anchoredPosition = Vector2.Lerp(vector3, end, rate);
            // The loop stops once the rate reaches 1, after the final position has been set.
            if (rate >= 1f)
            {
                break;
            }
            yield return null;
        }
    }
}
