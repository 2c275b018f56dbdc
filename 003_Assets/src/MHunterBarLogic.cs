/*
 * Runs a boss bounty screen for the activity in ope_act_id. Showing it asks the model for the
 * player's boss-hunt state and the reward broadcast logs, and the model's events then redraw the
 * screen through UpdateUI. UpdateUI takes the first activity item, ordered by ext_value1, whose
 * boss is not killed, and fills the progress bar, the 3D model, the reward lists, the cost boxes,
 * the log text and the attack buttons from it; if every boss is dead it shows the last item
 * instead. The attack buttons store the item id as data and the repeat count as tips, and DoAttack
 * reads both back from the clicked sender before it checks item stock and sends the request. A
 * finished attack plays an effect coroutine that shows the reward panels and then redraws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mygui2;
using entity;
using UnityEngine;

/// <summary>
/// MHunter - 悬赏界面
/// </summary>
class MHunterBarLogic : UILogic
{
    /// <summary>
    /// The model on this controller holds the per-item boss state, the reward broadcast logs and
    /// the three events this panel listens to; the controller itself opens the preview and log
    /// panels.
    /// </summary>
    private MHunterControl _mhunter_ctrl;

    /// <summary>
    /// Boss挑战者
    /// </summary>
    private GuiAppearRoom _mhunter_room;

    /// <summary>
    /// 活动编号
    /// </summary>
    public int ope_act_id = 0;

    /// <summary>
    /// 初始化
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        // The model room is created once here and destroyed in OnTerm; UpdateMHunterAppear sets
        // the model it shows and the camera it uses.
        _mhunter_room = CustomRoom.CreateRoom<GuiAppearRoom>("CRT_MHUNTER");
        _mhunter_room.SetImage(FindChild<UnityEngine.UI.RawImage>("view_mhunter/RawImage"));
        _mhunter_room.SetTouchArea(FindChild("RawImage"));
        _mhunter_room.ViewType = AppearViewType.All;
        //设置模型的位置
        _mhunter_room.RotateY = 0f;
        // Each of these subscriptions is removed in OnTerm, so the panel stops reacting after it
        // is released; item data and log updates both just redraw.
        _mhunter_ctrl.model.MHunterItemsGetEvent += UpdateUI;
        _mhunter_ctrl.model.MHunterAttackFinishEvent += OnMHunterAttackFinishEvent;
        _mhunter_ctrl.model.MHunterRewardBCLogUpEvent += UpdateUI;
    }

    /// <summary>
    /// 显示
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        //GetMHunterInfo
        _mhunter_ctrl.model.SendGetMHunterInfo(ope_act_id);
        //触发刷新记录日志
        _mhunter_ctrl.model.SendGetRewardBCLogs(ope_act_id);
        //触发刷新
        UpdateUI();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {

    }

    /// <summary>
    /// 释放
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        _mhunter_ctrl.model.MHunterItemsGetEvent -= UpdateUI;
        _mhunter_ctrl.model.MHunterAttackFinishEvent -= OnMHunterAttackFinishEvent;
        _mhunter_ctrl.model.MHunterRewardBCLogUpEvent -= UpdateUI;
        // Uses the Unity object truth test, so a room that was already destroyed is skipped.
        if (_mhunter_room)
        {
            _mhunter_room.Destroy();
            _mhunter_room = null;
        }
    }

    /// <summary>
    /// 单击
    /// </summary>
    /// <param name="id"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        // The ids are the names of the clicked widgets; any other id is ignored.
        switch (id)
        {
            case "btn_AttackOnce":
                DoAttack(1);
                break;
            case "btn_AttackTen":
                // The repeat count is not fixed at ten: it is the tips value that UpdateBtnsUI
                // stored on this button, from 1 to 10.
                DoAttack(Convert.ToInt32(mygui_ext.GetTips(_cur_sender)));
                break;
            case "btn_PreviewReward":
                // Both panels get the activity id, not the id of the current boss item.
                _mhunter_ctrl.ShowRewardPreviewPanel(this.ope_act_id);
                break;
            case "btn_MHunterLogs":
                _mhunter_ctrl.ShowMHunterLogPanel(this.ope_act_id);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 改变
    /// </summary>
    /// <param name="id"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {

    }
    /// <summary>
    /// 当MHunter攻击完成后
    /// </summary>
    /// <param name="ch_mhunter">服务端返回的MHunter</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnMHunterAttackFinishEvent(List<EquipItem> attack_reward_equips, PackMHunter.ChMHunter ch_mhunter)
    {
        // The effect runs as the named task "AttackEffect", so the reward panels and the redraw
        // come after its waits, not right away.
        StartTask("AttackEffect", PlayAttackEffect(attack_reward_equips, ch_mhunter));
    }

    /// <summary>
    /// 播放攻击效果
    /// </summary>
    /// <param name="attack_reward_equips"></param>
    /// <param name="ch_mhunter"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private System.Collections.IEnumerator PlayAttackEffect(List<EquipItem> attack_reward_equips, PackMHunter.ChMHunter ch_mhunter)
    {
        // A boss counts as killed when killed_time is above zero; the same test is used in
        // UpdateUI and further down in this method.
        bool is_killed = ch_mhunter.killed_time > 0;
        //播放攻击效果
        PlayEffect(is_killed ? "g_hdc_sucess" : "g_hdc_fail", FindChild("RawImage"), Vector2.zero,
            5f, -5);

        // The yielded numbers are waits handed to the task runner: a short pause before the camera
        // shake, then a longer one (1200 instead of 500) when the boss died.
        yield return 200;

        //震动
        PluginMM.camera.PlayShock(_mhunter_room.camera);

        yield return is_killed ? 1200 : 500;

        // The rewards from this attack are always shown; the kill rewards open as a second panel
        // only when the boss died.
        CommonRewardPanel.ShowRewardPanel(Lang.GetString("##L598"),
            attack_reward_equips, Lang.GetString("继续挑战"), Lang.GetString("##L6511"), true, null);

        if (ch_mhunter.killed_time > 0)
        {
            //当Boss死亡 显示Boss死亡奖励物品
            List<EquipItem> list = EquipUtils.EquipsHtArr2EquipItems(ch_mhunter.killed_reward_equips);
            CommonRewardPanel.ShowRewardPanel(Lang.GetString("##L598"),
                list, Lang.GetString("##L5262"), Lang.GetString("##L6511"), true, null);
        }

        //刷新UI
        UpdateUI();
    }

    /// <summary>
    /// 活动按列表首末排序
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int ActItemCmp(OpeActivityItem a, OpeActivityItem b)
    {
        // Sorts ascending by ext_value1 alone, so items with equal values keep no set order; e.g.
        // 3 against 5 gives -1 and 5 against 3 gives 1.
        int r = 0;
        if (a.ext_value1 < b.ext_value1)
        {
            r = -1;
        }
        else if (a.ext_value1 == b.ext_value1)
        {
            r = 0;
        }
        else if (a.ext_value1 > b.ext_value1)
        {
            r = 1;
        }
        return r;
    }

    /// <summary>
    /// 更新UI数据
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateUI()
    {
        // A hidden panel ignores model events; OnShow calls this again, so nothing is lost.
        if (!this.Visible)
        {
            return;
        }

        GameObject go_bottom_right = FindChild("view_bottom_right");
        GameObject go_bottom = FindChild("view_bottom");
        GameObject go_boss_title = mygui_ext.FindChild(go_bottom, "boss_title");
        GameObject go_right = FindChild("view_MHunter");
        GameObject go_bottom_left = FindChild("MHunter_reward_logs");
        GameObject go_preview = mygui_ext.FindChild(go_right, "btn_PreviewReward");
        GameObject go_logs = mygui_ext.FindChild(go_right, "btn_MHunterLogs");

        // Both the hunt data and the activity entry must be loaded before any boss data is used.
        bool show_quaterly = _mhunter_ctrl.model.is_geted_ch_mhunters_data
            && PluginMM.ope_act_comm.model.ope_act_bases_dic.ContainsKey(ope_act_id);
        if (!show_quaterly)
        {
            //找不活动
            mygui_ext.SetChildsActiveIfNeed(go_bottom, false);
            // With no data, the children of the right view are hidden but the preview and log
            // buttons stay reachable.
            mygui_ext.SetChildsActiveIfNeed(go_right, false);
            mygui_ext.SetActiveIfNeed(go_preview, true);
            mygui_ext.SetActiveIfNeed(go_logs, true);
            mygui_ext.SetActiveIfNeed(go_bottom_left, false);
            mygui_ext.SetActiveIfNeed(go_bottom_right, false);
            return;
        }

        //显示日志
        mygui_ext.SetActiveIfNeed(go_bottom_left, true);

        var ch_mhunters_dic = _mhunter_ctrl.model.ChMHuntersDic;
        var lst_act_items = PluginMM.ope_act_comm.model.GetOpeActivityItems(ope_act_id, false, false, true);
        lst_act_items.Sort(ActItemCmp);
        // Zero here means no living boss was found.
        int reg_ope_act_id = 0;
        foreach (var ai in lst_act_items)
        {
            PackMHunter.ChMHunter ch_mhunter;
            // An item with no state entry leaves ch_mhunter null and is counted as alive, so a
            // boss that has not been hit yet can be selected.
            ch_mhunters_dic.TryGetValue(ai.id, out ch_mhunter);
            bool is_killed = ch_mhunter != null ? ch_mhunter.killed_time > 0 : false;
            if (!is_killed)
            {
                reg_ope_act_id = ai.id;
                break;
            }
        }

        //这是所有MHunter被击杀的情况
        if (reg_ope_act_id == 0)
        {
            // Every boss is dead: the attack controls and the progress box are hidden, while the
            // title, model and logs show the last item.
            mygui_ext.SetChildsActiveIfNeed(go_right, false);
            mygui_ext.SetActiveIfNeed(go_preview, true);
            mygui_ext.SetActiveIfNeed(go_logs, true);
            mygui_ext.SetChildsActiveIfNeed(go_bottom, true);
            mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_bottom, "process_box"), false);
            mygui_ext.SetActiveIfNeed(go_bottom_right, true);
            UpdateAttackBCLogs(go_bottom_left);
            // After the ascending sort, the last item is the one with the highest ext_value1.
            OpeActivityItem last_item = lst_act_items[lst_act_items.Count - 1];
            mygui_ext.SetText(go_boss_title, last_item.title + "：第" + last_item.ext_value1);
            UpdateMHunterAppear(last_item);
            return;
        }

        // A living boss was found, so the full right and bottom views come back and the
        // bottom-right view is hidden.
        mygui_ext.SetChildsActiveIfNeed(go_right, true);
        mygui_ext.SetChildsActiveIfNeed(go_bottom, true);
        mygui_ext.SetActiveIfNeed(go_bottom_right, false);

        // The item and its state are looked up again by id from the models rather than taken from
        // the loop.
        OpeActivityItem item = PluginMM.ope_act_comm.model.GetOpeActItemById(reg_ope_act_id);
        PackMHunter.ChMHunter chmh = _mhunter_ctrl.model.GetChMHunterByActItemId(reg_ope_act_id);

        mygui_ext.SetText(go_boss_title, item.title + "：第" + item.ext_value1);
        // 下部-进度
        GameObject go_process_box = mygui_ext.FindChild(go_bottom, "process_box");
        UpdateProcess(go_process_box, item, chmh);
        UpdateMHunterAppear(item);
        // 活动奖励
        UpdateRewardInfoUI(go_right, item);
        // 消耗物品
        UpdateConsumeTips(go_right, item);
        // Boss 挑战日志
        UpdateAttackBCLogs(go_bottom_left);
        // 更新操作按钮状态
        UpdateBtnsUI(go_right, item, chmh);
    }

    /// <summary>
    /// 按钮更新
    /// </summary>
    /// <param name="go_right"></param>
    /// <param name="act_item"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateBtnsUI(GameObject go_right, OpeActivityItem act_item, PackMHunter.ChMHunter ch_mhunter)
    {
        // Remaining HP is split into blocks of 10000, rounded up and capped at 10, with a floor of
        // 1. E.g. ext_value2 50000 and harm 12000 give 38000 left, 3.8, which becomes 4 attacks;
        // 100000 or more left gives 10.
        double attack_time_10 = Math.Ceiling((act_item.ext_value2 - ch_mhunter.harm) / 10000d);
        int btn_attack_times_10 = 0;
        if (attack_time_10 >= 10)
        {
            btn_attack_times_10 = 10;
        }
        else
        {
            btn_attack_times_10 = (int)attack_time_10;
        }
        btn_attack_times_10 = (btn_attack_times_10 > 0 ? btn_attack_times_10 : 1);

        GameObject btn_once = mygui_ext.FindChild(go_right, "btn_AttackOnce");
        // DoAttack reads this id back from whichever button was clicked.
        mygui_ext.SetData(btn_once, act_item.id);

        GameObject btn = mygui_ext.FindChild(go_right, "btn_AttackTen");
        mygui_ext.SetData(btn, act_item.id);
        mygui_ext.SetTips(btn, btn_attack_times_10);
        mygui_ext.SetText(btn, Lang.GetString("##L613", btn_attack_times_10));
    }

    /// <summary>
    /// 更新攻击奖励日志
    /// </summary>
    /// <param name="go_bottom_left"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateAttackBCLogs(GameObject go_bottom_left)
    {
        // Every log entry is followed by the "&#10;" line-break entity, and the joined text is set
        // in one call.
        string text = "";
        foreach (var br in _mhunter_ctrl.model.mhunter_reward_bclogs)
        {
            // The indexer needs an entry for each logged equip_id and each logged act_item_id.
            EquipBase eb = DB.EquipBaseMap[br.equip_id];
            OpeActivityItem act_item = PluginMM.ope_act_comm.model.GetOpeActItemById(br.act_item_id);
            // Killing entries use a different string key from ordinary hit entries; the nick is
            // green and the item name uses its quality color.
            text += Lang.GetString(br.is_killed == 1 ? "##L6518" : "##L2182",
                HtmlUtils.SetColor(br.nick, UnityEngine.UI.TextStyleId.COLOR_GREEN),
                act_item.title,
                "第" + act_item.ext_value1,
                HtmlUtils.SetColor(eb.title + "x" + br.equip_num, EntityUtils.GetColorStyleByQuality(eb.quality)));
            text += "&#10;"; //换行
        }
        //去掉多余的空白并且设置
        mygui_ext.SetText(mygui_ext.FindChild(go_bottom_left, "reward_logs"), text.TrimEnd());
    }

    /// <summary>
    /// 消耗更新
    /// </summary>
    /// <param name="go_right"></param>
    /// <param name="act_item"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateConsumeTips(GameObject go_right, OpeActivityItem act_item)
    {
        GameObject go_consume_one, go_consume_ten;
        go_consume_one = mygui_ext.FindChild(go_right, "view_consume_one");
        go_consume_ten = mygui_ext.FindChild(go_right, "view_consume_ten");

        // need_equip_ids and need_equip_nums are each read as a single integer, so one item type
        // is the cost of one attack.
        int equip_id = ConvertUtils.ToInt(act_item.need_equip_ids);
        int need_equip_num = ConvertUtils.ToInt(act_item.need_equip_nums);

        EquipBase eb = DB.EquipBaseMap[equip_id];
        mygui_ext.SetRawImage(mygui_ext.FindChild(go_consume_one, "equip_pic"), eb.pic_id.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(go_consume_one, "tips"), "x" + need_equip_num);

        //设置一次次数拥有的数量
        int res_today = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
        mygui_ext.SetRawImage(mygui_ext.FindChild(go_consume_ten, "equip_pic"), eb.pic_id.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(go_consume_ten, "tips"), "x" + res_today);
    }


    /// <summary>
    /// 奖励信息更新
    /// </summary>
    /// <param name="go_right"></param>
    /// <param name="act_item"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateRewardInfoUI(GameObject go_right, OpeActivityItem act_item)
    {
        UnityEngine.UI.List list_rand = mygui_ext.FindChild<UnityEngine.UI.List>(go_right, "reward_list_rand");
        UnityEngine.UI.List list = mygui_ext.FindChild<UnityEngine.UI.List>(go_right, "reward_list");
        List<EquipItem> items_rand = new List<EquipItem>();
        // The dictionary indexer needs an entry for this item id; the random reward groups are
        // flattened into one list of equip and count pairs.
        var rand_equips = PluginMM.ope_act_comm.model.rand_reward_equips_dic[act_item.id];
        foreach (var item in rand_equips)
        {
            foreach (var ire in item.rand_equips)
            {
                EquipItem it = new EquipItem();
                it.equip_id = ire.equip_id;
                it.stack_num = ire.num;
                items_rand.Add(it);
            }
        }
        list_rand.UpdateItems(items_rand, SetEquipItemUI);

        // A null fixed reward list is replaced by an empty one, so the list widget is cleared
        // rather than left stale.
        List<EquipItem> items = act_item.c__reward_equips == null ? new List<EquipItem>() : act_item.c__reward_equips;
        list.UpdateItems(items, SetEquipItemUI);
    }

    /// <summary>
    /// 设置运营活动奖励UI
    /// 这个是List复用的方法
    /// </summary>
    /// <param name="go_item"></param>
    /// <param name="item_data"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetEquipItemUI(GameObject go_item, EquipItem item_data)
    {
        // The only callback for both reward lists; each entry's equip id and stack count go to the
        // shared equip box helper.
        equip_ext.SetEquipBoxUI(go_item, item_data.equip_id, item_data.stack_num, 0, 2, true, false, true, -1);
    }

    /// <summary>
    /// MHunter信息更新
    /// </summary>
    /// <param name="act_item"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateMHunterAppear(OpeActivityItem act_item)
    {
        // Rotation is reset on each redraw; ext_value3 picks the model resource and the nick is
        // left empty.
        _mhunter_room.RotateY = 0f;
        FighterAppearData data = new FighterAppearData();
        data.res_id = act_item.ext_value3;
        data.nick = "";
        _mhunter_room.SetAppearData(data);
        _mhunter_room.SetCameraAdjust(2.05f, 2.2f, -2.24f);
    }

    /// <summary>
    /// MHunter进度更新
    /// </summary>
    /// <param name="go_process_box"></param>
    /// <param name="act_item"></param>
    /// <param name="ch_mhunter"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateProcess(GameObject go_process_box, OpeActivityItem act_item, PackMHunter.ChMHunter ch_mhunter)
    {
        GameObject go_process = mygui_ext.FindChild(go_process_box, "process");
        GameObject go_img = mygui_ext.FindChild(go_process, "process_img");
        GameObject go_txt = mygui_ext.FindChild(go_process, "process_txt");
        // cur_harm is the HP still left, not the damage done. E.g. ext_value2 50000 and harm 12000
        // give 38000, then 3800000 / 50000 = 76, so the slider is 0.76; integer division drops
        // fractions of a percent.
        int cur_harm = act_item.ext_value2 - ch_mhunter.harm;
        int hp_per = cur_harm * 100 / act_item.ext_value2;
        go_img.GetComponent<UnityEngine.UI.ClipSlider>().Value = hp_per / 100f;
        mygui_ext.SetText(go_txt, cur_harm + "/" + act_item.ext_value2);
    }

    /// <summary>
    /// 攻击 发射请求
    /// </summary>
    /// <param name="attack_times"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DoAttack(int attack_times)
    {
        int act_item_id, attack_times_real, consume_equip_id, consume_equip_num, need_total_consume, need_recharge;
        string tips;
        EquipBase eb;

        //先拿到序号
        act_item_id = Convert.ToInt32(mygui_ext.GetData(_cur_sender));
        //拿到运营活动
        OpeActivityItem oai = PluginMM.ope_act_comm.model.GetOpeActItemById(act_item_id);
        //拿到物品的ID(之前就验证过了 肯定有)
        consume_equip_id = ConvertUtils.ToInt(oai.need_equip_ids);
        //拿到物品的数量
        consume_equip_num = ConvertUtils.ToInt(oai.need_equip_nums);
        attack_times_real = attack_times;
        //检查物品数量够不够
        int res_day = PluginMM.packageControl.model.GetEquipNumberByID(consume_equip_id, false);
        // E.g. 2 items per attack times 5 attacks needs 10; owning 7 leaves a shortfall of 3.
        need_total_consume = consume_equip_num * attack_times_real;

        bool can_cosume = res_day >= need_total_consume;
        if (!can_cosume)
        {
            // When ext_value5 is "1", the shortfall can be paid: unit price times missing count,
            // e.g. 20 × 3 = 60, is shown in a yes/no prompt.
            if (oai.ext_value5 == "1")
            {
                //批量计算钻石消耗
                need_recharge = PluginMM.equipControl.model.GetEquipPrice(consume_equip_id) * (need_total_consume - res_day);
                tips = Lang.GetString("##L613", TipsUtils.GetConsumeTips(need_recharge), attack_times);

                // Confirming sends the same request that is sent when the player has enough items;
                // declining sends nothing.
                Action action = delegate() { _mhunter_ctrl.model.SendAttackMHunter(act_item_id, attack_times); };
                CommonMessagePanel.ShowYesNo("", tips, action);
            }
            else
            {
                // Otherwise only a tip naming the missing item is shown, and no request is sent.
                eb = DB.EquipBaseMap[consume_equip_id];
                NoticeControl nc = BaseMM.notice;
                nc.ShowTip(Lang.GetString("##L2230", eb.title), false);
            }
        }
        else
        {
            // The result comes back through MHunterAttackFinishEvent, which starts the effect
            // coroutine.
            _mhunter_ctrl.model.SendAttackMHunter(act_item_id, attack_times);
        }
    }
}
