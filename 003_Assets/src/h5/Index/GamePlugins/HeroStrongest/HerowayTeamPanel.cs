/*
 * Panel that swaps two sprites depending on whether the player has team info, and shows the reward
 * button when the model has data from the previous period. It subscribes to the model's team
 * update event in OnInit, unsubscribes in OnTerm, and redraws on show and on each update.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class HerowayTeamPanel : MyPanel2
{
    ///<summary> 用于表示自己的选中菜单项的id，进行赋值后可在panel中指定 </summary>
    public string select_menu;

    ///<summary> 全局排行榜第一名 </summary>
    private HerowayRankLogic m_global;

    ///<summary> 区服排行榜第一名 </summary>
    private HerowayRankLogic m_local;

    ///<summary> 我的排行 </summary>
    private HerowayMyLogic m_my;

    ///<summary> 上期冠军 </summary>
    private HerowayRankLogic m_last;

    protected override void OnInit()
    {
        // Each rank logic gets its own toplist type, so local, global and last-period rankings
        // read separate lists.
        m_local.toplist_type = 52;
        m_global.toplist_type = entity.ToplistDefs.TOPLIST_SORT_ID_HEROWAY_PK;
        m_last.toplist_type = entity.ToplistDefs.TOPLIST_SORT_ID_HEROWAY_PK_LAST;
        PluginMM.heroway.model.OnTeamupdate += updateview;
    }

    protected override void OnTerm()
    {
        // Removes the handler added in OnInit so a terminated panel is no longer called.
        PluginMM.heroway.model.OnTeamupdate -= updateview;
    }

    protected override void OnInitComp(string id)
    {
        // Only the toggle group component receives the preselected menu item.
        if (id != "ToggleGroupSample")
            return;

        (_cur_sender as ToggleGroup).SelectItemById(select_menu);
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
        // Updates while hidden are skipped, because OnShow redraws anyway.
        if (!Visible)
        {
            return;
        }

        PackHeroWay.team_detail_info my_team_info = PluginMM.heroway.model.my_teaminfo;

        // Non-null team info selects the first sprite pair, and null selects the second.
        if (my_team_info != null)
        {
            mygui_ext.SetSprite(FindChild("BtngroupUp/Panel/btngroup", false), "UI/common/btn/84.strokeY1");
            mygui_ext.SetSprite(FindChild("btn_startTeam/Image", false), "UI/common/1");
        }
        else
        {
            mygui_ext.SetSprite(FindChild("BtngroupUp/Panel/btngroup", false), "UI/common/btn/74.strokeY1");
            mygui_ext.SetSprite(FindChild("btn_startTeam/Image", false), "UI/common/2");
        }

        SetActive("reward_button", PluginMM.heroway.model.has_last_data);
    }

    protected override void OnClick(string id)
    {
    }

    protected override void OnChange(string id)
    {
    }
}
