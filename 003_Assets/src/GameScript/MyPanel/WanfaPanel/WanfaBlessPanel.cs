/*
 * Shows one blessing entry, picked by wanfa_id, and lets the player activate its two buffs or
 * enter. The panel subscribes to the model's bless-update event in OnInit and unsubscribes in
 * OnTerm, and it redraws on show and on each update while visible. Titles and buff texts come from
 * the DB.WanfaBlessingMap row. The "NotOpen" view holds the free bless and the "Valid" view holds
 * the second bless, and each one swaps its task button for a buff icon once that bless is active.
 * Clicks either send SendActiveBless or invoke EnterCallback, sometimes after a confirmation
 * dialog.
 */
using System;
using entity;
using GamePlugins;
using mygui2;
using UnityEngine;

public class WanfaBlessPanel : MyPanel2
{
    /// <summary>
    /// Must be set before the panel is shown, because updateview indexes DB.WanfaBlessingMap with
    /// it.
    /// </summary>
    public int wanfa_id;
    /// <summary>
    /// Invoked on entering, either right away or after the player confirms the prompt.
    /// </summary>
    public Action EnterCallback;

    protected override void OnInit()
    {
        // Paired with the removal in OnTerm, so the model does not keep calling a terminated
        // panel.
        PluginMM.wanfa.model.OnBlessUpdate += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.wanfa.model.OnBlessUpdate -= updateview;
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
        // Updates can arrive while the panel is hidden; they are skipped here and OnShow redraws
        // instead.
        if (!base.Visible)
        {
            return;
        }
        WanfaMainModel model = PluginMM.wanfa.model;

        WanfaBlessing WBData = DB.WanfaBlessingMap[wanfa_id];

        // The closed text appears only when the row is the BossHome one and boss war is open; any
        // other id always shows its own title and description.
        bool showInfo = WBData.id != WanFaBlessDef.BossHome || !PluginMM.server_info.model.IsBossWarOpen();
        if (showInfo)
        {
            mygui_ext.SetText(FindChild("Title", false, true), WBData.title);
            mygui_ext.SetText(FindChild("Buff_Name", false, true), WBData.desc);
        }
        else
        {
            mygui_ext.SetText(FindChild("Title", false, true), Lang.GetString("#{507}"));
            mygui_ext.SetText(FindChild("Buff_Name", false, true), Lang.GetString("#{bless_closed_desc}"));
        }

        GameObject goView_unvalid = FindChild("NotOpen", false, true);
        mygui_ext.SetText(mygui_ext.FindChild(goView_unvalid, "Buff_Name", false, true), WBData.free_buffer_desc);
        mygui_ext.SetText(mygui_ext.FindChild(goView_unvalid, "Buff_New", false, true), WBData.free_buffer_desc_ex);
        // Passing true queries the free bless, and false (further down) queries the second one.
        bool isBless = model.isBlessActive(wanfa_id, true);
        mygui_ext.FindChild(goView_unvalid, "Task_Btn", false, true).SetActive(!isBless);
        mygui_ext.FindChild(goView_unvalid, "BuffIcon", false, true).SetActive(isBless);

        GameObject goView_valid = FindChild("Valid", false, true);
        mygui_ext.SetText(mygui_ext.FindChild(goView_valid, "Buff_Name", false, true), WBData.gold_buffer_desc);
        mygui_ext.SetText(mygui_ext.FindChild(goView_valid, "Buff_New", false, true), WBData.gold_buffer_desc_ex);
        bool isFreeTwoBuffValid = model.isBlessActive(wanfa_id, false);
        mygui_ext.FindChild(goView_valid, "Task_BtnTwo", false, true).SetActive(!isFreeTwoBuffValid);
        mygui_ext.FindChild(goView_valid, "BuffIcon", false, true).SetActive(isFreeTwoBuffValid);

        GameObject child2 = mygui_ext.FindChild(goView_valid, "buttons", false, true);
        int equipId = 21011273;
        int num = PluginMM.packageControl.model.GetEquipNumberByID(equipId, false);
        GameObject item = mygui_ext.FindChild(child2, "Item_Normal", false, true);
        // With none of the item held, the item box is hidden and the label shows its price; with
        // one or more, the box is shown and the label reads "x1".
        bool flag3 = num < 1;
        if (flag3)
        {
            item.SetActive(false);
            int equipPrice = PluginMM.equipControl.model.GetEquipPrice(equipId);
            mygui_ext.SetText(mygui_ext.FindChild(child2, "Label", false, true), TipsUtils.GetConsumeTipsicon(equipPrice, false));
        }
        else
        {
            item.SetActive(true);
            equip_ext.SetEquipBoxUI(item, equipId, 0L, 0, 2, true, false, true, -1);
            mygui_ext.SetText(mygui_ext.FindChild(child2, "Label", false, true), "x1");
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "Enter_Btn")
        {
            // If the free bless is already active, entering happens directly; otherwise the player
            // must confirm, and only the yes button enters.
            bool hasbought = PluginMM.wanfa.model.isBlessActive(wanfa_id, true);
            if (hasbought)
            {
                if (EnterCallback != null)
                {
                    EnterCallback();
                }
                return;
            }
            CommonMessagePanel.ShowPanel("", Lang.GetString("#{bless_enter_confirm}"), new Action(this.OnConfirmEnter), null, null, null, Lang.GetString("#{bless_enter_yes}"), "", "", Lang.GetString("#{bless_enter_no}"), "", 0, TextAnchor.UpperCenter, true);
            return;
        }
        else if (id == "Task_BtnTwo")
        {
            int equipId = 21011273;
            int num = PluginMM.packageControl.model.GetEquipNumberByID(equipId, false);
            // Uses the same threshold as updateview (num < 1), so the button matches the displayed
            // state. If the item is held, the request goes out at once; otherwise a price prompt
            // appears first.
            bool flag = num <= 0;
            if (!flag)
            {
                PluginMM.wanfa.model.SendActiveBless(false, wanfa_id);
                return;
            }
            int tips = PluginMM.equipControl.model.GetEquipPrice(equipId);
            string title = "";
            string msg = Lang.GetString("#{508}", new object[]
            {
                TipsUtils.GetConsumeTips(tips, true)
            });
            CommonMessagePanel.ShowYesNo(title, msg, new Action(this.OnConfirmBuyBless), null, "", 0);
            return;
        }
        else if (id == "Task_Btn")
        {
            PluginMM.wanfa.model.SendActiveBless(true, wanfa_id);
            return;
        }
    }

    private void OnConfirmEnter()
    {
        if (EnterCallback != null)
        {
            EnterCallback();
        }
    }

    private void OnConfirmBuyBless()
    {
        // Reached only from the yes button of the price prompt, and sends the same request as the
        // item-held path.
        PluginMM.wanfa.model.SendActiveBless(false, wanfa_id);
    }
}
