/*
 * Runs a twelve-slot luck roulette panel. On show it subscribes to model, package and reward-log
 * events, and each update rebuilds the slot contents, remaining-use counts, cost text, countdown
 * and the RouletteLuckBx row list from tables filtered by the current base_id. A reward event
 * starts a coroutine that spins "icon_board" to the won slot and then shows the reward; while it
 * runs, clicks and draws are ignored. Box effects are kept per box id and are stopped in OnHide
 * along with the unsubscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

class RouteLuckLogic : mygui2.UILogic
{
    //奖励项
    List<GameObject> _items_list = new List<GameObject>();

    //当前界面显示中
    public static bool Showing = false;

    RouteActivityModel _model;
    /// <summary>
    /// Details for the current base_id sorted by order_by; reassigned on every UpdateUI, even when
    /// the count check then fails.
    /// </summary>
    private List<RouletteLuckDetail> _current_equips;

    /// <summary>
    /// True from the start of a spin until the task's leave action runs; OnClick and Choujiang
    /// return early while it is set.
    /// </summary>
    bool _is_play_anim;
    /// <summary>
    /// Board resting angle after the last spin, kept modulo 360; the next spin starts from it.
    /// </summary>
    float _current_angle;

    /// <summary>
    /// Box id to playing effect; a null value means stopped but known. Created in OnShow and
    /// dropped in OnHide, so SetBxEffect needs OnShow to have run first.
    /// </summary>
    Dictionary<int, SimpleEffect> _effect_list;

    protected override void OnInit()
    {
        _items_list.Clear();
        for (int i = 1; i <= 12; i++ )
        {
            _items_list.Add(FindChild("item"+i));
        }

        _model = PluginMM.route_act.model;
    }

    protected override void OnShow()
    {
        Showing = true;
        // Key 5 is the same log key that UpdateList later reads back through GetRandomLog(5).
        PluginMM.reward_ctrl.model.GetRewardLog(5);

        PluginMM.reward_ctrl.model.EventRandomLogUpdate += UpdateList;
        PluginMM.route_act.model.EventLuckUpdate += UpdateUI;
        PluginMM.route_act.model.EventLuckReward += HandleEventZBReward;
        // Package changes rerun UpdateUI because the cost text depends on how many draw items are
        // held.
        PluginMM.packageControl.model.OnPackageUpdate += UpdateUI;


        //OpenRouteLuckPanel 停止播放
        GameObject go_main_board = FindChild("icon_board", false);
        // Resets rotation so the displayed board matches _current_angle = 0, the angle the next
        // spin starts from.
        go_main_board.transform.eulerAngles = Vector3.zero;
        _is_play_anim = false;
        _current_angle = 0;

        _effect_list = new Dictionary<int, SimpleEffect>();

        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.route_act.model.EventLuckReward -= HandleEventZBReward;
        PluginMM.reward_ctrl.model.EventRandomLogUpdate -= UpdateList;
        PluginMM.packageControl.model.OnPackageUpdate -= UpdateUI;
        Showing = false;
        PluginMM.route_act.model.EventLuckUpdate -= UpdateUI;
        if (_effect_list != null)
        {
            foreach (KeyValuePair<int, SimpleEffect> effect in _effect_list)
            {
                if (effect.Value == null) continue;
                if (effect.Value.GO != null)
                {
                    effect.Value.StopNow();
                }
            }
            _effect_list.Clear();
            _effect_list = null;
        }
    }

    //1,处理转盘道具
    //2，处理宝箱数据
    void UpdateUI()
    {
        // Package events can arrive while hidden, and LuckInfo may not be loaded yet; both skip
        // the rebuild.
        if (!Visible)
        {
            return;
        }
        if (_model.LuckInfo == null)
        {
            return;
        }

        //转盘物品
        GameObject btn;

        List<RouletteLuckDetail> equips = new List<RouletteLuckDetail>();
        foreach(RouletteLuckDetail d in DB.RouletteLuckDetailList)
        {
            if(d.item_id != _model.LuckInfo.base_id)
            {
                continue;
            }
            equips.Add(d);
        }
        // Ascending order_by: a=3, b=5 gives -2, so a comes first and takes slot item1.
        equips.Sort((a,b)=>{return a.order_by - b.order_by;});
         _current_equips = equips;;
        // The panel has exactly twelve slots, so any other count logs an error and skips the rest,
        // including the countdown and the box list.
        if (_current_equips.Count != 12)
        {
            Log.LogError("route luck detail count error, base_id: {0}", _model.LuckInfo.base_id);
            return;
        }
        for (int i = 0; i < 12; i++)
        {
            //设置整个物品格子数据
            GameObject item = _items_list[i];
            RouletteLuckDetail equip = _current_equips[i];
            btn = mygui_ext.FindChild(item, "btn_buy_s", false, true);
            equip_ext.SetEquipBoxUI(btn, equip.equip_id, equip.once_num, 0, 2, true, false, true, -1);

            // Remaining = totel_times - used; with totel_times 5 and used 2 the text shows 3 of 5,
            // and the slot turns gray at zero or below.
            bool has_this_bx = _model.LuckUseTimes.ContainsKey(equip.id);
            int used_time = 0;
            if (has_this_bx)
            {
                used_time = _model.LuckUseTimes[equip.id];
            }

            mygui_ext.SetText(btn, "guide_yuanshi", String.Format(StringTable.stringContainer.guide_buy_xltimes, equip.totel_times - used_time, equip.totel_times));
            UnityEngine.ugui_ext.SetGrayAll(btn, equip.totel_times - used_time <= 0, true, false);

            //通用框界面设置
            if (equip.quality == 0)
            {
                equip.quality = 1;
            }
            mygui_ext.SetSprite(mygui_ext.FindChild(item, "back", false, true), "icon_act_item_" + equip.quality.ToString());
        }

        //设置倒计时时间
        StartTask("update_time", _UpdateTime(_model.LuckInfo.end_time));

        RouletteLuckBase base_info = DB.RouletteLuckBaseMap[_model.LuckInfo.base_id];
        int equip_id = base_info.equip_id;
        int equip_num = base_info.equip_num;
        int package_equip_num = 0;
        bool can_buy_by_coin = false;
        int coin = 0;

        EquipBase equip_info = DB.EquipBaseMap[equip_id];
        package_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);

        // Coin purchase is possible only when is_use_gold is 1 and function 178 is not open;
        // Choujiang repeats this same rule.
        if (base_info.is_use_gold == 1)
        {
            can_buy_by_coin = !PluginMM.func_open.IsFuncOpen(178);
        }
        else
        {
            can_buy_by_coin = false;
        }

        //总次数、兑换物品的总价格，抽奖按钮的消费情况页面展现
        if (package_equip_num > 0 || !can_buy_by_coin)
        {
            SetText("num", Lang.GetString("guide_price_num", equip_info.rich_text, equip_num, package_equip_num));
            SetText("btn_choujiang10_rich", Lang.GetString("guide_price_num", equip_info.rich_text, equip_num * 10, package_equip_num));
        }
        else
        {
            coin = PluginMM.equipControl.model.GetEquipPrice(equip_id) * equip_num;
            SetText("num", string.Format(StringTable.stringContainer.guide_item_price_xnum, coin));
            SetText("btn_choujiang10_rich", string.Format(StringTable.stringContainer.guide_item_price_xnum, coin * 10));
        }

        SetText("txt_total_number", _model.LuckInfo.total_times.ToString());

        //箱子数目图片序列设置
        List<RouletteLuckBx> bx_table = new List<RouletteLuckBx>();
        foreach (RouletteLuckBx info in DB.RouletteLuckBxList)
        {
            if (info.bx_sort_id != base_info.bx_sort_id)
            {
                continue;
            }
            bx_table.Add(info);
        }
        FindChild<UnityEngine.UI.List>("table", false).UpdateItems<RouletteLuckBx>(bx_table, OnInitBxList,0);
    }

    void SetBxEffect(RouletteLuckBx bx, bool b, GameObject item)
    {
        if (b)
        {
            if (!_effect_list.ContainsKey(bx.id))
            {
                // Duration float.MaxValue keeps the effect until StopNow is called.
                _effect_list[bx.id] = base.PlayEffect("Particles/ui", item, new Vector2(0, 0), float.MaxValue, -5);
            }
            else
            {

                var v = _effect_list[bx.id];
                if (v == null)
                {
                    _effect_list[bx.id] = base.PlayEffect("Particles/ui", item, new Vector2(0, 0), float.MaxValue, -5);
                }
            }
        }
        else
        {
            // Stopping leaves the key with a null value, so a later true call plays it again.
            if (_effect_list.ContainsKey(bx.id))
            {
                var v = _effect_list[bx.id];
                if (v != null)
                {
                    v.StopNow();
                    _effect_list[bx.id] = null;
                }
            }
        }
    }
    void OnInitBxList(GameObject item, RouletteLuckBx bx)
    {
        // Stores the row on the item so OnClick can read it back from _cur_sender.
        mygui_ext.SetData(item, bx);

        int bx_times = bx.times;

        //设置宝箱锁的贴图
        if (bx_times <= _model.LuckInfo.total_times)
        {
            if (bx_times > _model.LuckInfo.fetched_bx_num)
            {
                mygui_ext.SetSprite(mygui_ext.FindChild(item, "suo", false, true), "icon_lock_1");
                SetBxEffect(bx, true, item);
            }
            else
            {
                mygui_ext.SetSprite(mygui_ext.FindChild(item, "suo", false, true), "icon_lock_2");
                SetBxEffect(bx, false, item);
            }
        }

        else
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item, "suo", false, true), "icon_lock_1");
            SetBxEffect(bx, false, item);
        }

        mygui_ext.SetText(item, "text_bttj", Lang.GetString("route_bx_count", bx.times));
    }

    void HandleEventZBReward(PackRoulette.equip t1)
    {
        StartTask("_PlayRewardEffect", _PlayRewardEffect(t1));
    }

    //播放转盘奖励表现
    IEnumerator<object> _PlayRewardEffect(PackRoulette.equip equip_info)
    {
        GameObject go_main_board = FindChild("icon_board", false);

        RouletteLuckDetail _round_equip = DB.RouletteLuckDetailMap[equip_info.id];
        //根据新物品的信息，来确认终点位置,每个物品位置到底板定时线的角度
        int _item_index_round = _current_equips.IndexOf(_round_equip);

        // The -15 centers the slot under the marker. Index 2 gives -75, then seven extra turns
        // give -75 - 2520 = -2595.
        float end_angle = -15 - _item_index_round * 30;
        float _fix_angle = _current_angle % 360;
        end_angle = end_angle -  7 * 360;

        // Runs when the task leaves. C# % keeps the sign, so -2595 % 360 = -75 becomes the new
        // resting angle.
        var _action_end = new Action(() =>
        {
            _is_play_anim = false;
            UpdateUI();
            _current_angle = end_angle % 360;
        });
        Task.SetLeave(_action_end);
        _is_play_anim = true;

        //播放动画
        float max_speed = 1080;
        float init_angle = _fix_angle;
        float _cut_angle = 180;
        float speed;

        // Angle only decreases. Over the first 180 degrees speed ramps with the distance turned,
        // e.g. 540 per second after 90, with a floor of 30 so the first frame moves at all. In the
        // last 540 degrees speed equals the remaining distance, e.g. 270 left gives 270, with a
        // floor of 20.
        while (_fix_angle >= end_angle)
        {
            speed = max_speed;
            if (init_angle - _fix_angle < _cut_angle)
            {
                speed = max_speed * (init_angle - _fix_angle) / _cut_angle;
                if (speed < 30)
                {
                    speed = 30;
                }
            }
            else if (end_angle - _fix_angle > -540)
            {
                speed = speed * (_fix_angle - end_angle) / max_speed;
                if (speed < 20)
                {
                    speed = 20;
                }
            }
            _fix_angle -= Time.deltaTime * speed;
            go_main_board.transform.eulerAngles = new Vector3(0, 0, _fix_angle);
            yield return null;
        }

        // The loop overshoots by up to one frame's step, so the board is snapped exactly onto the
        // slot.
        go_main_board.transform.eulerAngles = new Vector3(0, 0, end_angle);
        yield return null;

        List<EquipItem> reward_items = new List<EquipItem>();
        EquipItem temp = new EquipItem();
        temp.equip_id = equip_info.equip_id;
        temp.stack_num = equip_info.equip_num;
        reward_items.Add(temp);
        CommonRewardPanel.ShowSimplePanel("", reward_items, null, true, "", mygui2.PanelDepth.Top);
    }

    IEnumerator<object> _UpdateTime(int e_time)
    {
        for (; ; )
        {
            // Recomputed from server time on each pass; once the end is reached it shows the
            // guide__free text and the task ends.
            int _time = TimeUtils.GetServerTimeSec();
            int real_time = e_time - _time;
            if (real_time <= 0)
            {
                SetText("txt_next_time", Lang.lang.guide__free);
                yield break;
            }
            SetText("txt_next_time", TimeUtils.Format_Time_By_Seconds(real_time, true));
            yield return 500;
        }
    }

    void UpdateList()
    {
        List<PackShop.random_log> logs = PluginMM.reward_ctrl.model.GetRandomLog(5);
        // An empty or missing log leaves the current list unchanged.
        if (logs == null || logs.Count <= 0)
        {
            return;
        }
        List<PackShop.random_log> list = new List<PackShop.random_log>();
        foreach (PackShop.random_log log in logs)
        {
            EquipBase t_equip = DB.EquipBaseMap[log.geted_id];
            // Only rewards of quality 7 or higher appear in the message list.
            if (t_equip.quality < 7)
            {
                continue;
            }
            list.Add(log);
        }
        FindChild<UnityEngine.UI.List>("table_msg", false).UpdateItems<PackShop.random_log>(list, OnInitLogItem, 0);
    }

    void OnInitLogItem(GameObject item, PackShop.random_log log)
    {
        //抽奖信息
        int quality = 0;
        string equip_name_new = null;
        EquipBase equip_info = DB.EquipBaseMap[log.geted_id];
        equip_name_new = equip_info.title;
        quality = equip_info.quality;
        // Colors the item name by its quality before it is inserted into the message.
        UnityEngine.UI.TextStyleId style = EntityUtils.GetColorStyleByQuality(quality);
        equip_name_new = HtmlUtils.SetColor(equip_name_new, style);

        mygui_ext.SetText(item, "txt_msg", Lang.GetString("route_lottery_result_tip", log.nick, equip_name_new, log.geted_num));
    }
    protected override void OnClick(string id)
    {
        // Blocks every click, including box and record buttons, while the board spins.
        if (_is_play_anim)
            return;

        if (id.StartsWith("bx_item_"))
        {
            RouletteLuckBx bx_info = mygui_ext.GetData(_cur_sender) as RouletteLuckBx;
            if (bx_info == null)
            {
                return;
            }

            // Reached and already counted by fetched_bx_num means this box is taken.
            if (bx_info.times <= _model.LuckInfo.total_times && bx_info.times <= _model.LuckInfo.fetched_bx_num)
            {
                //提示 当前箱子不可领取
                BaseMM.notice.ShowTip(Lang.GetString("route_bx_fetched"), false, false);
                return;
            }

            List<EquipItem> reward_items = new List<EquipItem>();
            // Keys are equip ids and values are counts, both converted through their string form.
            foreach (DictionaryEntry kvp in bx_info.equips)
            {
                EquipItem temp = new EquipItem();
                temp.equip_id = ConvertUtils.ToInt(kvp.Key.ToString());
                temp.stack_num = ConvertUtils.ToInt(kvp.Value.ToString());
                reward_items.Add(temp);
            }

            //达到抽奖的数量才可以开箱子
            if (bx_info.times > _model.LuckInfo.total_times)
            {
                CommonRewardPanel.ShowSimplePanel("", reward_items, null, false, Lang.GetString("route_bx_reward_title", bx_info.times), mygui2.PanelDepth.Top);
            }
            else
            {
                //请求领取箱子的奖励 调用领取箱子的接口
                CommonRewardPanel.ShowSimplePanel("", reward_items, new Action(() => { _model.FectchLuckRewardBox(); }), true, "", mygui2.PanelDepth.Top);
            }
            return;
        }

        if (id == "btn_yuanshi_s")
        {
            Choujiang(1);
        }
        else if (id == "btn_choujiang10")
        {
            Choujiang(10);
        }
        else if (id == "record")
        {
            PluginMM.reward_ctrl.ShowRewardLog(5);
        }
    }
    public void Choujiang(int times)
    {
        bool can_buy_by_coin = false;
        int _coin = 0;
        int equip_id = 0;
        int equip_num = 0;
        int package_equip_num = 0;
        int act_time = times;

        // Throttles draws under this key, so a second call within the 1000 window does nothing.
        if (TimeUtils.CheckFreq("route_luck_choujiang", 1000) == false)
            return;

        if (_is_play_anim)
        {
            return;
        }

        RouletteLuckBase base_info = DB.RouletteLuckBaseMap[_model.LuckInfo.base_id];
        equip_id = base_info.equip_id;
        // Cost scales with the draw count, e.g. 2 per draw × 10 = 20.
        equip_num = base_info.equip_num * act_time;

        if (base_info.is_use_gold == 1)
        {
            can_buy_by_coin = !PluginMM.func_open.IsFuncOpen(178);
        }
        else
        {
            can_buy_by_coin = false;
        }

        package_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);

        // Shortfall against stock: with 20 needed and 5 held, 15 are missing; zero or less means
        // stock covers the draw.
        int need_sub_amount = equip_num - package_equip_num;

        if (need_sub_amount <= 0)
        {
            _model.DoRouteLuck(act_time);
            return;
        }

        // Without coin purchase: if function 178 is open the shop tip opens for the item,
        // otherwise a tip is shown.
        if (!can_buy_by_coin)
        {
            if (PluginMM.func_open.IsFuncOpen(178))
            {
                //无法购买 转到购买页面
                PluginMM.shop.model.GoActiveShopTip(equip_id);
            }
            else
            {
                //提示无法购买
                BaseMM.notice.ShowTip(Lang.GetString("guide_luck_play_anim"), false, false);
            }
            return;
        }

        _coin = PluginMM.equipControl.model.GetEquipPrice(equip_id);
        // Coins cover only the shortfall: price 20 × 15 missing = 300.
        var sub_coin = _coin * (equip_num - package_equip_num);

        var action = new Action(() =>
        {
            _model.DoRouteLuck(act_time);
        });
        // The draw is sent only from the confirm action of the yes/no dialog.
        CommonMessagePanel.ShowYesNo("", Lang.GetString("guide_luck_buy_item", TipsUtils.GetConsumeTips(sub_coin, true), act_time), action, null, Lang.lang.guide_msg_confirm, 0);
    }
}
