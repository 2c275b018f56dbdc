/*
 * Shows a result panel for a passed event scene. The static Show creates the panel, stores the
 * scene id, reward list and quit callback, then displays it. OnShow fills the title from the scene
 * config and hides one child object. Both handled buttons close the panel, and the quit button
 * also fires the callback.
 */
using entity;
using System;
using System.Collections.Generic;
using UnityEngine;

class EventScenePassFailPanel : mygui2.MyPanel2
{
    EventSceneControl _ctrl;
    public int passed_scene_id;//通关的战场 id
    public List<EquipItem> passed_reward_equips;//通关的奖励

    public event Action OnClickQuit;

    override protected void OnInit()
    {
    }
    override protected void OnShow()
    {
        UpdateUI();
    }

    override protected void OnHide()
    {
    }

    override protected void OnClick(string id)
    {
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(659362))//取消
        {
            PlayHide();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(659404))//退出
        {
            // The hide starts before the callback runs, so the callback sees a panel that is
            // already closing.
            PlayHide();
            if (OnClickQuit != null)
                OnClickQuit();
        }
    }

    static public EventScenePassFailPanel Show(int scene_id, List<EquipItem> reward_equips, object click_quit)
    {
        var panel = new EventScenePassFailPanel();
        panel.passed_scene_id   = scene_id;
        panel.passed_reward_equips   = reward_equips;
        // A non-null argument that is not an Action throws InvalidCastException. Null leaves the
        // event empty, which OnClick checks before invoking it.
        panel.OnClickQuit   = (Action)click_quit;
        // The fields are set before Show because OnShow reads them through UpdateUI.
        panel.Show();
        return panel;
    }

    void UpdateUI()
    {
        // Nothing is filled in while the panel is hidden.
        if (!Visible)
            return;
        //标题
        var scene_cfg = DB.SceneBaseMap[passed_scene_id];
        mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(637762), false), scene_cfg.title);
        //黑名单
        FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(659448), false).SetActive(false);
    }

    void SetEquipItemData(GameObject obj_equip_item, EquipItem equip_item_data)
    {
        //装备 cfg
        var equip_item_cfg = DB.EquipBaseMap[equip_item_data.equip_id];
        equip_ext.SetEquipBoxUI(obj_equip_item, equip_item_data.equip_id, equip_item_data.stack_num);
    }
}
