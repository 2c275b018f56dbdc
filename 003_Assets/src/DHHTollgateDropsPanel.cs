/*
 * Shows the equipment the current stage can drop and animates how many of each have been
 * collected. On show, UpdateUI fills a list from the stage's drop table through SetItemData,
 * starting each count at 0. If there is no stage info or the table is empty, it hides the list
 * instead. DropEquipEvent runs a coroutine that adds a drop's stack to a running total in the
 * controller model's dictionary, caps it at the stage limit, pulses the count text and stores the
 * total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

internal class DHHTollgateDropsPanel : MyPanel2
{

    public int cur_scene_id = 0;
    /// <summary>
    /// Gives access to the model that holds the current stage info and the running drop totals.
    /// </summary>
    private DHHTollgateControl _ctrl;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {

    }

    protected override void OnClick(string id)
    {
    }

    private void DropEquipEvent(EquipItem equip_item)
    {
        StartTask("Drop-Equip", PlayExpBarGrowEffect(equip_item));
    }

    IEnumerator PlayExpBarGrowEffect(EquipItem equip_item)
    {
        Dictionary<int, int> now_drop_Dic = _ctrl.model.now_drop_equip_num_dic;
        int equip_id = equip_item.equip_id;
        // An equip id not seen yet starts at 0. For example, an old total of 2 plus a stack of 3
        // gives 5, which is cut to 4 if the stage limit is 4.
        int old_num = now_drop_Dic.ContainsKey(equip_id) ? now_drop_Dic[equip_id] : 0;
        int new_num = old_num + equip_item.stack_num;
        int max_num = Convert.ToInt32(_ctrl.model.CurTollgateInfo.drop_equips[equip_item.equip_id]);
        if (new_num > max_num)
        {
            new_num = max_num;
        }
        GameObject drop_equip_item = FindChild("Item/" + equip_item.equip_id.ToString());
        GameObject num = mygui_ext.FindChild(drop_equip_item, "equip_num", false, true);
        if (num != null)
        {
            Vector3 toScale;
            //先放大到1.5
            toScale = new Vector3(1.5f, 1.5f, 1.5f);
            yield return Task.Call(TweenUtils.Scale(num.transform, toScale, 0.15f, easing.Circ.easeIn));
            //文本改变数值
            mygui_ext.SetText(num, Lang.GetString("#hero_equip_add_num_info", "", new_num));
            //再贴合到1
            toScale = new Vector3(1f, 1f, 1f);
            yield return Task.Call(TweenUtils.Scale(num.transform, toScale, 0.15f, easing.Circ.easeIn));
        }
        // The total is stored even when the count text is not found, so later drops still add to
        // it.
        now_drop_Dic[equip_id] = new_num;
    }

    private void UpdateUI()
    {
        List<EquipItem> equip_items = null;
        bool has = Visible;
        GameObject drop_equip_obj = null;
        // A hidden panel skips the refresh, so the list only updates on OnShow.
        if (!has)
        {
            return;
        }

        drop_equip_obj = FindChild("equip_item_panel");
        if (_ctrl.model.CurTollgateInfo != null)
        {
            has = _ctrl.model.CurTollgateInfo.drop_equips.Count != 0;
        }
        else
        {
            has = false;
        }

        mygui_ext.SetActiveIfNeed(drop_equip_obj, has);

        if (has)
        {
            equip_items = EquipUtils.EquipsHtArr2EquipItems(_ctrl.model.CurTollgateInfo.drop_equips);
            //刷新列表
            var list = drop_equip_obj.GetComponent<List>();
            list.UpdateItems(equip_items, SetItemData);
        }
    }

    void SetItemData(GameObject go_item, EquipItem equip_item)
    {
        // Every row starts at 0, and only drop events raise the shown count.
        mygui_ext.SetText(go_item, Lang.GetString("#hero_equip_add_num_info", "", 0));
        mygui_ext.SetRawImage(mygui_ext.FindChild(go_item, "Frame/bg/equip_pic", false, true),
                    DB.EquipBaseMap[equip_item.equip_id].pic_id.ToString());
        // Naming the row after the equip id is what lets the drop coroutine look up its count
        // text.
        go_item.name = "Item/" + equip_item.equip_id;
    }
}
