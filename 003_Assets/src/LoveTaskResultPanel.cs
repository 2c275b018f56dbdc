/*
 * Shows the result stored in the model's TimeOutResult when the panel opens: a hint text chosen by
 * the finished task count and a list of reward items. The back button leaves the current scene
 * behaviour and hides the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using entity;
using PcakLoverTemple = PackLoverTemple;

public class LoveTaskResultPanel : mygui2.MyPanel2 {
    private UnityEngine.UI.List _item_list;

    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems("ui-snd-xiuxing");
    }

    protected override void OnInit() {
        base.OnInit();
        _item_list = FindChild<UnityEngine.UI.List>("item_container");
    }

    protected override void OnShow() {
        PcakLoverTemple.PKM2C_LOVE_TEMPLE_TIME_OUT item = PluginMM.love_task.model.TimeOutResult;
        // Without a result there is nothing to show, so the panel hides itself at once.
        if (item == null) {
            Log.LogError("PKM2C_LOVE_TEMPLE_TIME_OUT null");
            Hide();
            return;
        }

        string info;
        // Zero or negative counts use the leave hint; otherwise the count fills the timeout hint.
        if (item.fin_task_num <= 0) {
            info = Lang.GetString("ui-love-task-leave-hint");
        }
        else {
            info = Lang.GetString("ui-love-task-timeout-hint", item.fin_task_num);
        }

        SetText("label_tips", info);

        List<EquipItem> temple_items = new List<EquipItem>();
        // equips is read as key/value pairs: each key is parsed as an equip id and each value as
        // its stack count.
        foreach (System.Collections.DictionaryEntry kvp in item.equips) {
            EquipItem ei = new EquipItem();
            ei.equip_id = ConvertUtils.ToInt(kvp.Key.ToString());
            ei.stack_num = ConvertUtils.ToInt(kvp.Value.ToString());

            temple_items.Add(ei);
        }

        _item_list.UpdateItems(temple_items, OnInitItem);
    }

    void OnInitItem(GameObject item, EquipItem info) {
        equip_ext.SetEquipItemUI(item, info.equip_id, info.stack_num, true);
    }

    protected override void OnClick(string id) {
        switch (id) {
            case "b_back":
                PluginMM.scene.LeaveCurrentBehaviour();
                Hide();
                break;
        }
    }
}
