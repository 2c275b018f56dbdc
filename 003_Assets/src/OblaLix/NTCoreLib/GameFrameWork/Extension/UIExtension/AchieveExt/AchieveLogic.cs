/*
 * Drives an achievement panel: it builds a menu with one toggle per achievement type from the
 * shared model, and an item list for the selected type. It redraws whenever the model raises its
 * data-update event. When the model reports a level-up, it plays an effect on that row and then
 * redraws. A click on a row's button either asks the model to claim that reward or shows a balance
 * tip. Picking another toggle swaps only the item list. The two event subscriptions made in OnInit
 * are removed in OnTerm.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using mygui2;

public class AchieveLogic : UILogic
{
    UnityEngine.UI.List m_menuList;
    UnityEngine.UI.List m_itemList;
    /// <summary>
    /// The selected type is null until the first updateview picks the first type in the dictionary,
    /// and it is then kept across redraws and showings.
    /// </summary>
    AchieveTypeInfo m_curtype;
    AchieveModel m_model;
    /// <summary>
    /// Copied from the model on each updateview. It gates the menu red dots, the claim-button
    /// effect and whether a click claims a reward.
    /// </summary>
    bool m_can_getFlag = false;
    
    protected override void OnUpdate()
    {
        // F6 replays the level-up effect on the row named for id 1001, as if that entry had been
        // at level 1 with its reward taken.
        if (Input.GetKeyDown(KeyCode.F6))
        {
            GameObject item = mygui_ext.FindChild(m_itemList.gameObject, "achieveitem_" + 1001, false, false);
            if (item != null)
            {
                StartTask("play_effect", playeffect(item, mygui_ext.GetData(item) as AchieveItem, 1, true));
            }
        }
    }

    /// <summary>
    /// Does nothing while hidden. It finds the row by the "achieveitem_" name that updateitem gives
    /// it; if no row matches, it redraws at once with no effect.
    /// </summary>
    void LevelupResp(AchieveItem nowiteminfo, int lastlevel, bool last_reward_status)
    {
        if (!Visible)
        {
            return;
        }

        Log.LogInfo("成就升级成功！！！{0}", nowiteminfo.baseinfo.achieve_id);

        GameObject item = mygui_ext.FindChild(m_itemList.gameObject, "achieveitem_" + nowiteminfo.baseinfo.achieve_id, false, false);
        if (item != null)
        {
            StartTask("play_effect", playeffect(item, nowiteminfo, lastlevel, last_reward_status));
        }
        else
        {
            updateview();
        }
    }
    /// <summary>
    /// The leave action queues updateview, so the list is redrawn only after the effect task ends.
    /// A quality change wins over a star change, so at most one effect plays, and its StopNow is
    /// also queued for when the task leaves.
    /// </summary>
    IEnumerator playeffect(GameObject selectitem, AchieveItem nowiteminfo, int lastlevel, bool last_reward_status)
    {
        Task.SetLeave(() => updateview());

        // Stars are derived from both level and claim state, so claiming alone can change the
        // count and light a different "Star" child.
        int nowstarnum = AchieveModel.GetStarnum(nowiteminfo.level, nowiteminfo.has_get_reward);
        int laststanum = AchieveModel.GetStarnum(lastlevel, last_reward_status);

        int temp_qulity =  AchieveModel.GetAchieveQulity(nowiteminfo.level);
        int last_qulity = AchieveModel.GetAchieveQulity(lastlevel);

        if (temp_qulity != last_qulity)
        {
            SimpleEffect effect = PlayEffect("ui_yun_666", mygui_ext.FindChild(selectitem, "Box", false, true), Vector2.zero, 5f, -5);
            Task.SetLeave(effect.StopNow);
        }
        else if (nowstarnum != laststanum)
        {
            SimpleEffect star_effect = PlayEffect("ui_chengjiulvxing_", mygui_ext.FindChild(selectitem, "Star"+nowstarnum, false, true), Vector2.zero, 5f, -5);
            Task.SetLeave(star_effect.StopNow);
        }

        // Keeps the task alive for a 500 wait before the leave actions run.
        yield return 500;
    }
	
	protected override void OnInit() 
    {
        m_menuList = FindChild("menu",false,true).GetComponent<UnityEngine.UI.List>();
        m_itemList = FindChild("item", false, true).GetComponent<UnityEngine.UI.List>();

        m_curtype = null;
        // Events are subscribed on this shared model, so OnTerm must remove the same two handlers.
        m_model = PluginMM.achieve.model;
        m_model.OnDataUpdate += updateview;
        m_model.OnLevelUpResp += LevelupResp;
    }

	protected override void OnTerm()
    {
        m_model.OnDataUpdate -= updateview;
        m_model.OnLevelUpResp -= LevelupResp;
    }

    protected override void OnShow()
    {
        // Red flags are refreshed before the redraw so the menu dots reflect current data.
        m_model.udpateAllRedflag();
        updateview();
    }
    /// <summary>
    /// Returns early when hidden or when the model has no achieve list. Both lists are cleared
    /// before the dictionary null check, so a null dictionary leaves the panel empty.
    /// </summary>
    void updateview()
    {
        if (!Visible)
        {
            return;
        }

        m_can_getFlag = m_model.can_getFlag;
        Log.LogInfo("白色的小叶子可不可以所有领取{0}",m_can_getFlag);

        if (m_model.my_achieve_list == null)
        {
            return;
        }

        Dictionary<int, AchieveTypeInfo> type_dic = m_model.GetTypeDic();
        m_menuList.RemoveAllItems();
        m_itemList.RemoveAllItems();
        if (type_dic == null)
        {
            return;
        }

        {
            GameObject menuitem;

            foreach (AchieveTypeInfo info in type_dic.Values)
            {
                menuitem = m_menuList.AddItem();
                menuitem.name = "menutoggle_" + info.type_id;
                mygui_ext.SetText(mygui_ext.FindChild(menuitem, "Text", false, true), info.name);
                mygui_ext.SetSprite(mygui_ext.FindChild(menuitem,"Sprite",false,true),"ui_OldStart"+info.type_id);
                mygui_ext.SetData(menuitem, info);

                if (m_curtype == null)
                {
                    m_curtype = info;
                }

                // A type shows a red dot only when it has its own flag and the global claim flag
                // is set; otherwise any earlier dot for that toggle is removed.
                if (info.redflag && m_can_getFlag)
                {
                    AddFlag("e_redtip_"+menuitem.name,FlagType.RedDot);
                }
                else
                {
                    RemoveFlag("e_redtip_"+menuitem.name);
                }
            }
        }

        if (m_curtype != null)
        {
            // Turning on the stored type's toggle restores the selection, because the menu items
            // were just recreated.
            mygui_ext.FindChild(m_menuList.gameObject, "menutoggle_"+m_curtype.type_id,false,true).GetComponent<UnityEngine.UI.Toggle>().isOn = true;
        }

        updateItems();
    }

    /// <summary>
    /// Unclaimed entries come before claimed ones, then upgradable before not, then ascending
    /// achieve_id. Example: a claimed entry A against an unclaimed entry B returns 1, so A sorts
    /// after B.
    /// </summary>
    int sortitem(AchieveItem itema, AchieveItem itemb)
    {
        if (itema.has_get_reward && !itemb.has_get_reward)
        {
            return 1;
        }
        if (!itema.has_get_reward && itemb.has_get_reward)
        {
            return -1;
        }

        if (itema.can_uplevel && !itemb.can_uplevel)
        {
            return -1;
        }
        if (!itema.can_uplevel && itemb.can_uplevel)
        {
            return 1;
        }

        int result = itema.baseinfo.achieve_id - itemb.baseinfo.achieve_id;
        return result;
    }
    /// <summary>
    /// Runs on each redraw and on each menu change. It first stops the claim-button effects left on
    /// item data by the previous build, since those rows are recreated.
    /// </summary>
    void updateItems()
    {
        Log.LogInfo("白色的小叶子可不可以领取{0}", m_can_getFlag);

        m_itemList.RemoveAllItems();

        if (m_curtype == null)
        {
            Log.LogError("数据错误!!!");
            return;
        }

        List<AchieveItem> temp_itemlist = new List<AchieveItem>();

        for (int i = 0; i < m_curtype.itemlist.Count; ++i)
        {
            AchieveItem nowiteminfo = m_curtype.itemlist[i];

            if (nowiteminfo.btn_effect != null)
            {
                nowiteminfo.btn_effect.StopNow();
                nowiteminfo.btn_effect = null;
            }

            // Entries whose open_flag is false are left out of the list entirely.
            if(!nowiteminfo.open_flag) continue;

            temp_itemlist.Add(nowiteminfo);
        }

        temp_itemlist.Sort(sortitem);

        // updateitem fills each row created for the sorted entries.
        m_itemList.UpdateItems<AchieveItem>(temp_itemlist, updateitem);

    }

    void updateitem(GameObject item, AchieveItem info)
    {
        mygui_ext.SetText(mygui_ext.FindChild(item, "Name", false, true), System.Convert.ToString(info.baseinfo.name));
        mygui_ext.SetText(mygui_ext.FindChild(item, "hint", false, true), info.baseinfo.cond);

        mygui_ext.FindChild(item, "NonEqu", false, true).SetActive(info.has_get_reward);

        // This name is what LevelupResp searches for.
        item.name = "achieveitem_" + info.baseinfo.achieve_id;

        GameObject ProgressBack = mygui_ext.FindChild(item, "ProgressBack", false, true);

        UnityEngine.UI.List reward_list = mygui_ext.FindChild(item, "RewardList", false, true).GetComponent<UnityEngine.UI.List>();
        reward_list.RemoveAllItems();

        // Rewards are listed only while unclaimed. Each reward is an ArrayList with quality at
        // index 0 and count at index 1.
        if (!info.has_get_reward)
        {
            for (int i = 0; i < info.baseinfo.rewards.Count; ++i)
            {
                GameObject reward_item_go = reward_list.AddItem();
                ArrayList reward_item = info.baseinfo.rewards[i] as ArrayList;

                int qulity = System.Convert.ToInt32(reward_item[0]);
                int count = System.Convert.ToInt32(reward_item[1]);

                equip_ext.SetEquipBoxUI(reward_item_go, qulity, count, 0, 2, true, false, true);
            }
        }

        GameObject btn_get = mygui_ext.FindChild(item, "Btn_get", false, true);
        ClearEffect(btn_get);

        // The button is hidden below the condition value; at or above it, it shows only if
        // unclaimed. The effect handle is stored on the item so updateItems can stop it later.
        if (info.score < info.baseinfo.cond_value)
        {
            btn_get.SetActive(false);
        }
        else
        {
            btn_get.SetActive(!info.has_get_reward);

            if (!info.has_get_reward && m_can_getFlag)
            {
                info.btn_effect = PlayEffect("ui_qsyes", btn_get, new Vector2(0, 0), 0f, -5);
            }
        }

        // Example: score 3 with cond_value 10 gives 0.3 on the slider and the text "3/10".
        float rate = (float)info.score / (float)info.baseinfo.cond_value;
        mygui_ext.FindChild(ProgressBack, "ClipSlider_red", false, true).GetComponent<UnityEngine.UI.ClipSlider>().Value = rate;
        mygui_ext.SetText(mygui_ext.FindChild(ProgressBack, "Text", false, true), info.score + "/" + info.baseinfo.cond_value);

        AchieveModel.SetAchieveBoxGo(mygui_ext.FindChild(item,"Box",false,true),info.level,info.has_get_reward,info.baseinfo.achieve_id);

        // The row's item data is attached to the button so OnClick can read it back from
        // _cur_sender.
        mygui_ext.SetData(btn_get,info);
    }

    protected override void OnClick(string id)
    {
        if (id == "Btn_get")
        {
            // Without the global flag no request is sent; a tip shows the now_storeup_count of
            // counter 173 instead.
            if (m_can_getFlag)
            {
                AchieveItem info = mygui_ext.GetData(_cur_sender) as AchieveItem;
                PluginMM.achieve.model.SendReward(info.baseinfo.achieve_id);
            }
            else
            {
                PackCounters.counter _counter = PluginMM.counter.GetCounter(173);
                BaseMM.notice.ShowTip(Lang.GetString("余额不足，您当前的余额为：{0}",_counter.now_storeup_count),false,false);
            }
        }

        else if (id == "Btn_show_achieve")
        {
            PluginMM.achieve.ShowWall();
        }
    }

    protected override void OnChange(string id)
    {
        if (id == "menu")
        {
            // Reads the type data that updateview attached to the selected toggle, then rebuilds
            // only the item list.
            GameObject toggle = _cur_sender.GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItem().gameObject;
            Log.LogInfo("menu--{0}", toggle.name);
            m_curtype = mygui_ext.GetData(toggle) as AchieveTypeInfo;
            updateItems();
        }
    }
}
