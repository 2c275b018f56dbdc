/*
 * Shows a stage result popup with the stage title, its difficulty text and a list of reward
 * equipment, plus two buttons that hide the panel and then raise a callback supplied by the
 * caller. Show fills in the scene id, rewards and callbacks on a new panel before showing it,
 * because OnShow calls UpdateUI, which reads them. The re-enter button is hidden when no re-enter
 * callback is given.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

internal class TollgatePassFailPanel : MyPanel2
{
    public event Action ClickRenshuEvent;
    public event Action ClicReEnterEvent;

    TollgateControl _tollgate_ctrl;

    public int passed_scene_id;
    public List<EquipItem> passed_reward_equips;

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
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(659362)) 
        {
            // The panel is hidden before the callback runs, so the callback can open other UI.
            PlayHide();
            if (ClickRenshuEvent != null)
            {
                ClickRenshuEvent();
            }
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(659404)) 
        {
            PlayHide();
            if (ClicReEnterEvent != null)
            {
                ClicReEnterEvent();
            }
        }
    }

    public static TollgatePassFailPanel Show(int scene_id, List<EquipItem> reward_equips, object click_renshu_fn, object click_reenter_fn)
    {
        TollgatePassFailPanel win = new TollgatePassFailPanel();
        win.passed_scene_id = scene_id;
        win.passed_reward_equips = reward_equips;
        // A null argument leaves the event unset; a non-null argument that is not an Action fails
        // this cast with an InvalidCastException.
        win.ClickRenshuEvent = (Action)click_renshu_fn;
        win.ClicReEnterEvent = (Action)click_reenter_fn;
        win.Show();

        return win;
    }

    void UpdateUI()
    {        
        
        if (!Visible)
        {
            return;
        }

        SceneBase scene_base = DB.SceneBaseMap[passed_scene_id];

        // The difficulty text is localized from a key built by appending the difficulty number to
        // a fixed prefix, so difficulty 3 looks up the prefix followed by "3".
        mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(637762)), scene_base.title + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672) + Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(637726) + scene_base.difficulty.ToString()));

        UnityEngine.UI.List list_equips = FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(659448));
        // Each reward item is bound to its row by SetEquipItemData.
        list_equips.UpdateItems(passed_reward_equips, SetEquipItemData, 0);

        if (ClicReEnterEvent == null)
        {   // 没有注册重战方法的话，就隐藏该按钮
            FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(659404), false, true).SetActive(false);
        }
    }

    void SetEquipItemData(GameObject obj_equip_item, EquipItem equip_item_data )
    {
        EquipBase base_data = DB.EquipBaseMap[equip_item_data.equip_id];
        equip_ext.SetEquipBoxUI(obj_equip_item, equip_item_data.equip_id, equip_item_data.stack_num, 0, 2, true, false, true, -1);
        mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(715320)), PluginMM.role.model.role.gold.ToString());
    }
}
