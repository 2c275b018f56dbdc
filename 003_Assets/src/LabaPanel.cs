/*
 * Drives the Laba panel, with five card columns, a score progress bar, nine stock icons and a main
 * button that spends item 21011157. OnShow subscribes to package and Laba model events and OnHide
 * removes the same five handlers. Server results arrive through HandleEventXiazhuResult or
 * HandleEventFreeUpdate, which start coroutines that spin each column with _CycleEffect and then
 * highlight patterns with _ShowLineEffect. The coroutines' leave callbacks either open
 * LabaGaofenPanel or fire the model's update event. That update event leads to UpdateUI, which may
 * animate the progress bar before CheckStatus chooses the next panel or starts free play.
 */
using mygui2;
using PackLaba;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using UI = UnityEngine.UI;

public class LabaPanel : MyPanel2
{
    /// <summary>
    /// Both _model and _ctrl are taken from PluginMM.laba in OnInit, so the panel keeps no Laba
    /// data of its own and always reads the model's current LabaInfo.
    /// </summary>
    private LabaModel _model;
    private LabaControl _ctrl;
    private UI.NumberInput _input_bar;
    private UI.ClipSlider _slide;
    /// <summary>
    /// Nine icon objects looked up in OnShow, indexed 0..8 for left1..left9; UpdateUI indexes it
    /// directly, so it must be filled before UpdateUI runs.
    /// </summary>
    private List<GameObject> _left_icons = new List<GameObject>();
    /// <summary>
    /// Last total_score the panel has shown. UpdateUI compares it with the model to decide whether
    /// to animate the bar, and CheckStatus brings it up to date.
    /// </summary>
    private long _total_score;
    private SimpleEffect _free_effect;
    /// <summary>
    /// Score value the bar currently displays, which can lag the model while _ProgressEffect runs;
    /// it is the starting point of the next bar animation.
    /// </summary>
    private float _ui_score;
    /// <summary>
    /// Set while a reel animation runs and cleared in its leave callback; OnClick ignores every
    /// button while it is set.
    /// </summary>
    private bool _play_anim;
    /// <summary>
    /// Set while _ProgressEffect runs; a click during that time only stops the bar task instead of
    /// acting on the button.
    /// </summary>
    private bool _in_progress;

    public void Test()
    {
        M2C_LABA_PUSH t2 = new M2C_LABA_PUSH();
        HandleEventXiazhuResult(t2);
    }

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.laba.model;
        _ctrl = PluginMM.laba;
        _depth = 3000;
        _slide = FindChild<UI.ClipSlider>("bonus_progress/Slider", false, true);
        _input_bar = FindChild<UI.NumberInput>("NumberInput", false, true);
        // Bet input is limited to 1..5 and starts at 1; OnClick reads this value as the amount to
        // spend.
        _input_bar.MaxValue = 5;
        _input_bar.MinValue = 1;
        _input_bar.Value = 1;
    }

    protected override void OnChange(string id)
    {
        if (id == "NumberInput")
        {
            int value = _input_bar.Value;
        }
    }

    private void OnPackageChange()
    {
        // Shows how many of item 21011157 the package holds, the same count OnClick checks before
        // spending.
        base.SetText("circle/sum/have", PluginMM.packageControl.model.GetEquipNumberByID(21011157, false).ToString());
    }

    protected override void OnShow()
    {
        PluginMM.packageControl.model.OnPackageUpdate += OnPackageChange;
        PluginMM.laba.model.EventXiazhuResult += HandleEventXiazhuResult;
        PluginMM.laba.model.EventUpdate += UpdateUI;
        PluginMM.laba.model.EventFreeUpdate += HandleEventFreeUpdate;
        PluginMM.laba.model.EventFreeCountUpdate+=UpdateDuihuan;
        // Cleared before the loop below refills it, so showing the panel again does not add a
        // second set of nine icons.
        _left_icons.Clear();
        // InitBar runs before _total_score is copied, so it draws the bar straight from the model
        // with no animation.
        OnPackageChange();
        InitBar();
        _total_score = _model.LabaInfo.total_score;
        _in_progress = false;
        for (int i = 1; i <= 9; i++)
        {
            _left_icons.Add(base.FindChild("left_icons/left" + i.ToString(), false, true));
        }
        // Because _total_score was just set to the model's total, UpdateUI goes to CheckStatus
        // here rather than starting the bar animation.
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.packageControl.model.OnPackageUpdate -= OnPackageChange;
        PluginMM.laba.model.EventXiazhuResult -= HandleEventXiazhuResult;
        PluginMM.laba.model.EventUpdate -= UpdateUI;
        PluginMM.laba.model.EventFreeUpdate -= HandleEventFreeUpdate;
        PluginMM.laba.model.EventFreeCountUpdate-=UpdateDuihuan;
    }

    private void InitBar()
    {
        M2C_LABA_GET_INFO info = _model.LabaInfo;
        // Fraction of the bar filled, for example score 30 with bx_score 100 gives 0.3; _ui_score
        // is synced so later animations start from this point.
        _slide.Value = (float)info.score/info.bx_score;
        _ui_score = info.score;
        base.SetText("using_score/num", string.Format("{0}/{1}", info.score, info.bx_score));
    }
	
    private void HandleEventFreeUpdate(M2C_LABA_AUTO_PLAY t1)
    {
        // Uses the task name "UpdateResult", the same name as the normal result handler, so both
        // result animations share one task slot.
        base.StartTask("UpdateResult", PlayFreeResult(t1));
    }

    private IEnumerator PlayFreeResult(M2C_LABA_AUTO_PLAY result)
    {
        LabaScorePanel score_panel = null;
        // The leave callback owns the finish: it clears _play_anim, shows the last score, hides
        // the score popup, and then either shows the high-score reward or triggers the model
        // update that redraws the panel.
        Task.SetLeave(() =>
        {
            _play_anim = false;
            SetText("last_score", Lang.GetString("LABA_LAST_SCORE", result.score));
            if (score_panel != null)
            {
                score_panel.Hide();
            }
            if (result.high_score_reward_id > 0)
            {
                LabaGaofenPanel gfp = new LabaGaofenPanel();
                gfp.RewardID = result.high_score_reward_id;
                gfp.Score = result.score;
                gfp.Show();
            }
            else
            {
                _model.TiggerEventUpdate();
            }
        });

        // The flash effect depends on how many auto-play rounds came back: 3 and 5 have their own
        // effects and any other count uses the plain one.
        string effect = "TE_K_L_Tongyongguang";
        if (result.result.Count == 3)
        {
            effect = "TE_K_L_Tongyongguang_3";
        }
        else if (result.result.Count == 5)
        {
            effect = "TE_K_L_Tongyongguang_5";
        }
        PluginMM.mainui.PlayEffect(effect, 0f);
        yield return 1500;

        _play_anim = true;
        int score = 0;
        // Each round spins all five columns from its own scroll data, lights its patterns, and
        // adds its score to the running total shown in win_num.
        foreach (auto_play_result apr in result.result)
        {
            for (int j = 1; j <= 5; j++)
            {
                List<int> ids = apr.scrolls[j - 1].cards;
                int nvshen_id = 0;
                // When the first three cards match and equal 5 or 6, that value is passed as
                // nvshen_id so the column lands on its special image set instead of the plain
                // cards.
                if (ids[0] == ids[1] && ids[1] == ids[2] && (ids[0] == 5 || ids[0] == 6))
                {
                    nvshen_id = ids[0];
                }
                GameObject go = FindChild("cards" + j, false, true);
                // Columns run as sub-tasks and start about 200 apart, so they spin together with a
                // staggered start.
                Task.RunSubTask(_CycleEffect(go, nvshen_id, ids));
                yield return 200;
            }

            score += apr.score;
            yield return 1500;
            yield return Task.Call(_ShowLineEffect(apr.patterns));
            base.SetText("win_num", score.ToString());
            yield return 1000;
        }

        // score_panel is assigned only when the rounds won something; the leave callback checks it
        // for null before hiding it.
        if (score > 0)
        {
            score_panel = LabaScorePanel.ShowScore(score);
            yield return 1000;
        }
    }
    
    private void HandleEventXiazhuResult(M2C_LABA_PUSH result)
    {
        base.StartTask("UpdateResult", PlayResult(result));
    }

    private IEnumerator PlayResult(M2C_LABA_PUSH result)
    {
        // The leave callback works the same way as the one in PlayFreeResult, minus the score
        // popup.
        Task.SetLeave(()=>
        {
            _play_anim = false;
            SetText("last_score", Lang.GetString("LABA_LAST_SCORE", result.score));
            if (result.high_score_reward_id > 0)
            {
                LabaGaofenPanel lgp = new LabaGaofenPanel();
                lgp.RewardID = result.high_score_reward_id;
                lgp.Score = result.score;
                lgp.Show();
            }
            else
            {
                _model.TiggerEventUpdate();
            }
        });

        _play_anim = true;
        for (int i = 1; i <= 5; i++)
        {
            // Card faces come from the model's LabaInfo, not from result, so the model must
            // already hold the new scrolls when this event fires.
            M2C_LABA_GET_INFO info = PluginMM.laba.model.LabaInfo;
            List<int> ids = info.scrolls[i - 1].cards;
            int nvshen_id = 0;
            if (ids[0] == ids[1] && ids[1] == ids[2] && (ids[0] == 5 || ids[0] == 6))
            {
                nvshen_id = ids[0];
            }
            GameObject go = FindChild("cards" + i, false, true);
            Task.RunSubTask(_CycleEffect(go, nvshen_id, ids));
            yield return 200;
        }

        yield return 1500;
        // The win or lose tip appears only after every pattern has been highlighted, because
        // Task.Call waits for _ShowLineEffect.
        yield return Task.Call(_ShowLineEffect(result.patterns));

        NoticeControl notice = BaseMM.notice;
        if (result.score > 0)
        {
            string str = Lang.GetString("TIP_LABA_WIN_WITHOUT_REWARD", result.score);
            notice.ShowTip(str, false, false);
        }
        else
        {
            notice.ShowTip(Lang.GetString("TIP_LABA_LOSE", result.score), false, false);
        }
    }
    
    private IEnumerator _ShowLineEffect(List<pattern>  pattern)
    {
        // With no patterns the coroutine ends at once, so the caller's Task.Call is not held up.
        if (pattern == null || pattern.Count == 0)
        {
            yield break;
        }

        foreach (pattern p in pattern)
        {
            entity.LabaPattern lp = DB.LabaPatternMap[p.id];
            // Patterns other than direction 1 light one card in each of the first p.num columns. A
            // scroll value v maps to card_(4-v), so v=1 gives card_3 and v=3 gives card_1,
            // matching the row order _CycleEffect leaves behind.
            if (lp.direction != 1)
            {
                List<int> rows = new List<int>();
                rows.Add(lp.scroll1);
                rows.Add(lp.scroll2);
                rows.Add(lp.scroll3);
                rows.Add(lp.scroll4);
                rows.Add(lp.scroll5);
                for (int i = 1; i <= p.num; i++)
                {
                    GameObject go = FindChild("cards" + i, false, true);
                    int row = 4 - rows[i - 1];
                    GameObject card = mygui_ext.FindChild(go, "card_" + row.ToString(), false, true);
                    PlayEffect("TE_D_L_Lianhuan", card, Vector2.zero, 0.5f, -5);
                }
            }
            else
            {
                // Direction 1 patterns light all three cards of one column, the first scrollN
                // equal to 1; if none is 1 the column stays at 1.
                int column = 1;
                if (lp.scroll1 == 1)
                {
                    column = 1;
                }
                else if (lp.scroll2 == 1)
                {
                    column = 2;
                }
                else if (lp.scroll3 == 1)
                {
                    column = 3;
                }
                else if (lp.scroll4 == 1)
                {
                    column = 4;
                }
                else if (lp.scroll5 == 1)
                {
                    column = 5;
                }

                GameObject go = FindChild("cards" + column, false, true);
                for (int i = 1; i <= 3; i++)
                {
                    GameObject card = mygui_ext.FindChild(go, "card_" + i.ToString(), false, true);
                    PlayEffect("TE_D_L_Lianhuan", card, Vector2.zero, 0.5f, -5);
                }
            }

            // Each pattern gets its own pause, so several winning lines light up one after another
            // rather than all at once.
            yield return 1000;
        }
    }

    /// <summary>
    /// Spins one column by scrolling its four card objects down and recycling whichever card falls
    /// below -400.1 to 114 above the top card, until twelve recycles have happened.
    /// </summary>
    private IEnumerator _CycleEffect(GameObject go, int nvshen_id, List<int> cards_info)
    {
        long start = TimeUtils.GetClientTimeMs();

        List<GameObject> cards = new List<GameObject>();
        for (int i = 1; i <= 4; i++)
        {
            GameObject card = mygui_ext.FindChild(go, "card_" + i.ToString(), false, true);
            cards.Add(card);
            RectTransform rt = card.transform as RectTransform;
            Vector2 loc = rt.anchoredPosition;
            // Resets the rows to -286.1, -172.1, -58.1 and 55.9, so card_1 is lowest and each row
            // is 114 higher; the recycle and final snap depend on this spacing.
            loc.y = -286.1f + 114 * (i - 1);
            rt.anchoredPosition = loc;
        }

        // slots is a sliding window where slots[cur_ptr] is the lowest card and slots[cur_ptr+3]
        // the highest. cur_ptr stops at 12, so writes reach at most index 15, which fits in 16.
        int total = 16;
        List<GameObject> slots = new List<GameObject>();
        for (int i = 1; i <= total; i++)
        {
            slots.Add(null);
        }
        slots[0] = cards[0];
        slots[1] = cards[1];
        slots[2] = cards[2];
        slots[3] = cards[3];

        float move_speed = 2000f;
        float cur_speed = 0f;
        int cur_ptr = 0;

        while (true)
        {
            // Speed rises by 4000 per second each frame, capped at 2000, so the column reaches
            // full speed after about half a second.
            cur_speed = cur_speed + (4000f * Time.deltaTime);
            if (cur_speed >= move_speed)
            {
                cur_speed = move_speed;
            }

            foreach (GameObject card in cards)
            {
                RectTransform rt = card.transform as RectTransform;
                Vector2 loc = rt.anchoredPosition;
                loc.y = loc.y - (cur_speed * Time.deltaTime);
                rt.anchoredPosition = loc;
            }

            RectTransform bottom = slots[cur_ptr].transform as RectTransform;
            RectTransform top = slots[cur_ptr + 3].transform as RectTransform;
            if (bottom.anchoredPosition.y <= -400.1f)
            {
                bottom.anchoredPosition = top.anchoredPosition + new Vector2(0f, 114f);
                slots[cur_ptr + 4] = bottom.gameObject;
                slots[cur_ptr] = null;
                cur_ptr++;

                int image;
                // The 9th, 10th and 11th recycled cards are cards[0], cards[1] and cards[2], which
                // get cards_info[2], [1] and [0]. After the snap below, card_1 to card_3 show the
                // same faces that UpdateUI sets for card_j from cards[3-j]. A nvshen column gets
                // 11/10/9 for id 5 and 14/13/12 for id 6, matching UpdateUI's 12-j and 15-j.
                if (cur_ptr == total - 7)
                {
                    image = cards_info[2];
                    if (nvshen_id == 5)
                    {
                        image = 11;
                    }
                    else if (nvshen_id == 6)
                    {
                        image = 14;
                    }
                }
                else if (cur_ptr == total - 6)
                {
                    image = cards_info[1];
                    if (nvshen_id == 5)
                    {
                        image = 10;
                    }
                    else if (nvshen_id == 6)
                    {
                        image = 13;
                    }
                }
                else if (cur_ptr == total - 5)
                {
                    image = cards_info[0];
                    if (nvshen_id == 5)
                    {
                        image = 9;
                    }
                    else if (nvshen_id == 6)
                    {
                        image = 12;
                    }
                }
                else
                {
                    // Filler faces during the spin come from Random.Range with an int upper bound,
                    // which excludes the bound, so images 1 to 7.
                    image = Random.Range(1, 8);
                }
                mygui_ext.SetSprite(bottom.gameObject, "image_" + image.ToString());

                // At the 12th recycle all four cards jump back to their starting rows and the
                // coroutine ends, leaving the chosen faces on card_1..card_3.
                if (cur_ptr == total - 4)
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        RectTransform rt = cards[i - 1].transform as RectTransform;
                        Vector2 loc = rt.anchoredPosition;
                        loc.y = -286.1f + 114 * (i - 1);
                        rt.anchoredPosition = loc;
                    }
                    yield break;
                }
            }

            yield return null;
        }
    }

    private void UpdateDuihuan()
    {
        base.SetActive("duihuan", true);
        PackCounters.counter c = PluginMM.counter.GetCounter(87);
        // A counter 87 whose now_storeup_count differs from its count switches the button to
        // LABAHD and shows the blue point; a missing counter counts as no difference.
        bool flag = (c != null && c.now_storeup_count - c.count != 0U);
        if (flag)
        {
            base.SetText("tip_btn", Lang.GetString("LABAHD"));
            base.SetActive("blue_point2", true);
        }
        else
        {
            base.SetText("tip_btn", Lang.GetString("LABAHD2"));
            base.SetActive("blue_point2", false);
        }
    }
    
    private void UpdateUI()
    {
        UpdateDuihuan();
        // Resets the auto-play widgets to their idle state first; CheckStatus turns them back on
        // if free plays remain.
        base.SetActive("auto", false);
        base.SetActive("free", false);
        base.SetActive("anniu7", true);
        base.SetActive("effect", false);

        M2C_LABA_GET_INFO info = _model.LabaInfo;

        for (int i = 1; i <= 9; i++)
        {
            // The first store_num icons get "spike" and the rest "tran", so store_num 4 marks
            // icons 1-4 and blanks 5-9; values of 9 or more mark all nine.
            if (i > info.store_num)
            {
                mygui_ext.SetSprite(_left_icons[i - 1], "tran");
            }
            else
            {
                mygui_ext.SetSprite(_left_icons[i - 1], "spike");
            }
        }

        base.SetText("last_score", Lang.GetString("LABA_LAST_SCORE", info.last_score));
        base.SetText("high_score", Lang.GetString("LABA_HIGH_SCORE", info.high_score));

        for (int i = 1; i <= 5; i++)
        {
            GameObject go = FindChild("cards" + i, false, true);
            scroll s = info.scrolls[i-1];

            int nvshen_id = 0;
            if (s.cards[0] == s.cards[1] && s.cards[1] == s.cards[2] && (s.cards[0] == 5 || s.cards[0] == 6))
            {
                nvshen_id = s.cards[0];
            }

            for (int j = 1; j <= 3; j++)
            {
                // card_j shows s.cards[3-j], so card_1 holds cards[2] and card_3 holds cards[0],
                // the same order _CycleEffect ends with.
                int k = s.cards[3 - j];
                if (nvshen_id == 5)
                {
                    k = 12 - j;
                }
                else if (nvshen_id == 6)
                {
                    k = 15 - j;
                }
                GameObject item = mygui_ext.FindChild(go, "card_" + j.ToString(), false, true);
                mygui_ext.SetSprite(item, "image_" + k.ToString());
            }
        }

        // A changed total_score means points were earned since the last redraw, so the bar
        // animates and calls CheckStatus from its leave callback; otherwise CheckStatus runs at
        // once.
        if (info.total_score != _total_score)
        {
            base.StartTask("progress_effect", _ProgressEffect());
        }
        else
        {
            CheckStatus();
        }
    }

    private IEnumerator _ProgressEffect()
    {
        M2C_LABA_GET_INFO info = _model.LabaInfo;
        // Put in the leave callback so the bar snaps to the model's values, the next panel is
        // checked and _in_progress clears, even when OnClick stops this task early.
        Task.SetLeave(() =>
        {
            CheckStatus();
            InitBar();
            _in_progress = false;
        });

        _in_progress = true;
        int max_score = info.bx_score;
        float start_score = _ui_score;
        float add_score = info.total_score - _total_score;
        float cur_score = start_score;

        // Example: bx_score 100, _ui_score 80, gain 250, score 30. The gain exceeds the 20 left,
        // so the bar fills from 80 to 100, resets, and 230 remains; that gives two full rounds and
        // a final fill from 0 to 30.
        if (add_score > max_score - _ui_score)
        {
            add_score -= max_score - _ui_score;
            while (cur_score < info.bx_score)
            {
                // The fill rate is bx_score/2 per second, so a full bar takes about two seconds
                // whatever its size.
                cur_score += Time.deltaTime * info.bx_score / 2f;
                _slide.Value = cur_score / info.bx_score;
                _ui_score = cur_score;
                base.SetText("using_score/num", string.Format("{0}/{1}", cur_score, info.bx_score));
                yield return null;
            }
            cur_score = 0f;
            _slide.Value = 0f;
            base.SetText("using_score/num", string.Format("{0}/{1}", 0, info.bx_score));
        }

        // Integer division drops the remainder; the last partial fill uses info.score instead of
        // the leftover add_score.
        int rounds = (int)(add_score / info.bx_score);
        while (rounds > 0)
        {
            while (cur_score < info.bx_score)
            {
                cur_score += Time.deltaTime * info.bx_score / 2f;
                _slide.Value = cur_score / info.bx_score;
                _ui_score = cur_score;
                base.SetText("using_score/num", string.Format("{0}/{1}", cur_score, info.bx_score));
                yield return null;
            }
            cur_score = 0f;
            _slide.Value = 0f;
            base.SetText("using_score/num", string.Format("{0}/{1}", 0, info.bx_score));
            rounds--;
        }

        while (cur_score < info.score)
        {
            cur_score += Time.deltaTime * info.bx_score / 2f;
            _slide.Value = cur_score / info.bx_score;
            _ui_score = cur_score;
            base.SetText("using_score/num", string.Format("{0}/{1}", cur_score, info.bx_score));
            yield return null;
        }

        InitBar();
        yield return 1000;
    }

    private void CheckStatus()
    {
        bool auto_play = false;
        M2C_LABA_GET_INFO info = _model.LabaInfo;
        // Copies the model total so the next UpdateUI sees no change and does not animate the bar
        // again.
        _total_score = info.total_score;

        // Only one follow-up is chosen per call, in the order bonus, then roulette, then
        // auto-play; roulette opens the roll panel when equipment has already been chosen and the
        // choose panel otherwise.
        if (info.bonus != null && info.bonus.times > 0)
        {
            _ctrl.ShowBonusPanel();
        }
        else if (info.roulette != null && info.roulette.times > 0)
        {
            if (info.roulette.choose_equips != null && info.roulette.choose_equips.Count > 0)
            {
                _ctrl.ShowRollEquipPanel();
            }
            else
            {
                _ctrl.ShowChooseEquipPanel();
            }
        }
        else if (info.auto_num > 0)
        {
            base.SetActive("auto", true);
            base.SetText("win_num", "0");
            base.SetActive("free", true);
            base.SetActive("anniu7", false);
            auto_play = true;
            // Requests the next free play from the model; its result returns through
            // EventFreeUpdate and PlayFreeResult.
            _model.FreePlay();
        }

        if (auto_play)
        {
            // The looping effect is created only once and kept in _free_effect, so repeated
            // auto-play checks do not stack effects; it stops as soon as a check finds no
            // auto-play.
            if (_free_effect == null)
            {
                _free_effect = PlayEffect("TE_U_L_Xunhuan", FindChild("free", false, true), Vector2.zero, float.MaxValue, -5);
            }
        }
        else if (_free_effect != null)
        {
            _free_effect.StopNow();
            _free_effect = null;
        }
    }

    protected override void OnClick(string id)
    {
        if (_play_anim)
        {
            return;
        }
        if (_in_progress)
        {
            base.StopTask("progress_effect");
            return;
        }

        switch (id)
        {
            case "anniu7":
                {
                    // If the package holds enough of item 21011157 the bet goes through at once;
                    // otherwise the shortfall is priced, for example bet 5, have 2, price 10 gives
                    // 30.
                    int xiazhu = _input_bar.Value;
                    int num2 = PluginMM.packageControl.model.GetEquipNumberByID(21011157, false);
                    if (xiazhu <= num2)
                    {
                        PluginMM.laba.model.Xiazhu(xiazhu);
                        return;
                    }
                    int num3 = (xiazhu - num2)* PluginMM.equipControl.model.GetEquipPrice(21011157);
                    // When the active shop is open the player is sent there instead of being
                    // offered a purchase.
                    if (PluginMM.shop.model.is_active_shopOpen())
                    {
                        PluginMM.shop.model.GoActiveShopTip(21011157);
                        return;
                    }
                    string content = Lang.GetString("LABA_BUY_CONFIRM", TipsUtils.GetConsumeTips(num3, true));
                    // The confirm callback bets the same xiazhu amount captured here.
                    CommonMessagePanel.ShowYesNo("", content, () => PluginMM.laba.model.Xiazhu(xiazhu), null, "LABA_XIAZHU_BUY", 0);
                }
                break;
            case "close":
                base.Hide();
                break;
            case "gaofen_help":
                {
                    LabaGaofengHelpPanel _gaof = new LabaGaofengHelpPanel();
                    _gaof.Show();
                }
                break;
            case "help":
                {
                    LabaHelpPanel lhp = new LabaHelpPanel();
                    lhp.Show();
                }
                break;
            case "duihuan":
                {
                    PackCounters.counter c = PluginMM.counter.GetCounter(87);
                    // The counter check matches UpdateDuihuan, so the action agrees with the label
                    // shown. With nothing stored, players in a gang open its LABAJACKPOT view, and
                    // the rest get a tip and the plain gang view.
                    if (c != null && c.now_storeup_count - c.count != 0U)
                    {
                        PluginMM.laba.model.FreeGet();
                    }
                    else if (PluginMM.role.model.role.gang_id > 0)
                    {
                        PluginMM.gang.EnterGangView("LABAJACKPOT", 0);
                    }
                    else
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("LABA_NO_GANG"), false, false);
                        PluginMM.gang.EnterGangView("", 0);
                    }
                }
                break;
        }
    }

    //打开购买界面
    private void ShowBuyPanel()
    {
        // Looks up the item in shop 3 and only shows a tip for showCommonBuy results 1 and 2; any
        // other result gives no feedback.
        int equip_id = 21011157;
        entity.ShopEquip se = PluginMM.shop.model.GetShopEquipByid(3, equip_id);
        entity.EquipBase ebase = DB.EquipBaseMap[equip_id];
        entity.ChShopBuyCntObj sb = PluginMM.shop.model.GetItemShopinfoByid(3, se.id);
        
        int result = ShopUtils.showCommonBuy(se, ebase, sb, 0);
        if (result == 1)
        {
            BaseMM.notice.ShowTip(Lang.GetString("LABA_BUY_SUCCESS"), false, false);
        }
        else if (result == 2)
        {
            BaseMM.notice.ShowTip(Lang.GetString("LABA_NO_SHOP"), false, false);
        }
    }
    
}
