/*
 * Shows the weekly score rewards as a scrolling list, with each row's button state taken from the
 * player's score and the ids already fetched. ShowReward asks the model for the week info and then
 * opens the panel. OnShow subscribes UpdateUI to the model's update event, and OnHide removes that
 * subscription, so the list redraws whenever new week info arrives while the panel is visible.
 * UpdateUI rebuilds the rows from DB.DaojianjueWeekRewardList through OnInitItem and scrolls the
 * list. Clicking btn_get reads the reward stored on the clicked object and asks the model to fetch
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using mygui2;

//冲刺封神周奖励面板
public class EmpireWeekRewardPanel : MyPanel2
{
    private List _item_list;

    //显示积分奖励
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ShowReward()
    {
        // The request is sent before the panel opens. If the info is not there yet, UpdateUI
        // returns early and the subscribed event draws the list later.
        PluginMM.empire.model.GetWeekRewardInfo();
        EmpireWeekRewardPanel p = new EmpireWeekRewardPanel();
        p.Show();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        base.OnInit();
        _item_list = FindChild<List>("scrollview/list");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        PluginMM.empire.model.EventWeekRewardInfoUpdate += UpdateUI;
        UpdateUI();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        PluginMM.empire.model.EventWeekRewardInfoUpdate -= UpdateUI;
    }

    //更新界面数据
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        // A null info means the week data has not arrived, so the list is left as it is until the
        // update event fires.
        PackDaojianjue.M2C_DJJ_GET_WEEK_INFO info = PluginMM.empire.model.WeekRewardInfo;
        if (info == null)
        {
        	return;
        }

        _item_list.UpdateItems(DB.DaojianjueWeekRewardList, OnInitItem);

        //定位到第一个可领取的id,没有才定位到最后一个(不能移动到可见区域的话会留白)
        entity.DaojianjueWeekReward last_can_get = null;
        // This picks the first entry whose id is not in fetched_ids, whatever its score, despite
        // the variable name. For ids 1,2,3 with fetched {1}, it scrolls to 2. With fetched
        // {1,2,3}, it falls through to the last entry, 3. A null fetched_ids selects the first
        // entry.
        foreach (entity.DaojianjueWeekReward item in DB.DaojianjueWeekRewardList)
        {
            if (info.fetched_ids == null || !info.fetched_ids.Contains(item.id))
            {
                last_can_get = item;
                break;
            }
        }
        if (last_can_get != null)
        {
            _item_list.MoveToItem(last_can_get, true, true);
        }
        else
        {
            _item_list.MoveToItem(DB.DaojianjueWeekRewardList[DB.DaojianjueWeekRewardList.Count - 1], true, true);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnInitItem(GameObject go, entity.DaojianjueWeekReward reward)
    {
        PackDaojianjue.M2C_DJJ_GET_WEEK_INFO info = PluginMM.empire.model.WeekRewardInfo;
        mygui_ext.SetData(go, reward);

        // For example, with reward.score 500 and info.score 320, the row uses the require_score
        // text with the arguments 500, 320, 500. At 320 or more, it uses the require_get text.
        if (info.score < reward.score)
        {
            mygui_ext.SetText(mygui_ext.FindChild(go, "k14"), Lang.GetString("empire_week_require_score", reward.score, info.score, reward.score));
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(go, "k14"), Lang.GetString("empire_week_require_get", reward.score, info.score, reward.score));
        }

        List list = mygui_ext.FindChild< List >(go, "list");
        List<entity.EquipItem> items = new List<entity.EquipItem>();

        foreach( object o in reward.rewards )
        {
            // Each rewards entry is an ArrayList pair of [equip id, stack count]. Both values are
            // parsed through their string form.
            ArrayList arr = (ArrayList) o;
            entity.EquipItem equip = new entity.EquipItem();
            equip.equip_id = ConvertUtils.ToInt( arr[0].ToString() );
            equip.stack_num = ConvertUtils.ToInt( arr[1].ToString() );
            items.Add( equip );
        }
        list.UpdateItems(items, InitEquipItem);

        int vip1 = PluginMM.vip.VipLevel;

        GameObject btn = mygui_ext.FindChild(go, "btn_get");
        // The reward is stored on the button so that OnClick can recover which row was clicked.
        mygui_ext.SetData(btn, reward);

        // There are three row states. Reached and unfetched gives an active, ungrayed, clickable
        // button. Reached and fetched hides the button and shows img_geted. Not reached gives a
        // grayed, non-interactable button.
        if (info.score >= reward.score)
        {
            if (info.fetched_ids == null || !info.fetched_ids.Contains(reward.id))
            {
                //已达到 还未领取
                mygui_ext.SetActive(go, "img_geted", false);
                btn.SetActive(true);
                UnityEngine.ugui_ext.SetGrayAll(btn, false, true, false);
                btn.GetComponent<Button>().interactable = true;
            }
            else
            {
                //已领取
                mygui_ext.SetActive(go, "img_geted", true);
                btn.SetActive(false);
            }
        }
        else
        {
            //未达到 置灰
            mygui_ext.SetActive(go, "img_geted", false);
            btn.SetActive(true);
            UnityEngine.ugui_ext.SetGrayAll(btn, true, true, false);
            btn.GetComponent<Button>().interactable = false;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitEquipItem( GameObject go, entity.EquipItem equip_info )
    {
        go.SetEquipBoxUI(equip_info.equip_id, equip_info.stack_num);
    }
    

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == "btn_get")
        {
            // Anything other than a reward attached to the sender is ignored.
            entity.DaojianjueWeekReward data = mygui_ext.GetData(_cur_sender) as entity.DaojianjueWeekReward;
            if (data == null)
                return;
            // The row is not changed here. It redraws only when UpdateUI runs again, for example
            // through the model's update event.
            PluginMM.empire.model.FetchWeekReward(data.id);
        }
        else if (id == "btn_close_big")
        {
            base.Hide();
        }
    }
}
