/*
 * Entry panel for a timed mode with two role buttons. OnShow assigns level and role-attribute
 * sprites from the sheng_yu resource bundle. A click other than close passes three checks in
 * order: the server time must be inside the model's open window, the player must hold any title
 * from 1601 to 1606, and the player must hold the three titles tied to the chosen role. When all
 * pass, a bless panel opens, and its callback enters the game id for that role.
 */
using System.Text;
using UnityEngine;

public class ShengyuEnterPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Set in OnInit and read by OnClick for the open window, so OnInit must run before any click.
    /// </summary>
    private ShengYuModel _model;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.sheng_yu.model;//生与圣域数据
    }

    protected override void OnShow()
    {

        mygui_ext.SetSprite(base.FindChild("Panel_MagicTeam/level_slp_1", false, true), "sheng_yu.resbundle:1");//等级1  
        mygui_ext.SetSprite(base.FindChild("Panel_MagicTeam/level_slp_2", false, true), "sheng_yu.resbundle:2");//等级2 
        mygui_ext.SetSprite(base.FindChild("Panel_MagicTeam/level_slp_3", false, true), "sheng_yu.resbundle:3");//等级3        
        mygui_ext.SetSprite(base.FindChild("Panel_MagicTeam/level_slp_4", false, true), "sheng_yu.resbundle:4");//等级4 

        //花夜 幻术师
        mygui_ext.SetSprite(base.FindChild("Panel_MagicTeam/RolePanel/sl_IllusionistBtn/slp_attribute/slp_Bg",false, true), "sheng_yu.resbundle:28");//幻术师(属性背景) 
        mygui_ext.SetSprite(base.FindChild("Panel_MagicTeam/RolePanel/sl_IllusionistBtn/slp_attribute/slp_Bg/img_attribute",false,true), "sheng_yu.resbundle:23");//幻术师(属性)
    }

    protected override void OnHide()
    {
        if (!PluginMM.sheng_yu.IsCurrentShengyuScene())
            PluginMM.dynamic_pk.Disconnect();            
    }

    protected override void OnClick(string id)
    {
        if (id == "sl_BgClsBtn")
        {
            // Returning here lets the close button skip the time and title checks.
            Hide();
            return;
        }

        int cur_server_time = TimeUtils.GetServerTimeSec();
        // Both bounds are inclusive: with prepare_time 1000 and finish_time 2000, seconds 1000
        // through 2000 count as open and 2001 does not.
        bool isOpen = (cur_server_time >= _model.TimeInfo.prepare_time)&&(cur_server_time <= _model.TimeInfo.finish_time);
        if (!isOpen)
        {
            BaseMM.notice.ShowTip(Lang.GetString("WZ_FE_LANG_19001112"), false);
            return;
        }

        // Any one of the six titles passes this general check; the switch then narrows it to the
        // role's three.
        bool hasTitle = PluginMM.title.model.isHave(1601) || PluginMM.title.model.isHave(1602) || PluginMM.title.model.isHave(1603)
            || PluginMM.title.model.isHave(1604) || PluginMM.title.model.isHave(1605) || PluginMM.title.model.isHave(1606);
        if (!hasTitle)
        {
            BaseMM.notice.ShowTip(Lang.GetString("WZ_FE_LANG_19001113"), false);
            return;
        }

        // Ids other than these two cases do nothing once both checks pass.
        switch(id)
        {
            case "sl_IllusionistBtn"://幻术师
                // Only titles 1601 to 1603 allow this role, so a player holding only 1604 to 1606
                // gets a different tip here.
                if (!(PluginMM.title.model.isHave(1601) || PluginMM.title.model.isHave(1602) || PluginMM.title.model.isHave(1603)))
                {
                    BaseMM.notice.ShowTip(Lang.GetString("WZ_FE_LANG_19001098"), false);
                    return;
                }
                // EnterGame(90002) runs only inside the callback given to the bless panel, not
                // when the button is clicked.
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.ShenYuWar, () =>
                {
                    PluginMM.dynamic_pk.EnterGame(90002, false);
                });
                break;
            case "sl_LightprintBtn"://光迹行走者
                if (!(PluginMM.title.model.isHave(1604) || PluginMM.title.model.isHave(1605) || PluginMM.title.model.isHave(1606)))
                {
                    BaseMM.notice.ShowTip(Lang.GetString("WZ_FE_LANG_19001099"), false);
                    return;
                }
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.ShenYuWar, () =>
                {
                    PluginMM.dynamic_pk.EnterGame(90003, false);
                });
                break;
        }
    }

}
