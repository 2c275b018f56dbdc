/*
 * Fills an entry panel's texts from numbered counters and opens team, ranking, help or match
 * screens on click. OnShow builds the count texts, and shows "boss_tips" only when function 0x13f
 * is open. Clicks are throttled, then sent to an action chosen by control id. CheckRedDot, run
 * from ModifyFlags or called from elsewhere, tests the same counters and reports one flag to
 * WanfaMainPanel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class YewaiEnterUILogic : mygui2.UILogic
{
    public YewaiEnterUILogic()
    {
    }

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        base.SetText("yewai_toplist", Lang.GetString("yewai_request"));
        PackCounters.counter counter = PluginMM.counter.GetCounter(0x13);
        // When counter 0x13 is missing, the ordinary count text is left as it was, including the
        // extra line below.
        bool flag = (counter == null);
        if (!flag)
        {
            string text = Lang.GetString("yewai_cj_free", new object[]
            {
                counter.count,
                counter.now_storeup_count
            });
            flag = !PluginMM.func_open.IsFuncOpen(110);
            if (!flag)
            {
                // The second line, added only when function 110 is open, shows two more count
                // pairs, joined with a newline.
                PackCounters.counter counter3 = PluginMM.counter.GetCounter(0x29);
                PackCounters.counter counter4 = PluginMM.counter.GetCounter(0x2a);
                text = string.Concat(text, "\n", Lang.GetString("activity_max_counter2", new object[]
                {
                    counter3.count,
                    counter3.now_storeup_count,
                    counter4.count,
                    counter4.now_storeup_count
                }));
            }
            base.SetText("yewai_ordinaryReliveCount", text);
        }
        PackCounters.counter counter2 = PluginMM.counter.GetCounter(0x1d);
        base.SetText("yewai_bossReliveCount", Lang.GetString("boss_cj_free", new object[]
        {
            counter2.count,
            counter2.now_storeup_count
        }));
        flag = !base.IsFuncOpen(0x13f);
        if (flag)
        {
            base.FindChild("boss_tips", false, true).SetActive(false);
        }
        else
        {
            base.FindChild("boss_tips", false, true).SetActive(true);
        }
    }

    protected override void OnClick(string id)
    {
        // Clicks under the shared key "yewai_enter_click" are dropped if they fall within 1000 ms
        // of the last one.
        bool flag = !TimeUtils.CheckFreq("yewai_enter_click", 1000);
        if (flag)
        {
            return;
        }
        if (id.StartsWith("yewai_cost1"))
        {
            PluginMM.team.EnterDirect(5, 0);
        }
        else if (id.StartsWith("my_team_boss"))
        {
            PluginMM.team.ShowTeamList(5, 0);
        }
        else if (id.StartsWith("yewai_toplist"))
        {
            PluginMM.toplist.ShowToplistCommonPanel(10);
        }
        else if (id.StartsWith("yewai_cost2"))
        {
            PluginMM.team.EnterDirect(4, 0);
        }
        else if (id.StartsWith("my_team"))
        {
            PluginMM.team.ShowTeamList(4, 0);
        }
        else if (id == "boss_tips")
        {
            // ConnectedCallBack is passed as the callback, so entering game 25 is left to that
            // callback rather than done here.
            PluginMM.dynamic_pk.ConnectPkServer(25, new Action(this.ConnectedCallBack));
        }
        else if (id == "yewai_help")
        {
            LinweiYewaiHelpPanel.ShowHelp();
        }
        else if (id == "yewai_bossHelp")
        {
            LinweiBossHelpPanel.ShowHelp();
        }
    }

    private void ConnectedCallBack()
    {
        PluginMM.dynamic_pk.EnterGame(25, false);
    }

    /// <summary>
    /// The list is left unchanged; this only recomputes the dot.
    /// </summary>
    protected override void ModifyFlags(List<mygui2.FlagInfo> list)
    {
        YewaiEnterUILogic.CheckRedDot();
    }

    public static void CheckRedDot()
    {
        bool flag3 = false;
        bool flag = PluginMM.func_open.IsFuncOpen(48);
        if (flag)
        {
            PackCounters.counter counter = PluginMM.counter.GetCounter(0x13);
            bool flag2 = counter != null;
            if (flag2)
            {
                // Example: now_storeup_count 3 and count 1 give 2, which is not zero, so the dot
                // is set.
                uint num2 = counter.now_storeup_count - counter.count;
                flag = (num2 == 0u);
                if (!flag)
                {
                    flag3 = true;
                }
            }
        }
        // The second test runs only when the first did not already set the dot.
        flag = flag3;
        if (!flag)
        {
            flag = PluginMM.func_open.IsFuncOpen(110);
            if (flag)
            {
                PackCounters.counter counter4 = PluginMM.counter.GetCounter(0x29);
                PackCounters.counter counter3 = PluginMM.counter.GetCounter(0x2a);
                // Either counter being strictly below its storeup count sets the dot; equal values
                // do not.
                bool count = counter4.count < counter4.now_storeup_count || counter3.count < counter3.now_storeup_count;
                if (count)
                {
                    flag3 = true;
                }
            }
        }
        WanfaMainPanel.AddLeftFlags("yewai1vs1", flag3);
    }
}
