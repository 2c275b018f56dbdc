/*
 * Drives a guessing-activity panel. When shown, it subscribes handlers to five model events and
 * asks the server for the main state; each server reply then redraws part of the panel through one
 * of those handlers. UpdateUI lays out the question, hint buttons, progress bar and character
 * preview, StartGuess and UseRemind refresh the cost label and hint buttons, and CheckAnswer
 * switches to the result view. Clicks send answer, hint, auto-guess and preview requests through
 * the model, several behind a yes/no confirmation. The preview room lives from OnInit to OnTerm,
 * and OnHide removes exactly the handlers OnShow adds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using PackGuess;
using UnityEngine.UI;

internal class JBGuessLogic : UILogic
{
	/// <summary>
	/// Cached in OnInit; other methods reach the same model both through this field and through
	/// PluginMM.opeActivity.model.
	/// </summary>
	private OpeActivityModel _model;
	/// <summary>
	/// 3D preview room that renders the current question's character into the RawImage "Image";
	/// created once in OnInit and destroyed in OnTerm.
	/// </summary>
	private GuiAppearRoom m_godroom=null;
    /// <summary>
    /// Its width is switched between 196 in the question view (UpdateUI) and 600 in the result view
    /// (CheckAnswer).
    /// </summary>
    private RectTransform _mask;
    /// <summary>
    /// Id of the question whose model is loaded in the preview room; -1 means none, which forces
    /// the next UpdateUI to load one.
    /// </summary>
    private int cur_questionid = -1;

    protected override void OnInit()
    {
        _model = PluginMM.opeActivity.model;
        m_godroom = CustomRoom.CreateRoom<GuiAppearRoom>("Room");
        m_godroom.ViewType = AppearViewType.All;
        m_godroom.SetImage(FindChild<RawImage>("Image", false, true));
        m_godroom.SetCameraAdjust(-0.05f, -2, 0.43f);
        m_godroom.RotateY = 0;
        _mask = FindChild("Terminal/Image_Gray/Image_mask", false, true).GetComponent<RectTransform>();
    }

    protected override void OnTerm()
    {
        // Nulling after Destroy keeps a second OnTerm from touching the destroyed room.
        if(m_godroom)
        {
            m_godroom.Destroy();
            m_godroom = null;
        }
    }

    protected override void OnShow()
    {
        // Reset on every show so the first UpdateUI reloads the preview even when the question has
        // not changed.
        cur_questionid = -1;

        PluginMM.opeActivity.model.OnReceiveGuessEntry += StartGuess;
        PluginMM.opeActivity.model.OnReceiveGuessOpenBox += UseRemind;
        PluginMM.opeActivity.model.OnReceiveGuessAnswer += CheckAnswer;
        PluginMM.opeActivity.model.OnReceiveGuessReward += GetRewardPreview;
        PluginMM.opeActivity.model.OnReceiveGuessMain += UpdateUI;

        // Sent only after the handlers above are attached, so the reply reaches UpdateUI.
        PluginMM.opeActivity.model.SendC2B_GUESS_MAIN();
    }

    protected override void OnHide()
    {
        // Must mirror OnShow one for one, or each show/hide cycle would add another copy of a
        // handler.
        PluginMM.opeActivity.model.OnReceiveGuessEntry -= StartGuess;
        PluginMM.opeActivity.model.OnReceiveGuessOpenBox -= UseRemind;
        PluginMM.opeActivity.model.OnReceiveGuessAnswer -= CheckAnswer;
        PluginMM.opeActivity.model.OnReceiveGuessReward -= GetRewardPreview;
        PluginMM.opeActivity.model.OnReceiveGuessMain -= UpdateUI;
    }

    /// <summary>
    /// Handler for the guess-entry reply that follows SendC2B_GUESS_CONFIRM_ENTRY; it opens the
    /// guess panel, hides the auto-guess button and fills the hint cost label and option texts.
    /// </summary>
    private void StartGuess()
    {
        GameObject panel = FindChild("GuessPanel", false, true);
        GameObject go = FindChild("Terminal", false, true);
        
        GameObject refer;

        panel.SetActive(true);
        go.FindChild("_Refer_ItemNum", false, true).SetActive(true);
        go.FindChild("Button_AutoGuess", false, true).SetActive(false);
        go.FindChild("_Refer_CanNotGuess", false, true).SetActive(true);

        int item_num = PluginMM.packageControl.model.GetEquipNumberByID(21011461, false);
        int open_num = PluginMM.equipControl.model.GetEquipPrice(21011461);
        
        // Shows the held count when the player has any of the item, otherwise its price;
        // UseRemind(0) below rewrites this same label using its own rule.
        if (item_num > 0)
        {
            refer = go.FindChild("_Refer_CanNotGuess", false, true);
            refer.SetText(Lang.GetString("#R{0}", item_num));
        }
        else
        {
            refer = go.FindChild("_Refer_CanNotGuess", false, true);
            refer.SetText(Lang.GetString( "#R{0}", open_num));
        }

        refer = go.FindChild("_Refer_ItemNum", false, true);
        // Passing 0 makes UseRemind show and enable all three hint buttons.
        UseRemind(0);
        GuessBase gb = DB.GuessBaseList.Find(x => x.id == _model._guess_main.question_id);
        refer.SetText(Lang.GetString("#R{0}", _model._guess_main.decode_my_num));

        panel.SetActiveIfNeed(true);
        panel.FindChild("_Refer_Option1", false, true).SetText(gb.option_id_1);
        panel.FindChild("_Refer_Option2", false, true).SetText(gb.option_id_2);
        panel.FindChild("_Refer_Option3", false, true).SetText(gb.option_id_3);
        panel.FindChild("_Refer_Option4", false, true).SetText(gb.option_id_4);
    }

    /// <summary>
    /// Handler for the open-box reply and also called directly with 0; open_num is how many hint
    /// buttons to hide, counted down from Button_tishi3.
    /// </summary>
    private void UseRemind(int open_num)
    {
        GameObject go = FindChild("Terminal", false, true);
        go.FindChild("_Refer_CanNotGuess", false, true).SetActive(true);

        int n = PluginMM.packageControl.model.GetEquipNumberByID(21011461, false);
        int num = PluginMM.equipControl.model.GetEquipPrice(21011461);
        // The price is shown only when the player holds none of the item and tishi_use_gold is
        // set; in every other case the held count is shown, which can be 0.
        bool enough = n > 0 ? false : _model._guess_info.tishi_use_gold;
        if (enough)
        {
            go.FindChild("_Refer_CanNotGuess", false, true).SetText(Lang.GetString("#R{0}", num));
        }
        else
        {
            go.FindChild("_Refer_CanNotGuess", false, true).SetText(Lang.GetString("#R{0}", n));
        }

        GameObject tishi = FindChild("Terminal/tishi", false, true);
        tishi.FindChild("Image_lock", false, true).SetActive(false);

        // Example: open_num 1 hides Button_tishi3, and the next loop shows and enables 2 and 1;
        // open_num 0 skips this loop; open_num 3 or more hides all three and skips the next loop.
        for (int i = 3; i > 3 - open_num; i--)
        {
            tishi.FindChild("Button_tishi" + i, false, true).SetActive(false);
        }
        for (int i = 3 - open_num; i > 0; i--)
        {
            tishi.FindChild("Button_tishi" + i, false, true).SetActive(true);
            tishi.FindChild("Button_tishi" + i, false, true).GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// Handler for the answer reply; hides the question controls, shows the result view and reports
    /// right or wrong.
    /// </summary>
    private void CheckAnswer()
    {
        PackGuess.B2C_GUESS_ANSWER guess_answer = _model._guess_answer;

        UnityEngine.Debug.LogError(string.Format("服务器返回竞猜答案包，解密后question_id={0}, option_id={1}, is_right={2}", _model._guess_answer.question_id, _model._guess_answer.option_id, _model._guess_answer.is_right));

        FindChild("GuessPanel", false, true).SetActive(false);
        FindChild("SceneAppear", false, true).SetActive(false);
        FindChild("Terminal/tishi", false, true).SetActive(false);
        FindChild("Terminal/Option", false, true).SetChildsActive(false);

        FindChild("Result", false, true).SetActive(true);
        FindChild("Terminal/txt_my", false, true).SetActive(true);

        if (guess_answer.is_right)
        {
            // Server-sent equips are copied into EquipItem entries, which is the form
            // CommonRewardPanel takes.
            List<EquipItem> items = new List<EquipItem>();

            for (int i = 0; i < _model._guess_answer.equips.Count; i++)
            {
                EquipItem t = new EquipItem();
                t.equip_id = _model._guess_answer.equips[i].equip_id;
                t.stack_num = _model._guess_answer.equips[i].equip_num;
                items.Add(t);
            }
            
            CommonRewardPanel.ShowRewardPanel(Lang.GetString("#R恭喜你，猜对了！"), items, "", "", true, null, true);

            FindChild("Terminal/txt_my", false, true).SetText(Lang.GetString("#R{0}", _model._guess_answer.decode_my_num));

            GameObject ss = FindChild("GuessPymq", false, true);
            ss.FindChild("id_CheckAnswer_Text3/Text", false, true).SetText(guess_answer.decode_total_num + "/" + guess_answer.progress_num);
            // The 1f factor forces floating division: total 3 with progress 7 gives about 0.43
            // instead of 0. Here both values are read with GetValueOrDefault.
            ss.FindChild("_Refer_MyClipSprite", false, true).GetComponent<ClipSlider>().SetValues(0, 1f * guess_answer.decode_total_num.GetValueOrDefault() / guess_answer.progress_num.GetValueOrDefault());

            // Copied into the main state so that the Button_autochange preview lists the award
            // just returned.
            _model._guess_main.progress_award = guess_answer.progress_award;
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("#R很遗憾，猜错了！"), false, false);
        }

        // The correct option shown comes from the local GuessBase row's option_id, not from the
        // option_id in the reply.
        GuessBase gb = DB.GuessBaseList.Find(x => x.id == _model._guess_main.question_id);
        int sel = gb.option_id;
        string result;
        // Options 1 to 4 map to their texts; any other value shows an empty option name.
        switch (sel)
        {
            case 1:
                result = gb.option_id_1;
                break;
            case 2:
                result = gb.option_id_2;
                break;
            case 3:
                result = gb.option_id_3;
                break;
            case 4:
                result = gb.option_id_4;
                break;
            default:
                result = "";
                break;
        }

        FindChild("Result/end/Text", false, true).SetText(Lang.GetString("#{0}正确", result));

        // Widens the mask for the result view; UpdateUI narrows it back to 196.
        _mask.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 600);
    }

    /// <summary>
    /// Handler for the reply to SendC2B_GUESS_AWARD_PREVIEW.
    /// </summary>
    private void GetRewardPreview()
    {
        GuessRewardPreviewPanel.ShowPanel();
    }

    /// <summary>
    /// Handler for the main-state reply and the central redraw; it does nothing while the panel is
    /// hidden or before any main state has arrived.
    /// </summary>
    private void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }
        if (PluginMM.opeActivity.model._guess_main == null)
        {
            return;
        }

        PackGuess.B2C_GUESS_MAIN guess_main = PluginMM.opeActivity.model._guess_main;

        // The countdown is started only once under the task name "GuessAnswer", so later refreshes
        // do not stack timers.
        if (!IsTaskRuning("GuessAnswer"))
        {
            StartTask("GuessAnswer", _UpdateTime(PluginMM.opeActivity.model._guess_info.act_end_time));
        }

        GameObject go = base.FindChild("GuessPymq", false, true);
        go.FindChild("id_CheckAnswer_Text3/Text", false, true).SetText(guess_main.decode_total_num + "/" + guess_main.progress_num);
        // Same float division as in CheckAnswer; here the two values are used directly.
        go.FindChild("_Refer_MyClipSprite", false, true).GetComponent<ClipSlider>().SetValues(0f, 1f * guess_main.decode_total_num / guess_main.progress_num);

        GameObject terminal = FindChild("Terminal", false, true);
        terminal.FindChild("tishi", false, true).SetActive(true);
        FindChild("SceneAppear", false, true).SetActive(true);

        // Question id 0 means there is no current question: a placeholder title is shown, the
        // options and guess panel are hidden, and the method returns before the table lookup and
        // the preview load.
        if (guess_main.question_id == 0)
        {
            terminal.FindChild("tishi", false, true).SetChildsActive(true);
            terminal.FindChild("TitleBak/TitleText", false, true).SetText(Lang.GetString("#R暂无题目"));
            terminal.FindChild("txt", false, true).SetChildsActive(false);
            terminal.FindChild("_Refer_ItemNum", false, true).SetActive(true);
            terminal.FindChild("_Refer_ItemNum", false, true).SetText(Lang.GetString("#R{0}", _model._guess_main.decode_my_num));
            FindChild("GuessPanel", false, true).SetActive(false);
            return;
        }

        GuessBase gb = DB.GuessBaseList.Find(x => x.id == guess_main.question_id);

        // open_box_all_num hints already used decides how many hint buttons stay visible; see
        // CheckActive.
        CheckActive(terminal.FindChild("tishi", false, true), guess_main.open_box_all_num, guess_main.can_guess);
        terminal.FindChild("_Refer_ItemNum", false, true).SetText(Lang.GetString("#R{0}", _model._guess_main.decode_my_num));

        // When guessing is allowed, the options and the hint cost are shown; otherwise the
        // auto-guess button is shown with the cost of the other item.
        if (guess_main.can_guess)
        {
            FindChild("GuessPanel", false, true).SetActive(true);
            terminal.FindChild("txt", false, true).SetChildsActive(true);
            FindChild("Terminal/txt/txt_1", false, true).SetText(gb.option_id_1);
            FindChild("Terminal/txt/txt_2", false, true).SetText(gb.option_id_2);
            FindChild("Terminal/txt/txt_3", false, true).SetText(gb.option_id_3);
            FindChild("Terminal/txt/txt_4", false, true).SetText(gb.option_id_4);
            terminal.FindChild("TitleBak/TitleText", false, true).SetText(gb.title);
            terminal.FindChild("Button_AutoGuess", false, true).SetActive(false);
            terminal.FindChild("_Refer_CanNotGuess", false, true).SetActive(true);

            int item_num = PluginMM.packageControl.model.GetEquipNumberByID(21011461, false);
            int num = PluginMM.equipControl.model.GetEquipPrice(21011461);
            // Same rule as UseRemind: gold price only when none is held and tishi_use_gold is set.
            bool use_gold = item_num > 0 ? false : _model._guess_info.tishi_use_gold;
            if (use_gold)
            {
                terminal.FindChild("_Refer_CanNotGuess", false, true).SetText(Lang.GetString("#R{0}", num));
            }
            else
            {
                terminal.FindChild("_Refer_CanNotGuess", false, true).SetText(Lang.GetString("#R{0}", item_num));
            }
        }
        else
        {
            terminal.FindChild("TitleBak/TitleText", false, true).SetText(gb.title);
            FindChild("GuessPanel", false, true).SetActive(false);
            terminal.FindChild("Button_AutoGuess", false, true).SetActive(true);

            int item_num = PluginMM.packageControl.model.GetEquipNumberByID(21011460, false);
            int num = PluginMM.equipControl.model.GetEquipPrice(21011460);
            // Same rule for auto-guess, but with the other item and the guess_use_gold flag.
            bool use_gold = item_num > 0 ? false : _model._guess_info.guess_use_gold;
            if (use_gold)
            {
                terminal.FindChild("Button_AutoGuess", false, true).SetText(Lang.GetString("#R{0}", num));
            }
            else
            {
                terminal.FindChild("Button_AutoGuess", false, true).SetText(Lang.GetString("#R{0}", item_num));
            }
            terminal.FindChild("_Refer_CanNotGuess", false, true).SetActive(false);
        }

        _mask.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 196);
        terminal.FindChild("btn", false, true).SetActive(false);

        // The character model is rebuilt only when the question changes, so repeated refreshes
        // keep the loaded preview.
        if (cur_questionid == gb.id)
        {
            return;
        }
        cur_questionid = gb.id;

        // sort_id 1 loads by res_id as NvshenAppearData, 2 by res_id as PetAppearData, and any
        // other value builds a role from the row's role_appear data.
        if (gb.sort_id == 1)
        {
            NvshenAppearData nav = new NvshenAppearData();
            nav.res_id = gb.res_id;
            m_godroom.SetAppearData(nav);
        }
        else if (gb.sort_id == 2)
        {
            PetAppearData pet = new PetAppearData();
            pet.res_id = gb.res_id;
            m_godroom.SetAppearData(pet);
        }
        else
        {
            RoleAppearData role = ObjUtils.CreateRoleAppearFromHt(gb.role_appear, false);
            m_godroom.SetAppearData(role);
        }
    }

    /// <summary>
    /// Countdown coroutine run as a task. Example: end_time 1000 and server time 940 show 60
    /// seconds formatted; when the difference reaches 0 or less, the loop exits and the last text
    /// stays on screen.
    /// </summary>
    private IEnumerator _UpdateTime(int end_time)
    {
        GameObject endTimeObj = FindChild("Terminal/TimeText", false, true);
        while (true)
        {
            int endTime = end_time - TimeUtils.GetServerTimeSec();
            bool flag = endTime <= 0;
            if (flag)
            {
                break;
            }

            endTimeObj.SetText(TimeUtils.Format_Time_By_Seconds(endTime, true));
            // The yielded 500 is handed to the task runner that started this coroutine.
            yield return 500;
        }
    }

    /// <summary>
    /// Asks to open a hint box; the reply arrives through OnReceiveGuessOpenBox and goes to
    /// UseRemind.
    /// </summary>
    private void ClickOpenBox()
    {
        PackGuess.B2C_GUESS_MAIN guess_main = _model._guess_main;
        // Three used hints is treated as the daily limit; only exactly 3 is blocked here.
        if (guess_main.open_box_all_num == 3)
        {
            BaseMM.notice.ShowTip(Lang.GetString("#R今日使用提示次数已达上限！"), false, false);
            return;
        }

        string str = "";
        int n = PluginMM.packageControl.model.GetEquipNumberByID(21011461, false);
        int num = PluginMM.equipControl.model.GetEquipPrice(21011461);
        // With none held, the request needs gold and tishi_use_gold; without it, only a shortage
        // tip is shown. With the item held, a plain confirmation is enough.
        bool flg1 = n <= 0;
        if (flg1)
        {
            bool flg2 = _model._guess_info.tishi_use_gold;
            if (flg2)
            {
                str = Lang.GetString("#R点击确认将消耗 {0} 元宝", num);
                CommonMessagePanel.ShowYesNo(Lang.GetString("提示"), str, delegate
                {
                    _model.SendC2B_GUESS_OPEN_BOX();
                }, null, "#R点击确认将消耗 {0} 元宝", 0);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("#R{0}不足", DB.EquipBaseMap[21011461].title), false, false);
            }
        }
        else
        {
            str = Lang.GetString("#R是否确定需要使用提示？");
            CommonMessagePanel.ShowYesNo(Lang.GetString("提示"), str, delegate
            {
                _model.SendC2B_GUESS_OPEN_BOX();
            }, null, "", 0);
        }
    }

	/// <summary>
	/// Button ids matching the Button_tishi prefix are handled before the switch; they act only
	/// while "Terminal/Terminal" is active.
	/// </summary>
	protected override void OnClick (string id)
	{
        if (id.StartsWith("Button_tishi"))
        {
            bool now_visible = (UnityEngine.ugui_ext.IsActive(base.FindChild("Terminal/Terminal", false, true)));
            if (now_visible)
            {
                ClickOpenBox();
            }
            return;
        }

        PackGuess.B2C_GUESS_ACT guess_act = _model._guess_info;
        List<EquipItem> items;
        string tipStr = "";

        switch (id)
        {
            case "Terminal/Button_Reward_Progress":
                _model.SendC2B_GUESS_AWARD_PREVIEW();
                break;
            // Each step button answers the current question with options 1 to 4; the reply comes
            // back through CheckAnswer.
            case "Button_step1":
                _model.SendC2B_GUESS_ANSWER(_model._guess_main.question_id, 1);
                break;
            case "Button_step2":
                _model.SendC2B_GUESS_ANSWER(_model._guess_main.question_id, 2);
                break;
            case "Button_step3":
                _model.SendC2B_GUESS_ANSWER(_model._guess_main.question_id, 3);
                break;
            case "Button_step4":
                _model.SendC2B_GUESS_ANSWER(_model._guess_main.question_id, 4);
                break;
            // Shows the stored progress_award list locally without any request.
            case "Button_autochange":
                items = new List<EquipItem>();
                for (int i = 0; i < _model._guess_main.progress_award.Count; i++)
                {
                    EquipItem t = new EquipItem();
                    t.equip_id = _model._guess_main.progress_award[i].equip_id;
                    t.stack_num = _model._guess_main.progress_award[i].equip_num;
                    items.Add(t);
                }

                CommonRewardPanel.ShowRewardPanel(Lang.GetString("奖励预览"), items, Lang.GetString("#R每日进度满7点，会自动开启自动竞猜，按照猜题顺序，依次猜题"), "", false, null, true);
                break;
            // Asks to start auto-guess, with the same item-or-gold rule as ClickOpenBox but using
            // the other item and guess_use_gold; the reply reaches StartGuess.
            case "Button_close":
                int item_num = PluginMM.packageControl.model.GetEquipNumberByID(21011460, false);
                int num = PluginMM.equipControl.model.GetEquipPrice(21011460);
                bool flg1 = item_num <= 0;
                if (flg1)
                {
                    bool flg2 = guess_act.guess_use_gold;
                    if (flg2)
                    {
                        tipStr = Lang.GetString("#R自动竞猜可自动答对，需扣除#R {0}#n元宝开启", num);
                        CommonMessagePanel.ShowYesNo(Lang.GetString("提示"), tipStr, delegate
                            {
                                _model.SendC2B_GUESS_CONFIRM_ENTRY();
                            }, null, "#R自动竞猜可自动答对，需扣除#R {0}#n元宝开启", 0);
                    }
                    else
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("#R{0}不足", DB.EquipBaseMap[21011460].title), false, false);
                    }
                }
                else
                {
                    tipStr = Lang.GetString("#R是否确定使用自动竞猜？");
                    CommonMessagePanel.ShowYesNo(Lang.GetString("提示"), tipStr, delegate
                        {
                            _model.SendC2B_GUESS_CONFIRM_ENTRY();
                        }, null, "", 0);
                }
                break;
            case "Terminal/icon":
                ClickOpenBox();
                break;
            // Re-requests the main state, which redraws through UpdateUI.
            case "Button_question":
                _model.SendC2B_GUESS_MAIN();
                break;
            // Ids not listed are ignored.
            default:
                break;
        }
	}

    /// <summary>
    /// num is the count of hints used. Example: num 1 shows Button_tishi1 and 2 and hides 3. When
    /// can_guess is false the shown buttons' Button component is disabled; when it is true, their
    /// enabled state is left as it was.
    /// </summary>
    private void CheckActive(GameObject go, int num, bool can_guess)
    {
        go.FindChild("Image_lock", false, true).SetActive(false);

        int i = 1;
        for (; i <= 3 - num; i++)
        {
            go.FindChild("Button_tishi" + i, false, true).SetActive(true);
            if (!can_guess)
            {
                go.FindChild("Button_tishi" + i, false, true).GetComponent<Button>().enabled = false;
            }
        }

        for (i = 3 - num + 1; i <= 3; i++)
        {
            go.FindChild("Button_tishi" + i, false, true).SetActive(false);
        }
    }
}
