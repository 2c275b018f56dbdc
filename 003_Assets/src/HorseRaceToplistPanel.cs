/*
 * Shows a two-tab horse race board: a ranking list and a list of past race results. OnShow selects
 * the ranking tab, subscribes UpdateUI to the model's history and ranking update events, and draws
 * once. OnHide removes both subscriptions. Tab clicks flip _select_paiming and redraw. UpdateUI
 * shows one of two containers and fills that container's list through UpdateItems, which calls
 * back once per row. The shared _item_index counts those rows so that alternate rows get a striped
 * background.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HorseRaceToplistPanel : mygui2.MyPanel2
{
    private bool _select_paiming; //是否选择排名榜
    /// <summary>
    /// Index of the next row handed to a row callback; each fill resets it to 0, and its parity
    /// drives the stripe.
    /// </summary>
    private int _item_index;

    protected override void OnShow() 
    {
        var group = FindChild<ToggleGroup>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(300182), false, true);
        group.SelectItemById(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683544));
        _select_paiming = true;

        // Paired with the removals in OnHide; without them, model updates would keep calling
        // UpdateUI on a hidden panel.
        PluginMM.horse_race.model.EventHistoryUpdate += UpdateUI;
        PluginMM.horse_race.model.EventTopListUpdate += UpdateUI;

        // Draws right away from whatever data the model already holds, rather than waiting for an
        // update event.
        UpdateUI();
    }

    protected override void OnHide() 
    {
        PluginMM.horse_race.model.EventHistoryUpdate -= UpdateUI;
        PluginMM.horse_race.model.EventTopListUpdate -= UpdateUI;
    }

    private void UpdateUI()
    {
        // Exactly one of the two tab containers is visible, chosen by the current tab flag.
        SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683562), _select_paiming);
        SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683586), !_select_paiming);

        if (_select_paiming) //排名榜
            UpdatePaimingInfo();
        else                 //赛果
            UpdateSaiguo();
    }

    private void UpdatePaimingInfo()
    {
        var toplist = PluginMM.horse_race.model.RaceTopList;

        // Counts as empty when the ranking object is null, its data is null, or it has zero
        // entries.
        bool has_paiming = toplist != null && toplist.data != null && 0 < toplist.data.Count;

        if (has_paiming)
        {
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683608), false);
        }
        else
        {
            // On empty data, hides the ranking container that UpdateUI just showed and shows the
            // empty-state child shared with the results tab. It then returns without touching the
            // list.
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683562), false);
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683608), true);
            return;
        }

        //结果列表
        var list = FindChild<List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683632), false, true);

        // Reset so that the first row, index 0, gets the stripe, whatever was drawn before.
        _item_index = 0;
        list.UpdateItems(toplist.data, OnInitPaimingItem);

        // Fills a localized template with the player's own award count from the same ranking data.
        SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(593462), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683710), toplist.award_my_num));
    }

    private void UpdateSaiguo()
    {
        var history = PluginMM.horse_race.model.RaceHistory;

        // Same emptiness rule as the ranking tab: null history, null data or no entries.
        bool has_hist = history != null && history.data != null && 0 < history.data.Count;
        if (has_hist)
        {
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683608), false);
        }
        else
        {
            // Hides the results container and reuses the shared empty-state child.
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683586), false);
            SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683608), true);
            return;
        }

        var list = FindChild<List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683748), false, true);
        _item_index = 0;
        list.UpdateItems(history.data, OnInitSaiguoItem);
    }

    protected override void OnClick(string id)
    {
        // This is the same id that OnShow selects in the toggle group, so it stands for the
        // ranking tab.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683544))
        {
            _select_paiming = true;
            UpdateUI();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683824))
        {
            _select_paiming = false;
            UpdateUI();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232954)) //帮助
        {
            // Opens a new help panel instance on each click.
            new HorseRaceToplistHelpPanel().Show();
        }
    }

    private void OnInitPaimingItem(GameObject item, PackHorseRace.HorseRaceToplist info)
    {
        mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(91374), info.nick);
        mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(91390), info.award_num.ToString());

        var ranksp = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(333862), false, true);
        // The badge child is shown only for rank values of 3 or lower.
        ranksp.SetActive(info.rank <= 3);

        //排名
        if (info.rank <= 3)
        {
            // Builds the sprite name by appending the rank to a fixed prefix; for example, rank 2
            // gives the prefix followed by "2". The number text is cleared so only the badge
            // shows.
            mygui_ext.SetSprite(ranksp, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(333882) + info.rank);
            mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), "");
        }
        else
        {
            // Ranks above 3 show the plain number instead of a badge.
            mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), info.rank.ToString());
        }

        // Rows 0, 2 and 4 activate the stripe child and rows 1 and 3 deactivate it, so rows
        // alternate.
        mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(289390), _item_index % 2 == 0, true);
        _item_index++;
    }

    private void OnInitSaiguoItem(GameObject item, PackHorseRace.HorseRaceHorseResult info)
    {
        // Looks up the horse's static data by the result's horse_id to get its country picture and
        // title.
        var horse = DB.HorseRaceMap[info.horse_id];

        mygui_ext.SetSprite(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(289726), false, true), HorseRaceControl.GetHorseCountryPic( horse.country_id ));
        mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(91358),  horse.title);

        // Converts the begin and end server times to DateTime values and formats both with the
        // same format string. They are then joined into one label through a two-placeholder
        // template.
        DateTime time = TimeUtils.GetServerTimeAsDateTime_AtSec(info.begin_time);
        string time_str = time.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(395422));
        time = TimeUtils.GetServerTimeAsDateTime_AtSec(info.end_time);
        string time_str2 = time.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(395422));

        mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39040), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221552), time_str, time_str2));

        // Shows the top winner's nick and amount through a two-placeholder template.
        mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(91390), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683846), info.award_high_nick, info.award_high_num));

        //奖池
        mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(91374), info.award_total.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683840));

        mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(289390), _item_index % 2 == 0, true);
        _item_index ++;
    }
}
