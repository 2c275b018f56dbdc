/*
 * Renders a guessing panel from the shared model's CaixiangInfo: up to three hot guesses with
 * scores, the remaining-guess count, the player's own guesses in a scrolling list, and a button
 * that opens ShengyuXiazhuPanel. OnInit caches the model, OnShow subscribes UpdateUI to
 * EventCaixiangInfoUpdate and draws once, and OnHide unsubscribes, so redraws happen only while
 * the panel is visible. Each list row gets a status label and up to three nicknames coloured by
 * GetNickColor. OnClick gates the button on the remaining count and an unspent silver budget.
 */
using System;
using System.Collections.Generic;
using PackShenYuGuess;
using UnityEngine;
using UnityEngine.UI;

public class ShengyuGuessPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Set in OnInit; OnShow, OnHide and the handlers all dereference it, so OnInit must run first.
    /// </summary>
    private ShengYuModel _model;

    /// <summary>
    /// Reset on every redraw and set when the round is past prepare time or finished; it decides
    /// whether BtnLeft is shown.
    /// </summary>
    private bool _has_result;

    protected override void OnInit()
    {
        _model = PluginMM.sheng_yu.model;
        base.OnInit();
    }

    protected override void OnShow()
    {
        _model.EventCaixiangInfoUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        _model.EventCaixiangInfoUpdate -= UpdateUI;
        base.OnHide();
    }

    private void UpdateUI()
    {
        // An early return leaves every widget, including the list and button, as last drawn.
        if (_model.CaixiangInfo == null || _model.CaixiangInfo.hot_guess == null || _model.CaixiangInfo.hot_guess.Count == 0)
        {
            return;
        }
        B2C_SHENYU_GUESS_ALL_INFO caixiangInfo = _model.CaixiangInfo;
        // There are always three slots, HotResult/1 to 3; with two hot guesses, slot 3 has both
        // texts set to null.
        for (int j = 1; j <= 3; j++)
        {
            GameObject gameObject = FindChild("HotResult/" + j, false, true);
            if (j > caixiangInfo.hot_guess.Count)
            {
                mygui_ext.SetText(gameObject, "LblName", null);
                mygui_ext.SetText(gameObject, "LblScore", null);
                continue;
            }
            mygui_ext.SetText(gameObject, "LblName", Lang.GetString("SHENGYU_BET_INFO", j, caixiangInfo.hot_guess[j - 1].ch_nick));
            // Silver is shown in thousands, rounded up: 2500 becomes 3 and 1000 stays 1.
            mygui_ext.SetText(gameObject, "LblScore", Lang.GetString("SHENGYU_SCORE", Mathf.Ceil(caixiangInfo.hot_guess[j - 1].total_silver / 1000f)));
        }
        SetText("LblRemain", Lang.GetString("SHENGYU_CAIXIANG_REMAIN", caixiangInfo.remain_num));
        Button button = FindChild<Button>("BtnLeft", false, true);
        // When remain_num is zero or less, the button is both disabled and greyed.
        button.interactable = caixiangInfo.remain_num > 0;
        ugui_ext.SetGrayAll(button.gameObject, caixiangInfo.remain_num <= 0, true, false);
        List list = FindChild<List>("ScrollView/List", false, true);
        _has_result = false;
        if (caixiangInfo.my_guess != null)
        {
            list.UpdateItems(caixiangInfo.my_guess, OnInitItem, 0);
        }
        else
        {
            list.RemoveAllItems(false);
        }
        // The time comes from PluginMM.sheng_yu.model directly, not from the cached _model.
        if (TimeUtils.GetServerTimeSec() > PluginMM.sheng_yu.model.TimeInfo.prepare_time || _model.CaixiangInfo.is_finished)
        {
            _has_result = true;
        }
        // Once a result exists, BtnLeft is hidden whatever remain_num says.
        SetActive("BtnLeft", !_has_result);
    }

    /// <summary>
    /// Called by the list for each entry of my_guess. States 0 to 3 pick the status text, and any
    /// other state hides LblMyGuess.
    /// </summary>
    private void OnInitItem(GameObject item, ShenYuGuessMy info)
    {
        mygui_ext.SetText(item, "LblScore", "总投入：" + info.silver);
        mygui_ext.SetActive(item, "LblMyGuess", true, true);
        GameObject gameObject = mygui_ext.FindChild(item, "LblMyGuess", false, true);
        // Only in state 0 is BtnAll shown in place of the LblName label.
        if (info.state == 0)
        {
            mygui_ext.SetActive(gameObject, "LblName", false, true);
            mygui_ext.SetActive(gameObject, "BtnAll", true, true);
            mygui_ext.SetText(gameObject, "BtnAll", Lang.GetString("SHENGYU_GUESS_INFO_HISTORY"));
        }
        else if (info.state == 1)
        {
            mygui_ext.SetActive(gameObject, "LblName", true, true);
            mygui_ext.SetActive(gameObject, "BtnAll", false, true);
            mygui_ext.SetText(gameObject, "LblName", Lang.GetString("SHENGYU_GUESS_INFO_WIN"));
        }
        else if (info.state == 2)
        {
            mygui_ext.SetActive(gameObject, "LblName", true, true);
            mygui_ext.SetActive(gameObject, "BtnAll", false, true);
            mygui_ext.SetText(gameObject, "LblName", Lang.GetString("SHENGYU_GUESS_INFO_LOST"));
        }
        else if (info.state == 3)
        {
            mygui_ext.SetActive(gameObject, "LblName", true, true);
            mygui_ext.SetActive(gameObject, "BtnAll", false, true);
            mygui_ext.SetText(gameObject, "LblName", Lang.GetString("SHENGYU_GUESS_INFO_LEFT"));
        }
        else
        {
            mygui_ext.SetActive(item, "LblMyGuess", false, true);
        }
        // Three fixed slots, BetInfo/1 to 3. Slots past the number of entries in my_guess_detail
        // get a null name.
        for (int i = 1; i <= 3; i++)
        {
            GameObject gameObject2 = mygui_ext.FindChild(item, "BetInfo/" + i, false, true);
            if (i > info.my_guess_detail.Count)
            {
                mygui_ext.SetText(gameObject2, "LblName", null);
                continue;
            }
            ShenYuGuessDetail shenYuGuessDetail = info.my_guess_detail[i - 1];
            mygui_ext.SetTextAndColor(mygui_ext.FindChild(gameObject2, "LblName", false, true), Lang.GetString("SHENGYU_BET_INFO", i, shenYuGuessDetail.ch_nick), GetNickColor(info, i));
        }
    }

    /// <summary>
    /// White when pos is past the detail count, when state is above 3, or when CaixiangInfo or its
    /// unique_keys is null. Grey in state 0. Otherwise green only if unique_keys holds the same
    /// unique_key at the same position, else grey.
    /// </summary>
    private Color GetNickColor(ShenYuGuessMy info, int pos)
    {
        Color result = Color.white;
        if (info.my_guess_detail.Count >= pos && info.state <= 3)
        {
            if (info.state == 0)
            {
                result = Color.grey;
            }
            else
            {
                ShenYuGuessDetail shenYuGuessDetail = info.my_guess_detail[pos - 1];
                string uid = shenYuGuessDetail.unique_key;
                if (_model.CaixiangInfo != null && _model.CaixiangInfo.unique_keys != null)
                {
                    if (_model.CaixiangInfo.unique_keys.Count >= pos && _model.CaixiangInfo.unique_keys[pos - 1] == uid)
                    {
                        result = Color.green;
                    }
                    else
                    {
                        result = Color.grey;
                    }
                }
            }
        }
        return result;
    }

    protected override void OnClick(string id)
    {
        if (id == "LblHelp")
        {
            CommonHelpPanel.ShowHelp(Lang.GetString("SHENGYU_GUESS_INFO_HELP"), TextAnchor.UpperLeft);
        }
        else if (id == "BtnLeft")
        {
            // Repeats the remain_num rule that UpdateUI uses for the button's interactable flag.
            if (_model.CaixiangInfo.remain_num <= 0)
            {
                return;
            }
            B2C_SHENYU_GUESS_ALL_INFO caixiangInfo = _model.CaixiangInfo;
            // Budget is max_silver minus the silver of every own guess. For example, a max of
            // 10000 with guesses of 4000 and 6000 leaves 0, so the tip is shown and no panel
            // opens.
            long num = caixiangInfo.max_silver;
            if (caixiangInfo.my_guess != null)
            {
                using (List<ShenYuGuessMy>.Enumerator enumerator = caixiangInfo.my_guess.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ShenYuGuessMy current = enumerator.Current;
                        num -= current.silver;
                    }
                }
            }
            if (num <= 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("待开放"), false, false);
                return;
            }
            new ShengyuXiazhuPanel().Show();
        }
    }
}
