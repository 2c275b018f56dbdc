/*
 * Lists the pre-match members from the model's PrepareInfo, refreshing on EventPrepareInfoUpdate
 * while the panel is shown and once when it opens. Each list item shows the member's nickname,
 * plus a localized suffix for rounds 1 and 2, styled by whether the member has entered.
 */
using System.Collections.Generic;
using UnityEngine;
using PackBestTeam;
using mygui2;

using BT_ENCODE_key=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ;
public class BT_juesai_prepare_left_panel : mygui2.MyPanel2
{
    protected override void OnInit()
    {
        base.OnInit();
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        PluginMM.bt_js.model.EventPrepareInfoUpdate += UpdateInfo;
        UpdateInfo();
    }

    protected override void OnHide()
    {
        PluginMM.bt_js.model.EventPrepareInfoUpdate -= UpdateInfo;
    }

    public void UpdateInfo()
    {
        var info = PluginMM.bt_js.model.PrepareInfo;
        // A null PrepareInfo leaves the list as it was.
        if ( info != null )
        {
            UnityEngine.UI.List lstJoin = this.FindChild<UnityEngine.UI.List>(BT_ENCODE_key.AiVF0Wc6T(261938),false,true);
            lstJoin.UpdateItems(info.pre_members, OnInitMember, 0);
        }
    }

    private void OnInitMember(GameObject item, js_pre_member_info info)
    {
        UnityEngine.UI.TextStyleId style = UnityEngine.UI.TextStyleId.Style301;
        // Entered members get Style501 and all others keep Style301.
        if ( info.is_entry )
        {
            style = UnityEngine.UI.TextStyleId.Style501;
        }
        string str = info.nick;
        // Rounds other than 1 and 2 show only the nickname.
        if ( info.round == 1 )
        {
            str +=  Lang.GetString(BT_ENCODE_key.AiVF0Wc6T(650158));
        }
        else if ( info.round == 2 )
        {
            str += Lang.GetString(BT_ENCODE_key.AiVF0Wc6T(650206));
        }
        mygui_ext.SetTextAndStyle(item, BT_ENCODE_key.AiVF0Wc6T(18962), str, style);
    }
}
