using PackGangBattleNew;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
public class JuntuanToplistDetailPanel : MyPanel2
{
    /// <summary>
    /// Row container for the top list; it is looked up once in OnInit and refilled each time the
    /// panel is shown.
    /// </summary>
    private List _item_list;

    protected override void OnInit()
    {
        base.OnInit();
        _item_list = FindChild<List>("Content/ScrollRect/MemberList", false, true);
    }

    protected override void OnShow()
    {
        // The rows are rebuilt from the model on every show, so the panel reflects the current
        // local top list rather than what it showed last time.
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    private void UpdateUI()
    {
        B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL localTopList = PluginMM.gangbattlenew.model.LocalTopList;
        List<toplist_gang> mytop10 = localTopList.toplist;
        // A null list and an empty list both take the placeholder branch.
        bool flag = mytop10 != null && mytop10.Count > 0;
        if (!flag)
        {
            // Old rows are cleared so entries from an earlier show do not stay visible beside the
            // "none" placeholder.
            _item_list.RemoveAllItems(false);
            FindChild("Content/NoneToplist", false, true).SetActive(true);
        }
        else
        {
            FindChild("Content/NoneToplist", false, true).SetActive(false);
            // UpdateItems passes each entry and its row object to SetMemberItem.
            _item_list.UpdateItems<toplist_gang>(mytop10, new Action<GameObject, toplist_gang>(SetMemberItem), 0);
        }
        int num = localTopList.score;
        int num2 = localTopList.local_rank;
        // A local_rank of -1 selects the string with the score only; otherwise both are formatted,
        // e.g. score 120 and rank 5.
        if (num2 != -1)
        {
            SetText("Content/MyRank", Lang.GetString("#{1479950}", new object[]
            {
                num,
                num2
            }));
        }
        else
        {
            SetText("Content/MyRank", Lang.GetString("#{1479918}", new object[]
            {
                num
            }));
        }
    }

    private void SetMemberItem(GameObject go_member, toplist_gang top)
    {
        // Attaching the entry to the row lets the Join click in OnClick read it back with
        // FindData.
        go_member.SetData(top);
        SetMemberInfo(go_member, top);
    }

    private void SetMemberInfo(GameObject go_member, toplist_gang top)
    {
        SetRankInfo(go_member.FindChild("RankInfo", false, true), top.rank, top.rank);
        // A null or empty gang title falls back to a localized default name.
        string gangName = string.IsNullOrEmpty(top.gang_title) ? Lang.GetString("#{1492545}") : top.gang_title;
        go_member.SetText("ItemInfo/GangName", gangName);
        // The badge group is shown only for a positive badge id; a null or zero id hides
        // Groupinfo.
        bool flag = top.badge_id.HasValue && top.badge_id.Value > 0;
        if (flag)
        {
            GameObject gameObject = go_member.FindChild("Groupinfo", false, true);
            gameObject.SetActive(true);
            gameObject.SetSprite(GangUtil.GetBadgeSpriteId_HeadInfo(top.badge_id.Value));
            mygui_ext.SetActive(gameObject, "Target_Flag", top.type == 1, true);
        }
        else
        {
            mygui_ext.SetActive(go_member, "Groupinfo", false, true);
        }
        go_member.FindChild("Target_Flag", false, true).SetActive(top.rank % 2 == 1);
        GameObject iconObj = go_member.FindChild("ItemInfo/IconImg", false, true);
        // A gang id of zero or less hides the leader icon and shows localized placeholder text
        // instead of a captain nick.
        if (top.gang_id <= 0)
        {
            iconObj.SetActive(false);
            go_member.SetText("ItemInfo/LeaderName", Lang.GetString("#{NoGangLeader}"));
        }
        else
        {
            go_member.SetText("ItemInfo/LeaderName", top.captain_nick);
            if (top.captain_prof.HasValue)
            {
                iconObj.SetActive(true);
                string profIconName = EntityUtils.GetProfIconName(top.captain_prof.Value);
                iconObj.SetSpriteAndActive(profIconName);
            }
            else
            {
                iconObj.SetActive(false);
            }
        }
        go_member.SetText("ItemInfo/Integral", top.score.ToString());
        go_member.SetText("ItemInfo/PowerCount", top.fight_capacity.ToString());
    }

    /// <summary>
    /// Ranks 1 to 3 show the sprite GroupFlag_1 to GroupFlag_3 with blank text, while rank 7, for
    /// example, hides that sprite and shows "7". The change icon is hidden when oldrank is 999 or
    /// equals rank. When oldrank is 0 or rank is below oldrank, the first key is used; otherwise
    /// the second.
    /// </summary>
    private void SetRankInfo(GameObject go_item, int rank, int oldrank)
    {
        GameObject gameObject = go_item.FindChild("RankValueIcon", false, true);
        gameObject.SetActive(rank <= 3);
        bool flag = rank > 3;
        if (flag)
        {
            go_item.SetText(rank.ToString());
        }
        else
        {
            gameObject.SetSprite("GroupFlag_" + rank);
            go_item.SetText("");
        }
        bool unchanged = oldrank == 999 || oldrank == rank;
        if (unchanged)
        {
            go_item.FindChild("Icon", false, true).SetActive(false);
        }
        else
        {
            go_item.FindChild("Icon", false, true).SetSpriteAndActive(!(oldrank != 0 && rank >= oldrank) ? "#{1479702}" : "#{1479714}");
        }
    }

    protected override void OnClick(string id)
    {
        bool flag = id != null;
        if (flag)
        {
            bool flag2 = id == "Button_Cancel";
            if (flag2)
            {
                Hide();
            }
            else
            {
                bool flag3 = id == "Join";
                if (flag3)
                {
                    // FindData recovers the toplist_gang that SetMemberItem attached to the row.
                    toplist_gang data = _cur_sender.FindData<toplist_gang>();
                    int? num = data.gang_id;
                    // Gang info opens only when the gang id has a value.
                    if (num.HasValue)
                    {
                        GangControl gangControl = PluginMM.gang;
                        gangControl.ShowGangInfo(num.Value);
                    }
                }
            }
        }
    }
}
