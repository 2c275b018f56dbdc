/*
 * Shows a log of random reward results for one log type, with one row per entry giving the
 * player's nick, the obtained item's name coloured by its quality, the count and the time.
 * ShowLogs stores the type before calling Show, because OnShow, OnClick and the row callback all
 * read it. OnShow subscribes UpdateList to the model's random-log update event and OnTerm removes
 * it, so the list is rebuilt each time the model raises that event while the panel is open.
 * UpdateList switches between the item list and a "NoItem" placeholder and fills rows through
 * OnInitLogItem.
 */
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class RewardLogPanel : MyPanel2
{
    private List _item_list;
    // log type.
    private int _log_type;

    /// <summary>
    /// The type is assigned before Show so that OnShow already sees it when it decides on the help
    /// icon and loads the log.
    /// </summary>
    new public static RewardLogPanel ShowLogs(int log_type)
    {
        var p = new RewardLogPanel();
        p._log_type = log_type;
        p.Show();
        return p;
    }

    protected override void OnInit()
    {
        base.OnInit();

        _item_list = FindChild<List>("ItemList");
    }

    protected override void OnTerm()
    {
        PluginMM.reward_ctrl.model.EventRandomLogUpdate -= this.UpdateList;
    }

    protected override void OnShow()
    {
        GameObject item = null;
        bool not_jp = false;

        PluginMM.reward_ctrl.model.EventRandomLogUpdate += this.UpdateList;

        // The help icon is activated only for type 1 on a JP build; for type 1 elsewhere, and for
        // every other type, it is left as it was.
        if (_log_type == 1)
        {
            not_jp = !BaseApp.IsJP;
        }
        else
        {
            not_jp = true;
        }

        if (!not_jp)
        {
            item = FindChild("HelpIcon", false, false);

            if (item != null)
            {
                item.SetActive(true);
            }
        }

        UpdateList();
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
        case "HelpIcon":
            {
                bool not_jp = false;
                // Repeats the OnShow rule, so a click on the help icon does nothing unless the
                // type is 1 and the build is JP.
                if (_log_type == 1)
                {
                    not_jp = !BaseApp.IsJP;
                }
                else
                {
                    not_jp = true;
                }

                if (not_jp)
                {
                    return;
                }

                // 显示帮助说明。
                CommonHelpPanel.ShowHelp(Lang.GetString("IDS_LOTTERY_LOG"), TextAnchor.UpperLeft);
            }
            break;
        default:
            break;
        } // switch.
    }

    void UpdateList()
    {
        var items = PluginMM.reward_ctrl.model.GetRandomLog(_log_type);

        // A null result and an empty list are both treated as no data.
        if (items != null && items.Count > 0)    // 有数据。
        {
            // 显示项目列表。
            FindChild("ItemList", false, true).SetActive(true);
            // 隐藏无数据。
            FindChild("NoItem", false, true).SetActive(false);
            // Each log entry is passed with its row object to OnInitLogItem, which fills that row.
            _item_list.UpdateItems<PackShop.random_log>(items, OnInitLogItem);
        }
        else
        {
            // 隐藏项目列表。
            FindChild("ItemList", false, true).SetActive(false);
            // 显示无数据。
            FindChild("NoItem", false, true).SetActive(true);
            // 清空原来缓冲条目。
            _item_list.RemoveAllItems();
        }
    }

    void OnInitLogItem(GameObject item, PackShop.random_log log)
    {
        var quality = 0;
        string name = null;

        // Types 1 and 2 look up geted_id in the pet table, and types 3 to 6 look it up in the
        // equipment table, each with its own quality-to-colour mapping; any other type leaves the
        // name null and the quality 0.
        switch (_log_type)
        {
        case 1:
        case 2:
                {
                    PetBase pb = DB.PetBaseMap[log.geted_id];
                    name = pb.nick;
                    quality = pb.quality;
                    TextStyleId petColor = PetUIExt.GetPetnameTextStyleColor(quality);
                    name = HtmlUtils.SetColor(name, petColor);
                }
                break;
        case 3:
        case 4:
        case 5:
        case 6:
                {
                    EquipBase eb = DB.EquipBaseMap[log.geted_id];
                    name = eb.title;
                    quality = eb.quality;
                    TextStyleId qualityColor = EntityUtils.GetColorStyleByQuality(quality);
                    name = HtmlUtils.SetColor(name, qualityColor);
                }
                break;
        default:
            break;
        }

        // The format string receives the player's nick, the coloured item name and the obtained
        // count, in that order.
        item.FindChild("Log").SetTextAndActive(
            Lang.GetString("IDS_PRIZE_LOG",
                log.nick,
                name,
                log.geted_num));

        // The log's timestamp is converted to a DateTime and then to display text.
        item.FindChild("Time").SetTextAndActive(TimeUtils.DateTimeToDisplayStr(TimeUtils.GetTimeFromStamp(log.timestamp)));
    }
}
