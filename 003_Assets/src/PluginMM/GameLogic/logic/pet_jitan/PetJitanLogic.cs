/*
 * Runs a panel that lists exchangeable items from the pet altar model, shows the refresh count and
 * refresh cost, and can run an automatic exchange loop. OnShow subscribes to model and package
 * events and asks for data, and OnHide removes the same handlers. The event handlers call UpdateUI
 * and its helpers, which rebuild each list row through SetEquipBarItemData and UpdateProcess.
 * Clicks send exchange or refresh requests, and a yes/no dialog confirms any spend of gold. The
 * AutoExhProcess coroutine and the event handlers share _auto_exh_status: the handlers write
 * marker strings and the coroutine polls for them to learn that a server reply arrived.
 */
using entity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class PetJitanLogic : mygui2.UILogic
{
    /// <summary>
    /// Both tables are cached in OnInit. The first is keyed by equip id and the second by exchange
    /// entry id (RefreshList.id).
    /// </summary>
    SafeDictionary<int, entity.EquipBase> _equipBaseMap;
    CsvDataCache<int, entity.ShouhunShopBase> _shouhunShopBaseMap;

    PetJitanControl _pet_jitan_ctrl;

    /// <summary>
    /// Set once a refresh reply with no free refreshes left arrives while item 21011104 is held.
    /// Later replies use it to pick which gold tip to show.
    /// </summary>
    bool _is_used_equip_ref;
    /// <summary>
    /// Each _is_had_prompt flag lets its tip show at most once until OnRestart or RefreshTimesTimer
    /// clears it.
    /// </summary>
    bool _is_had_prompt_use_equip;
    bool _is_had_prompt_use_gold;
    bool _is_had_prompt_use_gold2;
    /// <summary>
    /// Passed to UpdateItems as its third argument. It grows on each OnShow and each refresh reply,
    /// and only OnRestart resets it.
    /// </summary>
    int _refreshed_times;

    //自动兑换
    string _auto_exh_status;
    /// <summary>
    /// Gathers what each successful exchange gave. AutoExhProcess clears it at start and shows it
    /// in the callback it registers with Task.SetLeave.
    /// </summary>
    List<entity.EquipItem> auto_exh_get_chips;
    #region 接口
    /// <summary>
    /// Resets the refresh counter and every prompt flag together, so tips can show again.
    /// </summary>
    public void OnRestart()
    {
        _refreshed_times = 0;
        _is_used_equip_ref = false;
        _is_had_prompt_use_equip = false;
        _is_had_prompt_use_gold = false;
        _is_had_prompt_use_gold2 = false;
    }
    // 系统初始化的时候，一般是对控制器的初始化.
    protected override void OnInit()
    {
        _equipBaseMap = DB.EquipBaseMap;
        _shouhunShopBaseMap = DB.ShouhunShopBaseMap;
        auto_exh_get_chips = new List<entity.EquipItem>();
    }

    // 系统每次打开的时候的初始化，一般是添加事件监听.
    protected override void OnShow()
    {
        // Each handler added here is removed in OnHide, so the set must be kept in step with that
        // method.
        PluginMM.qiyue.model.EventInfoUpdate += EventQiYueInfoUpdate;
        _pet_jitan_ctrl.model.OnPetJitanGetRefreshInfo += OnPetJitanGetRefreshInfo;
        _pet_jitan_ctrl.model.OnPetJitanExchange += OnPetJitanExchange;
        PluginMM.packageControl.model.OnPackageUpdate += OnPackageUpdate;
        PluginMM.qiyue.model.AskInfo();

        // Requests data only when none is cached. Until it arrives, UpdateUI shows just the
        // placeholder background.
        if (_pet_jitan_ctrl.model.jitan_info == null) _pet_jitan_ctrl.model.SendGetJitanInfo();

        _refreshed_times++;//刷新次数计数
        UpdateUI(true);
    }

    // 系统隐藏的时候，和 OnShow 对应在这个里面去掉所有的事件监听.
    protected override void OnHide()
    {
        PluginMM.qiyue.model.EventInfoUpdate -= EventQiYueInfoUpdate;
        _pet_jitan_ctrl.model.OnPetJitanGetRefreshInfo -= OnPetJitanGetRefreshInfo;
        _pet_jitan_ctrl.model.OnPetJitanExchange -= OnPetJitanExchange;
        PluginMM.packageControl.model.OnPackageUpdate -= OnPackageUpdate;
    }

    // UI 点击的回调
    protected override void OnClick(string id)
    {
        entity.EquipBase tar_equip;
        entity.ShouhunShopBase shouhun_shop_equip;
        int have_shouhun;
        string tips_str;
        bool enough;
        Action cb_exchange;
        PackPetRefresh.RefreshList exh_equip;
        switch (id)
        {
            case "btn_chuanshi":
                PluginMM.petXianjiCtrl.ShowPetXianjiPanel();
                break;
            case "Button_1":
                DoRefresh();
                break;
            case "exh_equip_pb":
                // A true result from checkBagSize(true) cancels the exchange before any currency
                // check.
                if (PluginMM.packageControl.model.checkBagSize(true)) break;

                // The row object was attached to the clicked button by SetEquipBarItemData through
                // SetData.
                exh_equip = mygui_ext.GetData(((Component)_cur_sender).gameObject) as PackPetRefresh.RefreshList;
                shouhun_shop_equip = _shouhunShopBaseMap[exh_equip.id];
                // money_type 1 compares the price against gold, and any other type compares it
                // against shouhun. For example, price 300 with 250 shouhun gives enough = false.
                if (shouhun_shop_equip.money_type == 1)
                    have_shouhun = PluginMM.role.model.role.gold;
                else
                    have_shouhun = PluginMM.role.model.role.shouhun;

                enough = have_shouhun >= shouhun_shop_equip.price;
                if (!enough)
                {
                    // When the player is short, a non-gold entry opens the shouhun source panel
                    // and a gold entry shows a tip.
                    if (shouhun_shop_equip.money_type != 1)
                        _pet_jitan_ctrl.ShowShouhunGetTJPanel();
                    else
                        BaseMM.notice.ShowTip(Lang.GetString("388006"/*价格注释*/));
                    break;
                }

                // Non-gold exchanges are sent at once. Only gold exchanges go through the
                // confirmation dialog below.
                if (shouhun_shop_equip.money_type != 1)
                {
                    //兑换
                    _pet_jitan_ctrl.model.SendExchange(exh_equip.id, exh_equip.order_by);
                    break;
                }

                //确认兑换
                tar_equip = DB.EquipBaseMap[shouhun_shop_equip.equip_id];
                tips_str = Lang.GetString("472046"
                    , TipsUtils.GetConsumeTips(shouhun_shop_equip.price, true)
                    , shouhun_shop_equip.equip_num, tar_equip.title);

                // The lambda captures exh_equip, so confirming later still sends the entry that
                // was clicked.
                cb_exchange = () =>
                {
                    _pet_jitan_ctrl.model.SendExchange(exh_equip.id, exh_equip.order_by);
                };
                CommonMessagePanel.ShowYesNo(""
                    , tips_str
                    , cb_exchange
                    , null
                    , "472088"
                    , 0
                );
                break;
            case "help_btn":
                CommonHelpPanel.ShowHelp(Lang.GetString("472120"), TextAnchor.UpperLeft);
                break;
            case "qiyue_btn":
                PluginMM.qiyue.ShowQiyuePanel();
                break;
            case "auto_exh_stop_btn":
                StopAutoExh();
                UpdateAutoExhBtns();
                break;
            case "auto_exh_btn":
                // The auto exchange setup panel opens only if at least one item 21011104 is held.
                // Otherwise a tip names that item.
                if (PluginMM.packageControl.model.GetEquipNumberByID(21011104, false) > 0)
                    PluginMM.petJitanCtrl.ShowJitanAutoExhPanel();
                else
                    BaseMM.notice.ShowTip(Lang.GetString("240094", DB.EquipBaseMap[21011104].title));
                UpdateAutoExhBtns();
                break;
            default:
                break;
        }
    }

    // 设定系统上层界面的显示状态.
    protected override void ModifyFlags(List<mygui2.FlagInfo> list)
    {
        // The popup flag is added while the list has any entries and removed when it is null or
        // empty.
        string flag_name = "HAS_POPUP_PANEL_FLAG";
        if (list != null && list.Count > 0)
            AddFlag(flag_name, default(mygui2.FlagType), null, false, -17f, -17f);
        else
            RemoveFlag(flag_name);
    }
    #endregion

    #region 事件处理

    /// <summary>
    /// Handles a refresh-info reply. It redraws, and when is_refresh is set and no free refreshes
    /// remain it picks one tip. If item 21011104 is held it shows 472230 and marks item use. If no
    /// item is held and none was used before it shows 472334. If no item is held but one was used
    /// earlier it shows 472282. Each tip shows once per flag.
    /// </summary>
    void OnPetJitanGetRefreshInfo(bool is_refresh)
    {
        string new_tips;
        PetJitanModel mg;
        int remain_exh_num;
        int have_equip;

        _refreshed_times++;
        UpdateUI(true);

        if (is_refresh)
        {
            new_tips = "";
            mg = _pet_jitan_ctrl.model;
            remain_exh_num = mg.jitan_info.remain_refresh_num;

            if (remain_exh_num <= 0)
            {
                have_equip = PluginMM.packageControl.model.GetEquipNumberByID(21011104, false);
                if (have_equip > 0)
                {
                    new_tips = !_is_had_prompt_use_equip ? Lang.GetString("472230") : "";
                    _is_used_equip_ref = true;
                    _is_had_prompt_use_equip = true;
                }
                else if (!_is_used_equip_ref)
                {
                    new_tips = !_is_had_prompt_use_gold ? Lang.GetString("472334") : "";
                    _is_had_prompt_use_gold = true;
                }
                else
                {
                    new_tips = !_is_had_prompt_use_gold2 ? Lang.GetString("472282") : "";
                    _is_had_prompt_use_gold2 = true;
                }
            }

            if (!string.IsNullOrEmpty(new_tips)) BaseMM.notice.ShowTip(new_tips);
        }

        // This is the marker AutoExhProcess waits for after it sends a refresh.
        _auto_exh_status = "472384";
    }

    /// <summary>
    /// When hidden, this returns before recording the item or setting the exchange marker. When
    /// visible, it adds the entry's equip_id and equip_num to auto_exh_get_chips.
    /// </summary>
    void OnPetJitanExchange(PackPetRefresh.RefreshList exh_equip)
    {
        entity.ShouhunShopBase shop_equip;
        entity.EquipItem ei;

        if (!Visible) return;

        UpdateJitanEquipsUI();

        //兑换成功，记录获得的物品
        shop_equip = _shouhunShopBaseMap[exh_equip.id];
        ei = new entity.EquipItem();
        ei.equip_id = shop_equip.equip_id;
        ei.stack_num = shop_equip.equip_num;
        auto_exh_get_chips.Add(ei);

        // This is the marker AutoExhProcess polls for after each SendExchange.
        _auto_exh_status = "472412";
    }

    void OnCharacterAttribUpdate()
    {
        if (Visible)
            mygui_ext.SetText(FindChild("Text_shouhun", false, true), PluginMM.role.model.role.shouhun.ToString());
    }

    /// <summary>
    /// A package change can change the held count of item 21011104, so the refresh cost widget is
    /// redrawn.
    /// </summary>
    void OnPackageUpdate()
    {
        if (Visible) UpdateRefreshConsumeUI();
    }

    void EventQiYueInfoUpdate()
    {
        UpdateAutoExhBtns();
    }
    #endregion

    /// <summary>
    /// Redraws the whole panel. If jitan_info is missing, it hides every child except the
    /// placeholder and returns. is_reset_pos scrolls the list back to its first row.
    /// </summary>
    void UpdateUI(bool is_reset_pos = false)
    {
        PackPetRefresh.JitanRefreshLog jitan_info;
        GameObject go_qiyue;

        if (!Visible) return;

        if (_pet_jitan_ctrl.model.jitan_info == null)//数据未请求到
        {
            mygui_ext.SetChildsActive(gameObject, false);
            FindChild("taanxi_bg", false, true).SetActive(true);
            return;
        }

        mygui_ext.SetChildsActive(gameObject, true);
        UpdateRefreshConsumeUI();//消耗品刷新
        UpdateJitanEquipsUI();

        jitan_info = _pet_jitan_ctrl.model.jitan_info;
        mygui_ext.SetText(FindChild("Text_shouhun", false, true), PluginMM.role.model.role.shouhun.ToString());
        mygui_ext.SetText(FindChild("Text_refresh_num", false, true)
            , jitan_info.remain_refresh_num.ToString() + "/" + jitan_info.own_refresh_num_max.ToString());

        // Restarts the named countdown with the next refresh time from the latest info.
        StartTask("refresh_times_timer", RefreshTimesTimer(jitan_info.next_get_refresh_date));

        // The button is interactable only when IsFuncOpenAndTip(40) is true.
        FindChild<Button>("btn_chuanshi", false, true).interactable = PluginMM.func_open.IsFuncOpenAndTip(40);

        if (is_reset_pos)
        {
            FindChild<ScrollRect>("ScrollView", false, true).MoveToTarget(
                FindChild<UnityEngine.UI.List>("uilist_2", false, true).GetItem(0), false, false);
        }

        FindChild("help_btn", false, true).SetActive(false);

        go_qiyue = FindChild("qiyue_btn", false, true);
        // The effect is cleared before it is replayed, each time UpdateUI runs.
        ClearEffect(go_qiyue);
        PlayEffect("fx_ui_qiyue", go_qiyue, Vector2.zero, 3000f, -5);

        //更新自动兑换按钮 
        UpdateAutoExhBtns();
    }

    //消耗UI
    void UpdateRefreshConsumeUI()
    {
        GameObject go_panel;

        PackPetRefresh.JitanRefreshLog jitan_info;
        int have_equip;
        int need_gold;
        bool enough;

        go_panel = FindChild("pb_refresh_money", false, true);

        jitan_info = _pet_jitan_ctrl.model.jitan_info;
        if (jitan_info == null) return;

        // With free refreshes left, both cost widgets are hidden.
        if (jitan_info.remain_refresh_num > 0)
        {
            mygui_ext.FindChild(go_panel, "item_consume", false, true).SetActive(false);
            mygui_ext.FindChild(go_panel, "gold_consume", false, true).SetActive(false);
            return;
        }

        have_equip = PluginMM.packageControl.model.GetEquipNumberByID(21011104, false);

        //没有道具时消耗元宝
        enough = have_equip <= 0 && BuilderConfig.is_shenhe != 1;
        if (!enough)
        {
            mygui_ext.FindChild(go_panel, "item_consume", false, true).SetActive(true);
            mygui_ext.FindChild(go_panel, "gold_consume", false, true).SetActive(false);
            mygui_ext.SetText(mygui_ext.FindChild(go_panel, "lb_num", false, true), have_equip.ToString());
        }
        else
        {
            mygui_ext.FindChild(go_panel, "item_consume", false, true).SetActive(false);
            mygui_ext.FindChild(go_panel, "gold_consume", false, true).SetActive(true);
            need_gold = PluginMM.equipControl.model.GetEquipPrice(21011104);
            mygui_ext.SetText(mygui_ext.FindChild(go_panel, "lb_gold", false, true), need_gold.ToString());
        }
    }

    void UpdateJitanEquipsUI()
    {
        UnityEngine.UI.List exh_uilist = FindChild<UnityEngine.UI.List>("uilist_2", false, true);
        // Rebuilds the rows from the model's list, calling SetEquipBarItemData for each item.
        exh_uilist.UpdateItems(_pet_jitan_ctrl.model.exh_equip_list, SetEquipBarItemData, _refreshed_times);
    }

    /// <summary>
    /// 设置物品显示
    /// </summary>
    /// <param name="go_exh_eitem"></param>
    /// <param name="exh_equip"></param>
    void SetEquipBarItemData(GameObject go_exh_eitem, PackPetRefresh.RefreshList exh_equip)
    {
        int equip_id, exh_id;

        entity.EquipBase equip_base;
        entity.ShouhunShopBase exh_shouhun;

        GameObject go_title;
        GameObject equip_eitem;
        GameObject equip_box;
        GameObject txt_intro;
        Button btn_exh;
        bool is_nvshen_chip;

        mygui_ext.SetData(go_exh_eitem, exh_equip);

        equip_id = exh_equip.equip_id;
        exh_id = exh_equip.id;

        go_title = mygui_ext.FindChild(go_exh_eitem, "title", false, true);
        equip_eitem = mygui_ext.FindChild(go_exh_eitem, "equip_eitem", false, true);
        btn_exh = equip_eitem.GetComponent<Button>();
        txt_intro = mygui_ext.FindChild(go_exh_eitem, "txt_intro", false, true);

        equip_base = _equipBaseMap[equip_id];
        if (equip_base == null)
        {
            //装备未配置
            mygui_ext.SetText(go_title, Lang.GetString("240864"));
            Log.LogError("Error: Pet_jitan_refresh_list _result.item_id={0} field missed.", equip_id);
            return;
        }
        exh_shouhun = _shouhunShopBaseMap[exh_id];
        if (exh_shouhun == null)
        {
            mygui_ext.SetText(go_title, Lang.GetString("472902"));
            Log.LogError("Error: Pet_jitan_refresh_list _result.id={0} field missed.", exh_id);
            return;
        }

        mygui_ext.SetData(equip_eitem, exh_equip);

        equip_box = mygui_ext.FindChild(go_exh_eitem, "equip_box", false, true);
        equip_ext.SetEquipBoxUI(equip_box, equip_id, exh_shouhun.equip_num, 0, 2, true, false, true, -1);
        mygui_ext.SetData(equip_box, exh_equip);

        mygui_ext.SetText(go_title, equip_base.title);
        equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild<Text>(go_exh_eitem, "title", false, true), equip_base.quality);

        mygui_ext.SetTextAndActive(mygui_ext.FindChild(txt_intro, "text_intro", false, true), exh_shouhun.intro);

        // The exchange button follows the entry's is_exchange flag.
        btn_exh.interactable = exh_equip.is_exchange;

        // The currency icon follows money_type in the same way as the price check in OnClick.
        mygui_ext.SetSprite(mygui_ext.FindChild(equip_eitem, "icon_goldorshouhun", false, true), exh_shouhun.money_type == 1
            ? "469ca092efa8a7bf5adf8dbe4d220849" : "e08943776186468f10db2fd10b3dd0a6");

        mygui_ext.SetText(mygui_ext.FindChild(equip_eitem, "lb_consume", false, true), exh_shouhun.price.ToString());

        UpdateProcess(equip_base, txt_intro);

        is_nvshen_chip = EquipUtils.IsNvShenChip(equip_base);
        mygui_ext.FindChild(go_exh_eitem, "txt_nvshen", false, true).SetActive(is_nvshen_chip);
        mygui_ext.FindChild(go_exh_eitem, "txt_own", false, true).SetActive(!is_nvshen_chip);
    }

    /// <summary>
    /// Fills the two progress bars for chip items, and hides both for non-chips. Both bars use the
    /// held stack count num. The goddess bar appears only when an owned, non-maxed goddess needs
    /// pieces. The piece bar always appears for chips.
    /// </summary>
    void UpdateProcess(entity.EquipBase equip_base, GameObject go_intro)
    {
        GameObject go_chair;
        GameObject go_ch;
        GameObject go_text_intro;
        GameObject panel_node_num, zhangdu_num;
        GameObject progress_slider_clip, zhangdu_foreground;

        int num;
        int need_num;
        int god_need_num;
        int chip_process;
        entity.ChItemPackage ch_equip;//装备

        go_ch = mygui_ext.FindChild(go_intro, "ch", false, true);
        go_chair = mygui_ext.FindChild(go_intro, "ch_chair", false, true);
        go_text_intro = mygui_ext.FindChild(go_intro, "text_intro", false, true);

        if (!EquipUtils.IsChip(equip_base))
        {
            go_ch.SetActive(false);
            go_chair.SetActive(false);
            return;
        }

        //装备信息
        ch_equip = PluginMM.packageControl.model.GetItemByEquipid(equip_base.id);
        // A missing stack counts as 0 held.
        num = ch_equip != null ? ch_equip.stack_num : 0;

        god_need_num = 0;
        if (EquipUtils.IsNvShenChip(equip_base)
            && PluginMM.goddess.model.HaveGoddess(equip_base.goddess_base_id))
        {//身上有女神
            List<ChGoddessInfo> goddess_infos = PluginMM.goddess.model.GetGodInfoByBaseId(equip_base.goddess_base_id);

            foreach (ChGoddessInfo goddess_info in goddess_infos)
            {
                //已满级的不计算
                if (goddess_info.ch_tempid <= 0 || goddess_info.baseinfo.max_level <= goddess_info.level) continue;

                need_num = GoddessUtils.GetUpdateNeedGodNum(goddess_info.baseinfo, goddess_info.level + 1);
                // Zero means no target yet. Otherwise the smallest need wins, so needs of 30 and
                // 50 give 30.
                if (god_need_num == 0 || god_need_num > need_num)
                    god_need_num = need_num;
            }
        }

        if (god_need_num != 0)
        {
            go_chair.SetActive(true);
            go_text_intro.SetActive(false);

            mygui_ext.SetText(mygui_ext.FindChild(go_chair, "text_level", false, true), Lang.GetString("471866"));

            //进度条
            panel_node_num = mygui_ext.FindChild(go_chair, "panel_node_num", false, true);
            zhangdu_foreground = mygui_ext.FindChild(panel_node_num, "zhangdu_foreground", false, true);
            progress_slider_clip = mygui_ext.FindChild(panel_node_num, "progress_slider_clip", false, true);
            zhangdu_num = mygui_ext.FindChild(panel_node_num, "zhangdu_num", false, true);

            // Integer math truncates. Holding 12 against 30 gives 40, so the bar shows 0.4, the
            // clip slider shows 0 and the label reads "12/30".
            chip_process = num * 100 / god_need_num;
            zhangdu_foreground.GetComponent<ClipSlider>().Value = chip_process / 100f;
            // The second slider is only full (1) once the held count reaches the need.
            progress_slider_clip.GetComponent<ClipSlider>().Value = num < god_need_num ? 0 : 1;
            mygui_ext.SetText(zhangdu_num, num + "/" + god_need_num);
        }
        else
        {
            go_text_intro.SetActive(true);
            go_chair.SetActive(false);
        }

        go_ch.SetActive(true);

        //碎片
        need_num = PackageUtils.GetChipNeedNum(equip_base.id);
        mygui_ext.SetText(mygui_ext.FindChild(go_ch, "text_level", false, true), Lang.GetString("462072"/*开启女神需消耗数量*/));

        //进度条
        panel_node_num = mygui_ext.FindChild(go_ch, "panel_node_num", false, true);
        zhangdu_foreground = mygui_ext.FindChild(panel_node_num, "zhangdu_foreground", false, true);
        progress_slider_clip = mygui_ext.FindChild(panel_node_num, "progress_slider_clip", false, true);
        zhangdu_num = mygui_ext.FindChild(panel_node_num, "zhangdu_num", false, true);

        chip_process = num * 100 / need_num;
        zhangdu_foreground.GetComponent<ClipSlider>().Value = chip_process / 100f;
        progress_slider_clip.GetComponent<ClipSlider>().Value = num < need_num ? 0 : 1;
        mygui_ext.SetText(zhangdu_num, num + "/" + need_num);
    }

    /// <summary>
    /// is_auto_exh_process_end lets the SetLeave callback treat the loop as stopped whatever the
    /// task's IsRunning reports. Both buttons stay hidden unless function 200 is open and
    /// GetEnAutoExhEquips is non-empty. Otherwise the start button shows when idle and the stop
    /// button when running.
    /// </summary>
    void UpdateAutoExhBtns(bool is_auto_exh_process_end = false)
    {
        Task auto_exh_task;
        bool is_auto_exh;
        bool is_show_exh_stop;
        GameObject go_effect;

        auto_exh_task = GetTask("auto_exh_process");
        if (is_auto_exh_process_end || auto_exh_task == null)
            is_auto_exh = false;
        else
            is_auto_exh = auto_exh_task.IsRunning;

        //需要开启功能
        if (IsFuncOpen(200))
            is_show_exh_stop = _pet_jitan_ctrl.GetEnAutoExhEquips().Count > 0;
        else
            is_show_exh_stop = false;

        mygui_ext.SetActiveIfNeed(FindChild("auto_exh_btn", false, true), is_show_exh_stop && !is_auto_exh);
        go_effect = FindChild("auto_exh_stop_btn", false, true);
        mygui_ext.SetActiveIfNeed(go_effect, is_show_exh_stop && is_auto_exh);

        this.ClearEffect(go_effect);
        // The highlight effect plays only on the stop button, and only while it is active.
        if (go_effect.IsActive())
            this.PlayEffect("fx_ui_32_tubiao", go_effect, Vector2.zero, 3000f, -5);
    }
    #region 通用API
    //刷新剩余次数
    public IEnumerator RefreshTimesTimer(long next_fresh_time)
    {
        GameObject go_time_label;
        string time_str;
        long serv_time_ms;
        int serv_time_sec;

        while (Visible)
        {
            serv_time_ms = TimeUtils.GetServerTimeMs() / 1000;
            serv_time_sec = (int)(next_fresh_time - serv_time_ms);

            // When the time is up, or the last data fetch was before today, the prompt flags are
            // cleared and fresh info is requested. The loop ends there, and the countdown starts
            // again from UpdateUI.
            if (serv_time_sec <= 0 || TimeUtils.isBeforeToday(_pet_jitan_ctrl.model.last_get_data_time))
            {
                //刷新剩余次数
                _is_used_equip_ref = false;
                _is_had_prompt_use_equip = false;
                _is_had_prompt_use_gold = false;
                _is_had_prompt_use_gold2 = false;
                _pet_jitan_ctrl.model.SendGetJitanInfo();
                yield break;
            }

            go_time_label = FindChild("Text_content_2", false, true);
            time_str = TimeUtils.Format_Time_By_Seconds(serv_time_sec, true);
            mygui_ext.SetText(go_time_label, time_str);

            // The loop runs while the panel is visible and re-checks after each yield.
            yield return 1000;
        }
    }

    /// <summary>
    /// Refreshes for free, with held items, or for gold after confirmation. If the Lang table lacks
    /// key 473386, the request is sent at once with no checks.
    /// </summary>
    void DoRefresh()
    {
        int remain_exh_num, have_equip;
        entity.EquipBase qiyue_base;
        int need_gold;

        string tips_str;
        Action cb_refresh_use_shouhun;

        if (!Lang.Contains("473386"))
        {
            _pet_jitan_ctrl.model.SendJitanRefresh();
            return;
        }

        remain_exh_num = _pet_jitan_ctrl.model.jitan_info.remain_refresh_num;
        if (remain_exh_num > 0)
        {
            _pet_jitan_ctrl.model.SendJitanRefresh();
            return;
        }

        have_equip = PluginMM.packageControl.model.GetEquipNumberByID(21011104, false);

        // With no item and is_shenhe 1, a tip names the item and no gold refresh is offered.
        if (have_equip <= 0 && BuilderConfig.is_shenhe == 1)
        {
            qiyue_base = DB.EquipBaseMap[21011104];
            BaseMM.notice.ShowTip(Lang.GetString("240094", qiyue_base.title));
            return;
        }

        if (have_equip > 0)
        {
            _pet_jitan_ctrl.model.SendJitanRefresh();
            return;
        }

        // Gold is used only when no free refresh and no item remain. The price shown in the dialog
        // comes from GetEquipPrice for the same item.
        need_gold = PluginMM.equipControl.model.GetEquipPrice(21011104);

        tips_str = Lang.GetString("473386"
            , TipsUtils.GetConsumeTips(need_gold, true));

        cb_refresh_use_shouhun = () =>
        {
            _pet_jitan_ctrl.model.SendJitanRefresh();
        };

        CommonMessagePanel.ShowYesNo(""
            , tips_str
            , cb_refresh_use_shouhun
            , null
            , "473428"
            , 0
        );
    }

    /// <summary>
    /// True only when the named task exists and reports that it is running.
    /// </summary>
    bool IsInAutoExh()
    {
        Task tk = GetTask("auto_exh_process");

        bool is_auto_exh;
        if (tk == null) is_auto_exh = false;
        else
            is_auto_exh = tk.IsRunning;

        return is_auto_exh;
    }

    void StopAutoExh()
    {
        if (IsInAutoExh())
            GetTask("auto_exh_process").Stop();
    }

    //开启自动回购
    public void DoAutoExh(int ref_times)
    {
        if (Visible)
            StartTask("auto_exh_process", AutoExhProcess(ref_times));
        else
            Log.LogError("DoAutoExh不在显示页面");
    }

    /// <summary>
    /// Orders by ascending price, so the cheapest entries are exchanged first. Equal prices return
    /// 0, and List.Sort does not keep their order.
    /// </summary>
    int _exh_item_cmp(PackPetRefresh.RefreshList a, PackPetRefresh.RefreshList b)
    {
        entity.ShouhunShopBase exh_info_a;
        entity.ShouhunShopBase exh_info_b;

        exh_info_a = _shouhunShopBaseMap[a.id];
        exh_info_b = _shouhunShopBaseMap[b.id];

        if (exh_info_a.price < exh_info_b.price)
            return -1;
        else if (exh_info_a.price > exh_info_b.price)
            return 1;
        else
            return 0;
    }

    /// <summary>
    /// Each pass exchanges every selected shouhun entry it can afford, then asks for a refresh and
    /// waits for it. The loop stops when shouhun runs out, the bag check fails, or a reply takes
    /// over 10000 ms.
    /// </summary>
    IEnumerator AutoExhProcess(int ref_times)
    {
        Button btn_refresh;
        List<PackPetRefresh.RefreshList> exh_equips;
        entity.Character role;
        int token;
        int times_token;

        UnityEngine.UI.List exh_list;
        ScrollRect refresh_scrollrect;
        Dictionary<PackPetRefresh.RefreshList, GameObject> exh_id2go;
        entity.ShouhunShopBase equip;

        long start_time;
        long exh_time;
        long fresh_time;
        long wait_time;

        btn_refresh = FindChild<Button>("Button_1", false, true);
        auto_exh_get_chips.Clear();

        // The callback passed to Task.SetLeave re-enables the refresh button and shows either an
        // empty tip or the gathered items.
        Task.SetLeave(() =>
        {
            if (Visible)
            {
                btn_refresh.interactable = true;
                UpdateAutoExhBtns(true);
            }

            if (auto_exh_get_chips.Count <= 0)
                BaseMM.notice.ShowTip(Lang.GetString("473596"));
            else
                CommonRewardPanel.ShowRewardPanel(Lang.GetString("473550"),
                    auto_exh_get_chips, "", Lang.GetString("270688"), true, null, true);
        });

        btn_refresh.interactable = false;

        role = PluginMM.role.model.role;
        // token is a snapshot of shouhun. It is re-read after each exchange reply, so the price
        // checks use the updated balance.
        token = role.shouhun;

        // With ref_times 5 and 2 free refreshes left, the loop runs 7 passes.
        ref_times += _pet_jitan_ctrl.model.jitan_info.remain_refresh_num;

        for (times_token = 1; times_token <= ref_times; times_token++)
        {
            if (token == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("473642"));
                yield break;
            }

            if (PluginMM.packageControl.model.checkBagSize(true)) yield break;

            start_time = TimeUtils.GetServerTimeMs();

            //按优先级排队
            exh_equips = new List<PackPetRefresh.RefreshList>();
            // The references are copied into a new list, so sorting it leaves the model's order
            // untouched.
            exh_equips.InsertRange(0, _pet_jitan_ctrl.model.exh_equip_list);
            exh_equips.Sort(_exh_item_cmp);

            exh_list = FindChild<UnityEngine.UI.List>("uilist_2", false, true);
            refresh_scrollrect = FindChild<ScrollRect>("ScrollView", false, true);
            // The row map is rebuilt on each pass because each refresh replaces the rows.
            exh_id2go = _get_id2go_dic(exh_list);

            foreach (PackPetRefresh.RefreshList exh_info in exh_equips)
            {
                equip = _shouhunShopBaseMap[exh_info.id];

                //只兑换已选择的魂晶物品
                if (!exh_info.is_exchange
                    || !_pet_jitan_ctrl.model.sel_auto_exh_chip_ids.Contains(exh_info.equip_id)
                    || equip.money_type == 1)
                    continue;

                if (token < equip.price)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("473642"));
                    yield break;
                }

                if (PluginMM.packageControl.model.checkBagSize(true)) yield break;

                // This overwrites any earlier exchange marker, so the wait below needs a fresh
                // reply.
                _auto_exh_status = "473690";
                refresh_scrollrect.MoveToTarget(exh_id2go[exh_info], false, false);
                _pet_jitan_ctrl.model.SendExchange(exh_info.id, exh_info.order_by);

                //等待兑换结果
                exh_time = TimeUtils.GetServerTimeMs();
                // Polls every 100 for the exchange marker. More than 10000 ms without it ends the
                // whole loop.
                while (_auto_exh_status != "472412")
                {
                    if (exh_time + 10000 < TimeUtils.GetServerTimeMs()) yield break;
                    yield return 100;
                }

                token = role.shouhun;
            }

            //重新刷新
            _pet_jitan_ctrl.model.SendJitanRefresh();
            // The marker is replaced so that only a new refresh reply, which sets 472384, ends the
            // wait.
            _auto_exh_status = "473710";

            fresh_time = TimeUtils.GetServerTimeMs();
            while (_auto_exh_status != "472384")
            {
                if (fresh_time + 10000 < TimeUtils.GetServerTimeMs()) yield break;
                yield return 100;
            }

            // Paces each pass to at least 1600 ms from its start. For example, 1200 ms elapsed
            // waits 400, and 2000 ms elapsed waits 100.
            wait_time = 1600 - (TimeUtils.GetServerTimeMs() - start_time);
            yield return wait_time > 0 ? wait_time : 100L;
        }
    }
    #endregion

    #region 自定义函数
    /// <summary>
    /// Maps each row's attached RefreshList to its GameObject, so AutoExhProcess can scroll to the
    /// row of the entry it exchanges. Dictionary.Add throws if two rows carry equal keys.
    /// </summary>
    Dictionary<PackPetRefresh.RefreshList, GameObject> _get_id2go_dic(UnityEngine.UI.List uilist)
    {
        GameObject go_item;
        Dictionary<PackPetRefresh.RefreshList, GameObject> id2go_dic = new Dictionary<PackPetRefresh.RefreshList, GameObject>();


        for (int i = 0; i < uilist.ItemCount; ++i)
        {
            go_item = uilist.GetItem(i);
            id2go_dic.Add(mygui_ext.GetData(go_item) as PackPetRefresh.RefreshList, go_item.gameObject);
        }
        return id2go_dic;
    }
    #endregion
}
