/*
 * Shows the result of a finished Babel floor from the message stored in result: a headline chosen
 * by how the floor ids changed, a reward list, and an optional continue button. OnInit caches the
 * list before OnShow fills it; OnClick either starts the next fight or leaves the current
 * behaviour, then hides.
 */
#region

using System.Collections.Generic;
using PackBabel;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

#endregion

public class BabelPassPanel : MyPanel2 {
    private List _item_list;
    /// <summary>
    /// Must be set before showing; OnShow logs an error and draws nothing when it is null.
    /// </summary>
    public M2C_BABEL_FINISH result;

    public override void OnCollectDepends(ResPack pack) {
        pack.AddItems("MyGUIRaw_BabelPassPanel");
    }

    protected override void OnInit() {
        base.OnInit();
        _item_list = FindChild<List>("treasure/scv_reward_item");
    }

    protected override void OnShow() {
        if (result == null) {
            Log.LogError("no result!");
            return;
        }

        // The first matching case wins: a jump over more than one floor (old 5, new 8) names the
        // new floor, then multi, then first clear, then a plain repeat.
        if (result.new_babel_id - result.old_babel_id > 1) {
            SetText("level_num", Lang.GetString("babel_pass_new_level", result.new_babel_id));
        }
        else if (result.is_multi) {
            SetText("level_num", Lang.GetString("babel_pass_add_panda", DB.BabelBaseMap[result.old_babel_id].multi));
        }
        else if (result.is_first) {
            SetText("level_num", Lang.GetString("babel_pass_add_level", result.old_babel_id));
        }
        else {
            SetText("level_num", Lang.GetString("babel_pass_old_level", result.old_babel_id));
        }

        List<Equip> equips = result.equips;

        // A first clear appends an entry with the fixed id 21011702 and the floor's first_win_gold
        // count to the result's own equip list.
        if (result.is_first) {
            int first_win_gold = DB.BabelBaseMap[result.old_babel_id].first_win_gold;
            var equip = new Equip();
            equip.equip_id = 21011702;
            equip.equip_num = first_win_gold;
            equips.Add(equip);
        }

        _item_list.UpdateItems(equips, OnInitItem);

        bool pass = result.old_babel_id != BabelControl.MAX_LEVEL;
        if (pass) {
            SetActive("continue", true);
            GameObject comment_txt = FindChild("txt_comment", false);
            comment_txt.SetText(Lang.GetString("babel_fast_pass_level"));
        }
        else {
            SetActive("continue", false);
        }

        PackCounters.counter counter = PluginMM.counter.GetCounter(31);

        // Counter 31 can override the check above: when now_storeup_count equals count, continue
        // is hidden even below MAX_LEVEL.
        if (counter.now_storeup_count - counter.count != 0) {
            return;
        }

        SetActive("continue", false);
    }

    private void OnInitItem(GameObject item, Equip info) {
        item.SetEquipItemUI(info.equip_id, info.equip_num, true);
    }

    protected override void OnClick(string id) {
        switch (id) {
            case "continue":
                PluginMM.babel.model.StartPk();
                Hide();
                break;
            case "pass":
            case "btn_get":
                PluginMM.scene.LeaveCurrentBehaviour();
                Hide();
                break;
        }
    }
}
