/*
 * Shows fight pass targets from the target model in two lists: current targets under j and next
 * targets under x. The panel redraws on OnShow and on every OnPassTargetUpdate. updateview shows
 * at most one list: the next list appears only when the current list is empty, and an empty
 * placeholder replaces both when neither list has entries. Each row is drawn by updateitem from a
 * FightPassTargetInfo, which it also attaches to the row's goOk button so OnClick can request that
 * target's reward.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class FightPassTargetPanel : MyPanel2
{
    /// <summary>
    /// Read once when the panel object is constructed, so OnInit and OnTerm subscribe and
    /// unsubscribe on the same model.
    /// </summary>
    private TargetModel m_model = PluginMM.target.model;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        this.m_model.OnPassTargetUpdate += this.updateview;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        this.m_model.OnPassTargetUpdate -= this.updateview;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id != "goOk")
        {
            return;
        }
        FightPassTargetInfo info = mygui_ext.GetData(_cur_sender) as FightPassTargetInfo;
        // Rows marked isnext only show a tip; their reward is never requested.
        if (!info.isnext)
        {
            PluginMM.target.model.SendGetFightpassReward(info.id);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("fight_target_next_tips"), false, false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        this.updateview();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private int sortitem(FightPassTargetInfo a, FightPassTargetInfo b)
    {
        // Puts status 1 rows first and orders the rest by ascending id. Status 1 id 9 against
        // status 0 id 2 returns -1, while two status 0 rows with ids 3 and 7 return -4.
        if ((a.status == 1) && (b.status != 1))
        {
            return -1;
        }
        if ((a.status != 1) && (b.status == 1))
        {
            return 1;
        }
        return a.id - b.id;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetRewardItemData(GameObject go_item, EquipItem equip_item)
    {
        go_item.SetEquipBoxUI(equip_item.equip_id, equip_item.stack_num, 0, 2, true, false, true, -1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateitem(GameObject go, FightPassTargetInfo data)
    {
        go.name = "item_node" + data.id;
        mygui_ext.SetData(go, data);
        mygui_ext.FindChild(go, "text", false, true).SetText(data.info.cond);
        List component = mygui_ext.FindChild(go, "list_reward", false, true).GetComponent<List>();
        component.RemoveAllItems(false);
        List<EquipItem> data2 = new List<EquipItem>();
        int index = 0;
        while (index < data.info.rewards.Count)
        {
            // Each reward entry is an ArrayList whose element 0 is the equip id and element 1 the
            // count, both cast to int.
            ArrayList list2 = data.info.rewards[index] as ArrayList;
            EquipItem item2 = new EquipItem();
            item2.equip_id = (int) list2[0];
            item2.stack_num = (int) list2[1];
            data2.Add(item2);
            index++;
        }
        component.UpdateItems<EquipItem>(data2, new Action<GameObject, EquipItem>(this.SetRewardItemData), 0);
        GameObject obj2 = mygui_ext.FindChild(go, "go_tips", false, true);
        GameObject score = mygui_ext.FindChild(go, "time_txt", false, true);
        GameObject obj3 = mygui_ext.FindChild(go, "goOk", false, true);
        // Clears the text and hides the button and tips first, so only the block matching status
        // turns anything on; a status other than 0, 1 or 2 leaves the row blank.
        score.SetText("");
        obj3.SetActive(false);
        obj2.SetActive(false);
        mygui_ext.SetData(obj3, data);
        // Clears any effect left on the button before the status 1 branch may play ui_zy on it
        // again.
        this.ClearEffect(obj3);
        if (data.status == 0)
        {
            // Status 0 shows progress as score over cond_value, for example 3/10.
            score.SetText(data.score + "/" + data.info.cond_value);
        }
        if (data.status == 1)
        {
            obj3.SetActive(true);
            if (!data.isnext)
            {
                this.PlayEffect("ui_zy", obj3, new Vector2(0f, 0f), 0f, -5);
            }
        }
        if (data.status == 2)
        {
            obj2.SetActive(true);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateview()
    {
        if (!base.Visible)
        {
            return;
        }
        bool pass_empty = false;
        bool hide_next = false;
        GameObject form = base.FindChild("j", false, true);
        GameObject next_form = base.FindChild("x", false, true);
        List comp = mygui_ext.FindChild(form, "list_rong", false, true).GetComponent<List>();
        List next_comp = mygui_ext.FindChild(next_form, "list_rong", false, true).GetComponent<List>();
        if (this.m_model.pass_target_list.Count == 0)
        {
            pass_empty = true;
        }
        if (this.m_model.next_pass_target_list.Count == 0)
        {
            hide_next = true;
        }
        // A non-empty current list forces the next list hidden, so the next list shows only when
        // there are no current targets.
        if (!pass_empty)
        {
            hide_next = true;
        }
        // When both lists are empty, the y container is hidden and the empty placeholder is shown
        // instead.
        if (pass_empty && hide_next)
        {
            base.FindChild("y", false, true).SetActive(false);
            base.FindChild("empty", false, true).SetActive(true);
            return;
        }
        base.FindChild("y", false, true).SetActive(true);
        base.FindChild("empty", false, true).SetActive(false);
        if (!pass_empty)
        {
            form.SetActive(true);
            comp.RemoveAllItems(false);
            // Sort reorders the model's list in place before it is drawn.
            this.m_model.pass_target_list.Sort(new Comparison<FightPassTargetInfo>(this.sortitem));
            comp.UpdateItems<FightPassTargetInfo>(this.m_model.pass_target_list, new Action<GameObject, FightPassTargetInfo>(this.updateitem), 0);
        }
        else
        {
            form.SetActive(false);
        }
        if (!hide_next)
        {
            this.m_model.next_pass_target_list.Sort(new Comparison<FightPassTargetInfo>(this.sortitem));
            next_form.SetActive(true);
            next_comp.RemoveAllItems(false);
            next_comp.UpdateItems<FightPassTargetInfo>(this.m_model.next_pass_target_list, new Action<GameObject, FightPassTargetInfo>(this.updateitem), 0);
        }
        else
        {
            next_form.SetActive(false);
        }
    }
}
