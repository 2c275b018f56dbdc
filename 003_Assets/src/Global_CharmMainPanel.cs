/*
 * Chooses which tab of the panel's "tgl_menu" toggle group opens first, based on the role's gender
 * and the global charm status, and requests role info from the charm model whenever the panel is
 * shown.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

class Global_CharmMainPanel : MyPanel2, IfToplistSortId
{
    MoneyBarLogic _moneybar;
    ToplistCommonLogic _toplist_logic;

    Global_Charm_MeiLiBang_Logic _meilibang_logic;
    Global_Charm_MyGame_Logic _my_game_logic;

    public int cur_top_sort_id = 0;
    public int GetCurTopSortId()
    {
        return cur_top_sort_id;
    }

    protected override void OnInitComp(string id)
    {
        if (id == "tgl_menu")
        {
            var role = PluginMM.role.model.role;
            int status = PluginMM.global_charm.model.GetGlobalStatus();
            // A status of 2 locks the menu: gender 2 then opens "to_charm_locked", and any other
            // gender opens "to_meilibang".
            bool bLock = status == 2;
            string childid = "";

            if (role.gender == 2)    //百花仙子
                childid = bLock ? "to_charm_locked" : "to_meilibang";
            else
                childid = bLock ? "to_meilibang" : "to_charm_main";

            // Assumes the sender of the "tgl_menu" component is a ToggleGroup.
            var tgl = _cur_sender as ToggleGroup;
            tgl.SelectItemById(childid);
        }
    }

    protected override void OnShow()
    {
        PluginMM.global_charm.model.SendGetRoleInfo(0);
    }
}
