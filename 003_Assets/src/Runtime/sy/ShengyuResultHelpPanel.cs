/*
 * Shows an end-of-match ranking list and lets the player leave the scene from it. When the panel
 * is shown, it reads the rank entries from the shared model, sorts them by ascending rank and
 * passes each entry to OnInitItem to fill one row. A help button opens a separate help panel. Both
 * the close button and the back key leave the current scene behaviour.
 */
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class ShengyuResultHelpPanel : MyPanel2
{
    public static void ShowHelp()
    {
        // Each call builds a new help panel instance instead of reusing one.
        ShengyuResultHelpPanel panel = new ShengyuResultHelpPanel();
        panel.Show();
    }
}

public class ShengyuResultPanel : MyPanel2
{
    ShengYuModel _model;
    List _item_list;

    protected override void OnInit()
    {
        base.OnInit();

        // OnShow reads this model, so OnInit must have run before the panel is shown.
        _model = PluginMM.sheng_yu.model;

        _item_list = FindChild<List>("item_list");
    }

    protected override void OnShow()
    {
        List<PackShenYuWar.ShenYuWarEndRankInfo> array = null;
        // If there is no result or no ranks, an empty list is used, so UpdateItems still runs and
        // shows no rows.
        if (_model.Result != null && _model.Result.ranks != null)
        {
            array = _model.Result.ranks;
        }
        else
        {
            array = new List<PackShenYuWar.ShenYuWarEndRankInfo>();
        }

        // Sorting works in place, so it also reorders the list held by the model.
        array.Sort(delegate(PackShenYuWar.ShenYuWarEndRankInfo a, PackShenYuWar.ShenYuWarEndRankInfo b)
        {
            // Ascending order: with ranks 3 and 1, the comparison gives 2, so rank 1 is listed
            // first.
            return a.rank - b.rank;
        });

        _item_list.UpdateItems(array, OnInitItem);
    }
    void OnInitItem(GameObject item, PackShenYuWar.ShenYuWarEndRankInfo data)
    {
        UnityEngine.UI.TextStyleId name_style = TextStyleId.NAME_OTHER;
        // The local player's row uses the self name style for the rank, nick and score fields.
        bool is_self = data.unique_key == PluginMM.role.model.role.unique_key;
        if (is_self)
        {
            name_style = TextStyleId.NAME_SELF;
        }
        mygui_ext.SetTextAndStyle(item, "rank", data.rank.ToString(), name_style);
        mygui_ext.SetTextAndStyle(item, "nick", data.nick.ToString(), name_style);
        mygui_ext.SetTextAndStyle(item, "score", data.score.ToString(), name_style);

        // With no gang name, the badge is hidden even if badge_id is set.
        if (string.IsNullOrEmpty(data.gangname))
        {
            mygui_ext.SetText(item, "gangname", Lang.GetString("shengyu_result_no_gang"));
            mygui_ext.SetActive(item, "badge", false, true);
        }
        else
        {
            mygui_ext.SetText(item, "gangname", data.gangname);

            if (data.badge_id > 0)
            {
                mygui_ext.SetActive(item, "badge", true, true);
                mygui_ext.SetSprite(mygui_ext.FindChild(item, "badge_icon"), GangUtil.GetBadgeSpriteId_HeadInfo(data.badge_id));

                // The vip marker is only updated when a badge is shown.
                mygui_ext.SetActive(item, "sp_vip", data.viplv == 1, true);
            }
            else
            {
                mygui_ext.SetActive(item, "badge", false, true);
            }
        }

        string desc = "";
        // This scene uses a different format string that takes an extra killfire argument.
        if (PluginMM.scene.model.scene_id != 90020)
        {
            desc = string.Format(Lang.GetString("shengyu_result_kill_baqi_1"), data.killedtotal, data.killcommon, data.killbazhu, data.killhuangguang);
        }
        else
        {
            desc = string.Format(Lang.GetString("shengyu_result_kill_baqi_2"), data.killedtotal, data.killcommon, data.killbazhu, data.killhuangguang, data.killfire);
        }

        if (is_self)
        {
            desc = string.Format("{0}", desc);
        }
        
        mygui_ext.SetText(item, "desc_kill", desc);
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_close")
        {
            // The panel is hidden before the scene behaviour is left.
            Hide();
            PluginMM.scene.LeaveCurrentBehaviour();
            return;
        }

        if (id == "btn_help")
            ShengyuResultHelpPanel.ShowHelp();
    }
    public override bool OnPressBack()
    {
        // Unlike the close button, the back key leaves the behaviour without calling Hide.
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
}
