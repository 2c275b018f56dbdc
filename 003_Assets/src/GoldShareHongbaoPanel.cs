/*
 * Shows the result of opening a red packet: a list of who received how much, plus summary texts.
 * ShowHongbaoResult creates a fresh panel per result and shows it. OnShow then picks the item
 * entry used for amounts, fills the list through OnInitItem, and chooses between two summary
 * widgets. OnInitItem also records the local player's amount in _self_gold, which OnShow reads
 * after the list update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;
using GamePlugins;



/// <summary>
/// 红包领取结果
/// </summary>
public class GoldShareHongbaoPanel : MyPanel2
{
    /// <summary>
    /// Set only by ShowHongbaoResult before Show; OnShow reads it without a null check, so the
    /// panel must be opened through that method.
    /// </summary>
    private PackChatHongBao.B2C_OPEN_HONGBAO _result;
    private List _item_list;
    /// <summary>
    /// Local player's received amount; reset to 0 on each show and filled in by OnInitItem when a
    /// row belongs to the local role, so it stays 0 if the player is not in the list.
    /// </summary>
    private int _self_gold;
    private EquipBase _equipbase;


    public static void ShowHongbaoResult(PackChatHongBao.B2C_OPEN_HONGBAO result)
    {
        // A new instance per call, so each opened packet gets its own panel and result.
        GoldShareHongbaoPanel view = new GoldShareHongbaoPanel ();
        view._result = result;
        view.Show ();
    }


    protected override void OnInit()
    {
        _item_list = FindChild<List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261938), false, true);
    }

    protected override void OnTerm()
    {
    }


    protected override void OnShow()
    {
        _self_gold = 0;
        bool isBoolMoney = false;

        // An equip_id of 0 falls back to a fixed entry; the entry must be chosen before the list
        // update, since OnInitItem reads its rich_text.
        if (_result.equip_id != 0) {
            _equipbase = DB.EquipBaseMap [_result.equip_id];
        }
        else {
            _equipbase = DB.EquipBaseMap [21011486];
        }

        _item_list.UpdateItems<PackChatHongBao.HONGBAO_ITEM>(_result.items, OnInitItem, 0);

        // Example: hongbao_num 5 with 5 items and get_gold_num 0 takes this branch, showing the
        // first widget and a tip; with 3 items, or any nonzero get_gold_num, the other branch runs
        // instead.
        if (_result.items.Count == _result.hongbao_num && _result.get_gold_num == 0) {
            SetActive (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261958), true);
            SetActive (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261978), false);
            isBoolMoney = true;
            BaseMM.notice.ShowTip (Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261990)), false, false);
        }

        if (!isBoolMoney) {
            SetActive (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261958), false);
            SetActive (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261978), true);
            // Reads _self_gold, so this text depends on the list update above having run
            // OnInitItem.
            SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262040), Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262062), _equipbase.rich_text, _self_gold));
        }

        // Set in both branches, from the packet's total count.
        SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262106), Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262126), _result.hongbao_num));
    }

    protected override void OnHide()
    {
    }


    protected override void OnClick(string id)
    {
    }





    private void OnInitItem(GameObject item, PackChatHongBao.HONGBAO_ITEM info)
    {
        GameObject panel_human_list_text2 = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65028), false, true);

        TextStyleId name_type = TextStyleId.Yellow;

        // Rows whose gcid matches the local role are drawn in red and their amount is kept for the
        // summary; all others stay yellow.
        if (info.gcid == PluginMM.role.model.role.gcid) {
            name_type = TextStyleId.Red;
            _self_gold = info.gold_num;
        }

        mygui_ext.SetTextAndStyle (panel_human_list_text2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), info.nick, name_type);
        mygui_ext.SetTextAndStyle (panel_human_list_text2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216400), Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262174), _equipbase.rich_text, info.gold_num), name_type);
        // The extra child is shown only for rows flagged is_max_num.
        mygui_ext.SetActive (item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262218), info.is_max_num, true);
    }
}
