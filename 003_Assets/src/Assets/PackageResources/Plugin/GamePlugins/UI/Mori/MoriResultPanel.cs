/*
 * Shows the end-of-event ranking from the shared Mori model as a list sorted by rank, with the
 * local player's row highlighted. OnInit caches the list widget and model, OnShow sorts the ranks
 * and fills the list, and OnInitItem fills each row. Closing the panel or pressing back leaves the
 * current scene behaviour.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using PackFinalWar;

public class MoriResultPanel : MyPanel2
{
    MoriModel _model;
    UnityEngine.UI.List _item_list;
     [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnInit()
    {
        base.OnInit();
        _item_list = FindChild<UnityEngine.UI.List>("list");
        _model = PluginMM.mori.model;
    }
     [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnShow()
    {
        List<FinalWarEndRankInfo> rank;
        // With no result or no ranks, an empty list is passed on, so the list widget still gets
        // updated.
        if (_model.Result == null || _model.Result.ranks == null) { 
            rank = new List<FinalWarEndRankInfo>();
        }
        else
        {
            rank = _model.Result.ranks;
        }
        // The sort is in place, so when ranks exist it reorders the model's own list. Ranks run
        // ascending, e.g. 3, 1, 2 becomes 1, 2, 3.
        rank.Sort((a,b)=>(a.rank-b.rank));
        _item_list.UpdateItems<FinalWarEndRankInfo>(rank, OnInitItem);
    }
     [MethodImpl(MethodImplOptions.NoInlining)]void OnInitItem(GameObject item, FinalWarEndRankInfo data)
    {
        // A row counts as the player's own when its gcid equals the local role's gcid. That row
        // gets the green text style and a green-coloured kill line.
        bool isself = data.gcid == PluginMM.role.model.role.gcid;
        TextStyleId style = TextStyleId.WINDOW_COM;
        if (isself)
        {
            style = TextStyleId.Green_SS;
        }
        string kill = string.Format("驻守：{0} 天  杀敌：{1}/{2}/{3} 害虫", data.killedtotal, data.killcommon, data.killgod, data.killhuangguang);
        if (isself)
        {
            // The kill line is set with SetText rather than a text style, so it is tinted with an
            // inline colour tag instead.
            kill = string.Format("<color=#00ff00>{0}</color>", kill);
        }
        item.SetText("txt_kill", kill);
        item.SetTextAndStyle("txt_name", data.nick.ToString(), style);
        
        item.SetTextAndStyle("txt_rank", data.rank.ToString(), style);
        item.SetTextAndStyle("txt_score", data.score.ToString(), style);
        // With no gang name, the row shows localized placeholder text and hides the badge
        // background.
        if (string.IsNullOrEmpty(data.gangname))
        {
            item.SetText("txt_gang", Lang.GetString("无帮派"));
            item.SetActive("img_gang_bg", false);
        }
        else
        {
            item.SetText("txt_gang", data.gangname);
            // The badge and VIP marker are set only when badge_id is positive. With badge_id 0 the
            // background is hidden and img_vip is not changed.
            if (data.badge_id > 0)
            {
                item.SetActive("img_gang_bg", true);
                GameObject obj = item.FindChild("img_gang_icon");
                obj.SetSprite(GangUtil.GetBadgeSpriteId_HeadInfo(data.badge_id));
                item.SetActive("img_vip", data.viplv == 1);
            }
            else {
                item.SetActive("img_gang_bg", false);
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnClick(string id)
    {
        switch (id)
        {
            case "bt_close":
                {
                    Hide();
                    // Closing hides the panel, then leaves the current scene behaviour.
                    PluginMM.scene.LeaveCurrentBehaviour();
                    break;
                }
            case "bt_help":
                {
                    MoriResultHelpPanel.ShowHelp();
                }
                break;

        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]public override bool OnPressBack()
    {
        // The back press leaves the behaviour without calling Hide, unlike the close button.
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
}
