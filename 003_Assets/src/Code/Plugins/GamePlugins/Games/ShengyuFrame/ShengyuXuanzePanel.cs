/*
 * Shows a pick list of candidate roles for one of three guess slots and hands the chosen role back
 * to the caller. ShowXuanzePanel stores the slot number, the callback and the role keys already
 * picked for all three slots, then shows the panel. While shown, the panel listens to the model's
 * role-list update event and redraws every row. Roles already picked for the other two slots show
 * a label instead of a toggle. Confirming requires exactly one checked row; that row's data and
 * the slot number go to the callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PackShenYuGuess;
using UnityEngine.UI;
using mygui2;

public class ShengyuXuanzePanel : MyPanel2
{
    /// <summary>
    /// Slot this panel picks for, expected to be 1, 2 or 3; HasBeenChoose uses it to decide which
    /// stored keys count as taken.
    /// </summary>
    int _param;
    string _key1;
    string _key2;
    string _key3;
    Action<ShenYuGuessTarget, int> _call_back;
    UnityEngine.UI.List _item_list;

    #region system method
    public static void ShowXuanzePanel(Action<ShenYuGuessTarget, int> call_back, int param, string role1, string role2, string role3)
    {
        // If the model has no list yet, it is asked to get one; the panel still opens, UpdateUI
        // draws nothing until the list is set, and the update event subscribed in OnShow redraws
        // it.
        if (PluginMM.sheng_yu.model.XiazhuRoleList == null)
        {
            PluginMM.sheng_yu.model.GetXiazhuRolelist();
        }
        var _panel = new ShengyuXuanzePanel();
        _panel._param = param;
        _panel._call_back = call_back;
        _panel._key1 = role1;
        _panel._key2 = role2;
        _panel._key3 = role3;
        _panel.Show();
    }
    protected override void OnInit()
    {
        _item_list = FindChild<UnityEngine.UI.List>("item_list");

        base.OnInit();
    }

    protected override void OnShow()
    {
        // Subscribing before the first draw means a list that arrives later still fills the rows;
        // OnHide removes the handler so a hidden panel is not redrawn.
        PluginMM.sheng_yu.model.EventCaixiangRolelistUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.sheng_yu.model.EventCaixiangRolelistUpdate -= UpdateUI;
    }
    #endregion

    void UpdateUI()
    {
        if (PluginMM.sheng_yu.model.XiazhuRoleList == null)
            return;

        _item_list.UpdateItems(PluginMM.sheng_yu.model.XiazhuRoleList.ch_list, OnInitItem);
    }


    void OnInitItem(GameObject item, ShenYuGuessTarget info)
    {
        mygui_ext.SetText(item, "txt_nick", Lang.GetString("SHENYU_ROLE_INFO", info.ch_nick + " " + info.level, info.fc));
        string _head_url = PluginMM.role.model.GetHeadPath(info.head_id ?? 0, info.prof, info.gender);
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "head_img", false, true), _head_url);

        Toggle toggle2 = mygui_ext.FindChild<Toggle>(item, "toggle", false, true);
        // Each redraw clears every row's toggle, so a list refresh drops any selection not yet
        // confirmed.
        toggle2.isOn = false;

        // Top three ranks use a sprite badge whose name ends in the rank, for example rank 2 gives
        // "shengyu.paixing.1_2_2"; any other rank is shown as plain text.
        if (info.rank <= 3)
        {
            mygui_ext.SetActive(item, "Panel_index", true);
            mygui_ext.SetActive(item, "txt_rank", false);
            mygui_ext.SetSprite(item, "Panel_index", "shengyu.paixing.1_2_" + info.rank);
        }
        else
        {
            mygui_ext.SetActive(item, "Panel_index", false);
            mygui_ext.SetActive(item, "txt_rank", true);
            mygui_ext.SetText(item, "txt_rank", info.rank.ToString());
        }

        if (!HasBeenChoose(info.unique_key))
        {
            mygui_ext.SetActive(item, "txt_no_caji", false);
            mygui_ext.SetActive(item, "toggle", true);
            // The row data is stored in both branches, because OnClick reads it back with GetData
            // from the checked row.
            mygui_ext.SetData(item, info);
        }
        else
        {
            mygui_ext.SetActive(item, "txt_no_caji", true);
            mygui_ext.SetActive(item, "toggle", false);
            mygui_ext.SetData(item, info);
            mygui_ext.SetText(item, "txt_no_caji", Lang.GetString("SHENYU_TOGGLE_1"));
        }
    }

    #region mygui_handle
    /// <summary>
    /// A key counts as taken when it matches either of the other two slots' keys; for example with
    /// _param 2 a role equal to _key1 is taken, while matching _key2 is not. Any _param outside 1
    /// to 3 marks nothing as taken.
    /// </summary>
    bool HasBeenChoose(string uni_key)
    {
        if (_param == 1)
            return uni_key == _key2 || uni_key == _key3;
        else if (_param == 2)
            return uni_key == _key1 || uni_key == _key3;
        else if (_param == 3)
            return uni_key == _key1 || uni_key == _key2;

        return false;
    }

    /// <summary>
    /// On a change from a toggle, every row's toggle is switched off first.
    /// </summary>
    protected override void OnPreChange(string id)
    {
        if (id != "toggle")
            return;
        for (int i = 0; i < _item_list.ItemCount; i++)
        {
            var item = _item_list.GetItem(i);
            var chk = mygui_ext.FindChild<UnityEngine.UI.Toggle>(item, "toggle");
            chk.isOn = false;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "txt_ok")
        {
            ShenYuGuessTarget submit_target = null;
            int i = 0;
            while (i < _item_list.ItemCount)
            {
                var item = _item_list.GetItem(i);
                var chk = mygui_ext.FindChild<UnityEngine.UI.Toggle>(item, "toggle");
                if (!chk.isOn)
                {
                    i++;
                    continue;
                }

                // A second checked row stops the submit with a tip instead of picking one of them.
                if (submit_target != null)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("SHENYU_CHOOSE2_CONFIRM"), false, false);
                    return;
                }

                ShenYuGuessTarget target = mygui_ext.GetData(item) as ShenYuGuessTarget;
                Assert.AssertTrue(target != null);
                submit_target = target;
                i++;
            }
            // With nothing checked, a different tip is shown and the panel stays open.
            if (submit_target == null)
            {
                BaseMM.notice.ShowTip(Lang.GetString("SHENYU_CHOOSE1_CONFIRM"), false, false);
                return;
            }
            if (_call_back != null)
            {
                _call_back(submit_target, _param);
            }
            // The panel closes only after a successful pick; if no callback was given it still
            // closes.
            Hide();
        }
    }
    #endregion
}
