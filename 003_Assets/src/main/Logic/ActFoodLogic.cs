/*
 * Runs a 24-cell eating activity panel. Showing it subscribes to two model events and requests the
 * main data, and each main response redraws the cells, the item count, the reset footer and the
 * reward list through UpdateUI. Clicking a cell sends an eat request, or first asks to buy when
 * the item count for the current style is zero. The eat result then runs PlayResult, which blocks
 * further cell clicks through isPlaying until the reward panel is shown. style_id, read in
 * UpdateUI, chooses between hiding eaten cells (style 1) and swapping their background (style 2),
 * and OnHide must undo the subscriptions made in OnShow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;
using UnityEngine.UI;
using PackBackendActFood;

class ActFoodLogic : mygui2.UILogic
{
    OpeActivityModel _model;
    /// <summary>
    /// Set while PlayResult runs, and OnClick ignores cell clicks while it is true, so a second eat
    /// cannot start during the animation.
    /// </summary>
    bool isPlaying;
    /// <summary>
    /// Forces UpdateUI to rebuild the 24 cells on its next run even when it is called with false.
    /// OnShow and the reset button set it, and UpdateUI clears it once the grid is drawn.
    /// </summary>
    bool firstUpdate;
    /// <summary>
    /// Stays 0 until UpdateUI sees time info, and with 0 no style branch runs, so cells, count text
    /// and clicks do nothing style-specific.
    /// </summary>
    int style_id;
    #region Override Methods
    protected override void OnInit()
    {
        this._model = PluginMM.opeActivity.model;
    }

    protected override void OnShow()
    {
        // These are added on every show and removed in OnHide; without the removal each handler
        // would run once for every time the panel had been shown.
        this._model.OnRecvActFoodResult += this.HandleOnRecvActFoodResult;
        this._model.OnRecvActFoodMain += this.HandleOnRecvActFoodMain;
        this._model.SendC2B_BACKEND_ACT_FOOD_MAIN();
        // Draws from whatever the model already holds and returns at once if main or time data is
        // missing; the main response later redraws through HandleOnRecvActFoodMain.
        this.UpdateUI(true);
        // Set after the draw above so that the fresh main response also rebuilds the grid.
        this.firstUpdate = true;
        this.isPlaying = false;
    }

    private void HandleOnRecvActFoodMain()
    {
        this.UpdateUI(false);
    }

    private void HandleOnRecvActFoodResult()
    {
        if (null == this._model._actfood_result)
        {
            return;
        }
        var eatInfo = this._model._actfood_result;
        // order_by picks the cell, so a result with order_by 7 animates the object named Item7.
        var go_item = FindChild("panel_food").FindChild("Item" + eatInfo.order_by);
        this.StartTask("PlayResult", this.PlayResult(go_item));
    }

    private IEnumerator PlayResult(GameObject go_item)
    {
        this.isPlaying = true;
        // The yielded values are handled by the StartTask scheduler; the first wait comes before
        // the effect and the second before the cell changes.
        yield return 200;
        if (this.style_id == 1)
        {
            this.PlayEffect("effect_1146", go_item, Vector2.zero, 0f, -5);
        }
        else if (this.style_id == 2)
        {
            this.PlayEffect("effect_1147", go_item, Vector2.zero, 0f, -5);
        }
        yield return 500;
        if (this.style_id == 1)
        {
            go_item.SetActive(false);
        }
        else if (this.style_id == 2)
        {
            go_item.FindChild("img_bg").SetSprite("bg_1143");
        }
        // The result is read from the model again here rather than captured earlier, and wrapped
        // as a one-entry list because the reward panel takes a list.
        var tmpList = new List<entity.EquipItem>();
        var eatInfo = this._model._actfood_result;
        var item = new entity.EquipItem();
        item.equip_id = eatInfo.equip_id;
        item.stack_num = eatInfo.equip_num;
        tmpList.Add(item);
        CommonRewardPanel.ShowRewardPanel("", tmpList, "", "", true, null, true);
        this.isPlaying = false;
    }

    protected override void OnHide()
    {
        this._model.OnRecvActFoodResult -= this.HandleOnRecvActFoodResult;
        this._model.OnRecvActFoodMain -= this.HandleOnRecvActFoodMain;
    }

    private void UpdateUI(bool isShow)
    {
        // Both payloads are needed; until both exist nothing is drawn and style_id keeps its
        // previous value.
        if (this._model._actfood_time_info == null || this._model._actfood_main == null)
        {
            return;
        }

        style_id = this._model._actfood_time_info.style_id;
        // The countdown starts only when no TimeUpdate task is running, so repeated main responses
        // do not stack timers.
        if (!this.IsTaskRuning("TimeUpdate"))
        {
            this.StartTask("TimeUpdate", this._UpdateTime(this._model._actfood_time_info.end_time));
        }

        var go_items = FindChild("panel_food");
        bool is_active = this.firstUpdate || isShow;
        if (is_active)
        {
            this.firstUpdate = false;
            for (var i = 1; i <= 24; ++i)
            {
                if (this.style_id == 1)
                {
                    // List<int>.Find returns the match, or 0 when absent, so a value above 0 means
                    // cell i is eaten. With an eaten list of {3, 5}, i=5 gives 5 (hidden) and i=4
                    // gives 0 (shown).
                    if (this._model._actfood_main.eated_order_by.Find(x => x == i) <= 0)
                    {
                        go_items.FindChild("Item" + i).SetActive(true);
                    }
                    else
                    {
                        go_items.FindChild("Item" + i).SetActive(false);
                    }
                }
                else if (this.style_id == 2)
                {
                    var tmp_go_bg_img = go_items.FindChild("Item" + i).FindChild("img_bg");
                    if (this._model._actfood_main.eated_order_by.Find(x => x == i) <= 0)
                    {
                        tmp_go_bg_img.SetSprite("bg_1142");
                    }
                    else
                    {
                        tmp_go_bg_img.SetSprite("bg_1143");
                    }
                }
            }
        }

        var go_txt_num = FindChild("txt_num");
        if (this.style_id == 1)
        {
            // The shown count comes from the package model, not from the activity payload.
            var num = PluginMM.packageControl.model.GetEquipNumberByID(21011571);
            go_txt_num.SetText(Lang.GetString("ID_ACT_FOOD_STYLE_EQUIP_NUM_" + this.style_id, num));
        }
        else if (this.style_id == 2)
        {
            var num = PluginMM.packageControl.model.GetEquipNumberByID(21011676);
            go_txt_num.SetText(Lang.GetString("ID_ACT_FOOD_STYLE_EQUIP_NUM_" + this.style_id, num));
        }

        var go_footer_panel = FindChild("footer_panel");
        // With no resets left the whole footer, cost included, is hidden.
        is_active = this._model._actfood_main.left_reset_num <= 0;
        if (is_active)
        {
            go_footer_panel.SetActive(false);
        }
        else
        {
            go_footer_panel.SetActive(true);
            go_footer_panel.FindChild("num").SetText(Lang.GetString("ID_ACT_FOOD_LEFT_RESET_NUM", this._model._actfood_main.left_reset_num));
            go_footer_panel.FindChild("text_gold_cost").SetText("" + this._model._actfood_main.reset_need_gold);
        }

        var list = FindChild<List>("list");
        // UpdateItems is called for each supper_equips entry to fill its row.
        list.UpdateItems<PackBackendActFood.ActFoodSupperEquips>(this._model._actfood_main.supper_equips, this.UpdateItems, 0);
    }

    private void UpdateItems(GameObject item, PackBackendActFood.ActFoodSupperEquips data)
    {
        var equipBase = DB.EquipBaseMap[data.equip_id];
        item.SetData(equipBase);
        equip_ext.SetEquipBoxUI(item.FindChild("item"), data.equip_id, data.equip_num, 0, 2, true, false, true, -1);
        // A null has_get counts as not obtained, so the row shows normally without the obtained
        // badge.
        var is_active = !data.has_get.GetValueOrDefault();
        if (is_active)
        {
            item.FindChild("been_obtained").SetActive(false);
            return;
        }
        item.FindChild("been_obtained").SetActive(true);
        UnityEngine.ugui_ext.SetGrayAll(item.FindChild("item"), true, true, false);
    }

    private IEnumerator _UpdateTime(int end_time)
    {
        int left_time;
        var go = this.FindChild("txt_time");
        while (true)
        {
            // Recomputed from server time on each pass; when it reaches zero the loop ends and the
            // last shown text stays.
            left_time = end_time - TimeUtils.GetServerTimeSec();
            if (left_time <= 0)
            {
                yield break;
            }
            go.SetText(TimeUtils.Format_Time_By_Seconds(left_time, true));
            yield return 500;
        }
    }

    protected override void OnClick(string id)
    {
        bool is_active = id.StartsWith("Item");
        if (is_active)
        {
            if (this.isPlaying)
            {
                return;
            }
            // Cell ids are "Item" plus a number, so "Item12" yields 12; a non-numeric suffix makes
            // int.Parse throw.
            var order_by = int.Parse(id.Substring(4));
            var num = 0;
            if (this.style_id == 1)
            {
                num = PluginMM.packageControl.model.GetEquipNumberByID(21011571);
            }
            else if (this.style_id == 2)
            {
                num = PluginMM.packageControl.model.GetEquipNumberByID(21011676);
            }

            // With items in stock the request goes straight out. With none, a confirmation shows
            // the item name and price, and confirming sends the same eat request. A style other
            // than 1 or 2 with a zero count does nothing.
            if (num != 0)
            {
                this._model.SendC2B_BACKEND_ACT_FOOD_EAT(order_by);
            }
            else if (this.style_id == 1)
            {
                var equip_name = DB.EquipBaseMap[21011571].title;
                var num2 = PluginMM.equipControl.model.GetEquipPrice(21011571);
                var str = "";
                var text = Lang.GetString("ID_ACT_FOOD_STYLE_1_ASKBUY", equip_name, num2);
                Action act = () =>
                {
                    this._model.SendC2B_BACKEND_ACT_FOOD_EAT(order_by);
                };
                CommonMessagePanel.ShowYesNo(str, text, act, null, "ID_SURE", 0);
            }
            else if (this.style_id == 2)
            {
                var equip_name = DB.EquipBaseMap[21011676].title;
                var num2 = PluginMM.equipControl.model.GetEquipPrice(21011676);
                var str = "";
                var text = Lang.GetString("ID_ACT_FOOD_STYLE_2_ASKBUY", equip_name, num2);
                Action act = () =>
                {
                    this._model.SendC2B_BACKEND_ACT_FOOD_EAT(order_by);
                };
                CommonMessagePanel.ShowYesNo(str, text, act, null, "ID_SURE", 0);
            }
        }
        else if (id == "btn_reset")
        {
            // Set before the dialog so the next main response rebuilds the grid; it stays set if
            // the dialog is declined, so the next refresh redraws as well.
            this.firstUpdate = true;
            var str = "";
            var text = Lang.GetString("ID_ACT_FOOD_BTN_RESET_ASKBUY", this._model._actfood_main.reset_need_gold);
            Action act = this._btn_reset;
            CommonMessagePanel.ShowYesNo(str, text, act, null, "", 0);
        }
    }
    /// <summary>
    /// Only sends the request; the redraw comes from the later main response.
    /// </summary>
    void _btn_reset()
    {
        this._model.SendC2B_BACKEND_ACT_FOOD_RESET();
    }
    #endregion
}
