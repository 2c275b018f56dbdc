/*
 * Runs a reward-draw panel from the shared activity model. OnInit builds a render room that shows
 * the "YaoJiang" scene in the "bg" image. While the panel is shown, it listens for the model's
 * info, result and reset events, asks for fresh info and redraws. UpdateUI sorts all rewards,
 * groups them by level into a nested list, and refreshes the reset, cost and red-dot state. A draw
 * result records the id, plays a timed animation coroutine that ends in a reward popup and a
 * redraw, and clicks are ignored while it runs.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

class YaoZhuLogic : UILogic
{
    /// <summary>
    /// Set in OnInit; every read of draw data goes through _model._yaozhu_info.
    /// </summary>
    private OpeActivityModel _model;
    /// <summary>
    /// True from the start of StartYaozhu until its last animation ends; OnClick returns early
    /// while it is set, and OnShow clears it.
    /// </summary>
    bool yaozhuplay = false;
    /// <summary>
    /// Created in OnInit and destroyed in OnTerm; StartYaozhu looks up its animation nodes under
    /// this room's scene root.
    /// </summary>
    GuiSceneRoom _room;
    protected override void OnInit()
    {
        _model = PluginMM.opeActivity.model;

        _room = CustomRoom.CreateRoom<GuiSceneRoom>("YaoJiangRoom");

        _room.SetImage(FindChild<RawImage>("bg"));
        _room.LoadScene("YaoJiang");
    }

    protected override void OnTerm()
    {
        // Stops the draw animation before the room is destroyed, because that coroutine works on
        // the room's scene root and calls UpdateUI at its end.
        if (IsTaskRuning("yaozhu_open_qieti"))
            StopTask("yaozhu_open_qieti");

        if (_room != null)
        {
            _room.Destroy();
            _room = null;
        }
    }

    protected override void OnShow() 
    {
        // These three subscriptions are removed in OnHide, so the handlers only run while the
        // panel is visible.
        _model.OnReceiveYaozhuInfo += UpdateUI;
        _model.OnReceiveYaozhuResult += GetResult;
        _model.OnReceiveYaozhuReset += ResetYaozhu;

        _model.SendC2M_YAOZHU_GET_INFO();
        // Draws from whatever info is already cached; UpdateUI returns at once if nothing has been
        // received yet.
        UpdateUI();
        yaozhuplay = false;
    }


    protected override void OnHide()
    {
        _model.OnReceiveYaozhuInfo -= UpdateUI;
        _model.OnReceiveYaozhuResult -= GetResult;
        _model.OnReceiveYaozhuReset -= ResetYaozhu;
    }

    //领取后的返回事件
    private void GetResult(int id)
    {
        Log.LogInfo("接受到的id不在领取的列表" + id);
        // Hidden during the animation; UpdateUI turns it back on at the end of StartYaozhu.
        FindChild("RewardsList").SetActive(false);

        //判断这个是在列表里。如果不是。加入列表
        bool notfind = true;
        for (int i = 0; i < _model._yaozhu_info.my_rewards.Count; i++)
        {
            if (_model._yaozhu_info.my_rewards[i] == id)
            {
                notfind = false;
            }
        }

        if (notfind)
        {
            _model._yaozhu_info.my_rewards.Add(id);
        }

        
        StartTask("yaozhu_open_qieti", StartYaozhu(id));

        PackYaoZhu.M2C_YAOZHU_GET_INFO data = _model._yaozhu_info;
        // A reset is offered only if resets exist and some are left; for example reset_times 3 and
        // my_reset_times 1 show the panel with 2 remaining.
        bool isUse = data.reset_times != 0 && data.reset_times - data.my_reset_times > 0 ? true : false;
        if (isUse)
        {
            FindChild("YaozhuFree").SetActive(true);
            mygui_ext.SetText(FindChild("yaozhu_reset_bottom_icon_num"),Lang.GetString("PANEL_OPE_PACKAGE_017", _model._yaozhu_info.reset_gold));//钱需要
            mygui_ext.SetText(FindChild("yaozhu_reset_middle_num"),Lang.GetString("CHANGE_CONTENT",(data.reset_times - data.my_reset_times)));//次数
        }
        else
        {
            FindChild("YaozhuFree").SetActive(false);
        }

        // Once every reward is claimed, the empty background is shown. Otherwise the next cost is
        // cost_golds[my_rewards.Count]; with 2 claimed it reads cost_golds[2], so cost_golds needs
        // more entries than there are claims.
        if (data.all_rewards.Count == data.my_rewards.Count)//已经领取光了
        {
            FindChild("yaozhu_received_panel").SetActive(false);
            FindChild("yaozhu_kong_bg").SetActive(true);
        }
        else
        {
            FindChild("yaozhu_kong_bg").SetActive(false);
            FindChild("yaozhu_received_panel").SetActive(true);
            mygui_ext.SetText(FindChild("yaozhu_reset_bottom_num"),Lang.GetString("CHANGE_CONTENT",(data.cost_golds[data.my_rewards.Count])));//钱需要
        }
    } 
    //重置以后，重新请求UI
    private void ResetYaozhu(int my_reset_times)
    {
        Log.LogInfo("我的重置次数" + my_reset_times);
        // The reset count is only logged; the UI is rebuilt from a fresh info request.
        _model.SendC2M_YAOZHU_GET_INFO();
    }

    //UI赋值刷新
    private void UpdateUI() 
    {
        if (_model._yaozhu_info == null)
            return;

        // The countdown task is named, so repeated refreshes do not start a second timer.
        if (!IsTaskRuning("PANEL_OPE_YAOZHU_TIME"))
            StartTask("PANEL_OPE_YAOZHU_TIME", _UpdateTime(_model._yaozhu_info.end_day));

        mygui_ext.SetActiveIfNeed(FindChild("RewardsList"),true);
        UnityEngine.UI.List scrollView = FindChild<UnityEngine.UI.List>("RewardsList");
        // Sorts the model's list in place by level, then by equip_id, so equal levels sit next to
        // each other for the grouping below.
        _model._yaozhu_info.all_rewards.Sort((a, b) => a.level != b.level ? a.level.CompareTo(b.level) : a.equip_id.CompareTo(b.equip_id));
        List<List<PackYaoZhu.Rewards>> subGoalsArray = new List<List<PackYaoZhu.Rewards>>();

        // Reads element 0, so all_rewards must not be empty here.
        int level = _model._yaozhu_info.all_rewards[0].level;
        //从数组第一个开始。以level为标记分组。
        List<PackYaoZhu.Rewards> subGoals = new List<PackYaoZhu.Rewards>();
        // A new group starts each time the level changes; levels [1,1,2,3,3] become
        // [[1,1],[2],[3,3]], and the Add after the loop keeps the last group.
        for (int j = 0; j < _model._yaozhu_info.all_rewards.Count; j++)
        {
            //判断level是否相等。不等就Add到子数组，创建新的子数组
            if (level != _model._yaozhu_info.all_rewards[j].level)
            {
                level = _model._yaozhu_info.all_rewards[j].level;
                subGoalsArray.Add(subGoals);
                subGoals = new List<PackYaoZhu.Rewards>();
            }
            subGoals.Add(_model._yaozhu_info.all_rewards[j]);
        }
        subGoalsArray.Add(subGoals);

        //list创建长度就可以了。
        scrollView.UpdateItems(subGoalsArray, UpdateList);

        PackYaoZhu.M2C_YAOZHU_GET_INFO data = _model._yaozhu_info;
        bool isUse = data.reset_times != 0 && data.reset_times - data.my_reset_times > 0 ? true : false;
        if (isUse)
        {
            FindChild("YaozhuFree").SetActive(true);
            mygui_ext.SetText(FindChild("yaozhu_reset_bottom_icon_num"),Lang.GetString("PANEL_OPE_PACKAGE_017", _model._yaozhu_info.reset_gold));//钱需要
            mygui_ext.SetText(FindChild("yaozhu_reset_middle_num"),Lang.GetString("CHANGE_CONTENT",(data.reset_times - data.my_reset_times)));//次数
        }
        else
        {
            FindChild("YaozhuFree").SetActive(false);
        }

        if (data.all_rewards.Count == data.my_rewards.Count)//已经领取光了
        {
            FindChild("yaozhu_received_panel").SetActive(false);
            FindChild("yaozhu_kong_bg").SetActive(true);
        }
        else
        {
            FindChild("yaozhu_kong_bg").SetActive(false);
            FindChild("yaozhu_received_panel").SetActive(true);
            mygui_ext.SetText(FindChild("yaozhu_reset_bottom_num"),Lang.GetString("CHANGE_CONTENT",(data.cost_golds[data.my_rewards.Count])));//钱需要
        }

        UpdateRedDot();
    }




    #region 方法
    //分组里面，子项的刷新
    private void UpdateList(GameObject item, List<PackYaoZhu.Rewards> data) 
    {
        // All entries in a group share one level, so the first entry picks the header sprite
        // "yaozhu_picup_" plus that level.
        byte level = data[0].level;
        mygui_ext.SetSprite(mygui_ext.FindChild(item,"picUp"),"yaozhu_picup_" + level);
        UnityEngine.UI.List scrollView = mygui_ext.FindChild<UnityEngine.UI.List>(item,"list");
        scrollView.UpdateItems(data, UpdateSubList);
    }
    //最内层的对象刷新
    private void UpdateSubList(GameObject item, PackYaoZhu.Rewards data) 
    {
        // The EquipBase attached here is what OnClick later reads back to show an item tip.
        EquipBase i = DB.EquipBaseMap[data.equip_id];
        mygui_ext.SetData(item, i);

        // List<int>.Find returns 0 when no match exists, so an id counts as claimed only if it is
        // positive and present in my_rewards.
        bool check = _model._yaozhu_info.my_rewards.Find(x => x == data.id) <= 0;
        equip_ext.SetEquipBoxNoTips(mygui_ext.FindChild(item, "EquipBoxItem"), data.equip_id, data.equip_num, 0, 2, true);

        // Claimed items get the state marker and a grayed equipment box.
        if (!check) {
            mygui_ext.FindChild(item, "look_faq_state").SetActive(true);
            UnityEngine.ugui_ext.SetGrayAll(mygui_ext.FindChild(item, "EquipBoxItem"), true,true, false);
        }
        else
        {
            mygui_ext.FindChild(item, "look_faq_state").SetActive(false);
        }

    }
    //--活动倒计时---------------------------
    private System.Collections.IEnumerator _UpdateTime(int end_time) {
        GameObject kind = FindChild("aid_timing_kind");

        while (true)
        {
            // The time left is recomputed from server time on every pass. The loop ends once
            // end_time is reached, leaving the last text shown.
            int second_left = end_time - TimeUtils.GetServerTimeSec();

            if (second_left <= 0)
                break;

            mygui_ext.SetText(kind,TimeUtils.Format_Time_By_Seconds(second_left, true));

            yield return 500;
        }
    }

    #region 切图
    /// <summary>
    /// Plays the draw sequence for one result id: background animation, a level-specific animation,
    /// then a pack effect with the matching level node, and finally the reward popup.
    /// </summary>
    private System.Collections.IEnumerator StartYaozhu(int id)
    {
        yaozhuplay = true;
        GameObject root = _room.GetSceneRoot();

        // 数组
        List<EquipItem> array = new List<EquipItem>();
        int level = 0;
        // Every reward entry with this id is added to the popup list, and the level comes from the
        // last match.
        for (int i = 0; i < _model._yaozhu_info.all_rewards.Count; ++i)
        {
            if (_model._yaozhu_info.all_rewards[i].id == id)
            {
                var item = new entity.EquipItem();
                item.equip_id = _model._yaozhu_info.all_rewards[i].equip_id;
                item.stack_num = _model._yaozhu_info.all_rewards[i].equip_num;
                array.Add(item);
                level = _model._yaozhu_info.all_rewards[i].level;
            }
        }

        //播放开始动画
        Animation yaozhu_bg = mygui_ext.FindChild(root, "yaozhu_bg").GetComponent<Animation>();
        yaozhu_bg.Play();
        yield return 2500;

        // 子名字
        string childName = "";
        // Only levels 1 to 4 have a scene node name here.
        switch (level)
        {
            case 1:
                childName = "yaozhu_qieti_yaozhu_01";
                break;
            case 2:
                childName = "yaozhu_qieti_yaozhu_02";
                break;
            case 3:
                childName = "yaozhu_qieti_yaozhu_03";
                break;
            case 4:
                childName = "yaozhu_qieti_yaozhu_04";
                break;
        }
        mygui_ext.FindChild(root, childName).SetActive(true);
        Animation yaozhu_8 = mygui_ext.FindChild(root, childName).GetComponent<Animation>();
        yaozhu_8.Play();
        yield return 1500;

        GameObject yaozhu_open_qieti = FindChild("yaozhu_open_qieti");
        PlayEffect("EQUIP_UI_PACK", yaozhu_open_qieti, UnityEngine.Vector2.zero, 0f, -5);
        yield return 200;

        Animation yaozhu_09_1 = mygui_ext.FindChild(yaozhu_open_qieti, "yaozhu09").GetComponent<Animation>();
        GameObject node = mygui_ext.FindChild(yaozhu_open_qieti, "animation");
        // Hides every child of the animation node first, so only the node for this level ends up
        // visible.
        mygui_ext.SetChildsActiveIfNeed(node, false);
        switch (level)
        {
            case 1:
                mygui_ext.FindChild(node, "yaozhu01").SetActive(true);
                break;
            case 2:
                mygui_ext.FindChild(node, "yaozhu02").SetActive(true);
                break;
            case 3:
                mygui_ext.FindChild(node, "yaozhu03").SetActive(true);
                break;
            case 4:
                mygui_ext.FindChild(node, "yaozhu04").SetActive(true);
                break;
        }
        yaozhu_09_1.Play();
        yield return 1500;

        // Clears the effect and hides the level node, and drops the flag before the popup so
        // clicks work again.
        ClearEffect(yaozhu_open_qieti);
        mygui_ext.FindChild(root, childName).SetActive(false);
        yaozhuplay = false;

        // 数据
        CommonRewardPanel.ShowRewardPanel("", array, Lang.GetString("PANEL_OPE_YAOZHU_012"), Lang.GetString("OK"), true, null, true);

        // Rebuilding the UI also turns RewardsList back on after GetResult hid it.
        UpdateUI();
        yield return null;
    }


    #endregion

    public void UpdateRedDot()
    {
        // Looks up the menu entry for panel type 49; without one, no red-dot flag is changed.
        OpeActivityMenu subactivity = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(49);
        if (subactivity == null)
            return;

        bool haveReward = false;
        // The dot is lit only when the next draw costs nothing; for example, with 0 claimed and
        // cost_golds[0] equal to 0 it turns on. With everything claimed it stays off.
        if (_model._yaozhu_info.my_rewards.Count < _model._yaozhu_info.cost_golds.Count)
        {
            haveReward = _model._yaozhu_info.cost_golds[_model._yaozhu_info.my_rewards.Count] == 0 ? true : false;
        }

        if (haveReward)
        {
            subactivity.is_has_redflag = true;
            OpeActivityPanel.AddLeftFlags(subactivity.id, subactivity.is_has_redflag);
            return;
        }
        
        subactivity.is_has_redflag = false;
        OpeActivityPanel.AddLeftFlags(subactivity.id, subactivity.is_has_redflag);
    }
    #endregion

    protected override void OnClick(string id)
    {
        if (yaozhuplay)
        {
            return;
        }

        // Shows a tip for the EquipBase that UpdateSubList attached to the clicked item.
        if (id.StartsWith("lingqu_"))
        {   
            PluginMM.packageControl.showItemTip(mygui_ext.GetData(_cur_sender) as entity.EquipBase);
            return;
        }


        // These clicks only send requests; the results come back through the events subscribed in
        // OnShow.
        switch (id)
        {
            case "YaozhuDo":
                _model.SendC2M_YAOZHU_DO();
                break;
            case "YaozhuRe":
                _model.SendC2M_YAOZHU_RESET();
                break;

        }


    }
}
