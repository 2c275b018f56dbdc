/*
 * Shows, for one goddess, a total count and a list of threshold rows taken from
 * DB.GoddessYifuDetailList. ShowPanel creates the panel, stores the goddess id and count, then
 * shows it, and OnShow calls UpdateUI. UpdateUI writes the total, filters the rows by goddess id
 * and binds each row to UpdateItems. Each row is colored by whether the stored count reaches its
 * threshold, and its text is built by GetStringWithParams.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using entity;

public class GoddessEnchongPanel : MyPanel2
{
    private int goddess_id;
    private int times;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        GameObject gameObject = base.FindChild("context_text", false, true);
        mygui_ext.SetText(gameObject, Lang.GetString("goddess_yifu_total", new object[]
        {
            this.times
        }));
        // Only rows whose goddess_id matches the stored id are listed; an id with no rows gives an
        // empty list.
        List<GoddessYifuDetail> goddessYifuList = DB.GoddessYifuDetailList.FindAll((GoddessYifuDetail x) => x.goddess_id == this.goddess_id);
        List list = base.FindChild<List>("#Page1.penal_bg/ScrollView/content", false, true);
        list.UpdateItems<GoddessYifuDetail>(goddessYifuList, new Action<GameObject, GoddessYifuDetail>(UpdateItems), 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateItems(GameObject item, GoddessYifuDetail data)
    {
        // A row counts as reached when the stored count is at least its threshold: with times 5, a
        // row needing 5 is green and one needing 6 is gray.
        bool flag = this.times >= data.times;
        Color color;
        if (flag)
        {
            color = Color.green;
        }
        else
        {
            color = Color.gray;
        }
        mygui_ext.SetTextAndColor(mygui_ext.FindChild(item, "need_val_text", false, true), "x" + data.times, color);
        // The open state picks desc_open over desc_close; both texts use the same desc_values and
        // the same threshold color.
        bool flag2 = PluginMM.func_open.IsFuncOpen(292);
        if (flag2)
        {
            mygui_ext.SetTextAndColor(mygui_ext.FindChild(item, "context_text", false, true), this.GetStringWithParams(data.desc_open, data.desc_values), color);
        }
        else
        {
            mygui_ext.SetTextAndColor(mygui_ext.FindChild(item, "context_text", false, true), this.GetStringWithParams(data.desc_close, data.desc_values), color);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GoddessEnchongPanel ShowPanel(int goddess_id, int times)
    {
        GoddessEnchongPanel goddessEnchongPanel = new GoddessEnchongPanel();
        // Both fields are set before Show, so UpdateUI reads them when OnShow runs.
        goddessEnchongPanel.goddess_id = goddess_id;
        goddessEnchongPanel.times = times;
        goddessEnchongPanel.Show();
        return goddessEnchongPanel;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetStringWithParams(string basestr, int[] x)
    {
        // The values fill placeholders {0} to {2} through string.Format, so "x{0}" with [3] gives
        // "x3"; four or more values give an empty string.
        bool flag = x.Length == 0;
        string result;
        if (flag)
        {
            result = basestr;
        }
        else
        {
            bool flag2 = x.Length == 1;
            if (flag2)
            {
                result = string.Format(basestr, x[0]);
            }
            else
            {
                bool flag3 = x.Length == 2;
                if (flag3)
                {
                    result = string.Format(basestr, x[0], x[1]);
                }
                else
                {
                    bool flag4 = x.Length == 3;
                    if (flag4)
                    {
                        result = string.Format(basestr, x[0], x[1], x[2]);
                    }
                    else
                    {
                        result = "";
                    }
                }
            }
        }
        return result;
    }
}
