/*
 * Drives a top-row menu bar of the main UI whose entries are keyed by TopMenuType2. InitInfos
 * registers every entry with its starting visibility, a few of them gated by region flags and by
 * SDK help-type support. Each frame OnUpdate calls OnUpdateUI, which refreshes countdown labels,
 * badges and effects on visible entries; OnClick opens the panel that belongs to each entry. Most
 * refreshers follow one pattern: look up the entry's MenuInfo with GetInfo, stop if it is not
 * visible, hide the time label when logic_open is false or no backing record exists, and otherwise
 * write the seconds between server time and an end time. Per-method TimeUtils.CheckFreq keys
 * throttle the work, and the method returns early whenever the check is false.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;
using System;

namespace mainui
{
    class MenuBar_Top2 : MenuBar_Base<TopMenuType2>
    {
        // 初始化相关
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitInfos()
        {
            // The count passed here equals the number of AddMenu calls that follow (32), so an
            // entry added or removed below needs this number changed to match.
            InitMenu(32);

            // ChenJiu starts visible only when one of these six region flags is set and the SDK
            // reports support for help type "3". That is the same help type its click handler
            // passes to OnClickHelp.
            bool showChenJiu = BaseApp.IsLyTw || BaseApp.IsKoreaGoogle || BaseApp.Isth || BaseApp.isvn || BaseApp.isru || BaseApp.IsJP;
            showChenJiu = showChenJiu && PluginMM.sdktool.SupportHelpType("3");
            // Cafe and bbs follow the same rule with their own region and help type ("5" for
            // Korea, "4" for JP). These match the strings sent by OnClick, so a region and its
            // help button always agree.
            bool showCafe = BaseApp.IsKorea && PluginMM.sdktool.SupportHelpType("5");
            bool showBbs = BaseApp.IsJP && PluginMM.sdktool.SupportHelpType("4");

            // Only bbs, ChenJiu, Cafe and freeappear get a computed or true initial visibility;
            // every other entry starts hidden and depends on other code to show it.
            AddMenu(TopMenuType2.BackReward, false);
            AddMenu(TopMenuType2.bbs, showBbs);
            AddMenu(TopMenuType2.ChenJiu, showChenJiu);
            AddMenu(TopMenuType2.xjlb, false);
            AddMenu(TopMenuType2.xjlb2, false);
            AddMenu(TopMenuType2.xjlb3, false);
            AddMenu(TopMenuType2.vtop_wing, false);
            AddMenu(TopMenuType2.vtop_shenbing, false);
            AddMenu(TopMenuType2.vtop_charge, false);
            AddMenu(TopMenuType2.vtop_cost, false);
            AddMenu(TopMenuType2.mysteryshop, false);
            AddMenu(TopMenuType2.ver_up_notice, false);
            AddMenu(TopMenuType2.lev_xjlb, false);
            AddMenu(TopMenuType2.Cafe, showCafe);
            AddMenu(TopMenuType2.call_return, false);
            AddMenu(TopMenuType2.best_team, false);
            // freeappear and Days8 are the only entries registered with a third argument; its
            // meaning is defined by AddMenu in the base class.
            AddMenu(TopMenuType2.freeappear, true, 285);
            AddMenu(TopMenuType2.mysc, false);
            AddMenu(TopMenuType2.xsdh1, false);
            AddMenu(TopMenuType2.xsdh2, false);
            AddMenu(TopMenuType2.jxlb, false);
            AddMenu(TopMenuType2.tree, false);
            AddMenu(TopMenuType2.rotary_score, false);
            AddMenu(TopMenuType2.shengdansign, false);
            AddMenu(TopMenuType2.doubleaward, false);
            AddMenu(TopMenuType2.guanggao, false);
            AddMenu(TopMenuType2.worldcup, false);
            AddMenu(TopMenuType2.specialgift, false);
            AddMenu(TopMenuType2.oldplayer, false);
            AddMenu(TopMenuType2.newplayer, false);
            AddMenu(TopMenuType2.question, false);
            AddMenu(TopMenuType2.Days8, false, 93);
        }

        /// <summary>
        /// Refreshes the sign icon each time the bar is shown, so its sprite and text are correct
        /// before the next throttled update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShow()
        {
            // The base call runs first; updateSignIcon checks base.Visible, which the base show
            // step is expected to have set by then.
            base.OnShow();
            updateSignIcon();
        }

        /// <summary>
        /// The menu index is the enum's numeric value, so the order of TopMenuType2 members fixes
        /// each entry's slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override int GetIndex(TopMenuType2 type)
        {
            return (int)type;
        }

        // 每帧更新
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnUpdate()
        {
            // Runs the base per-frame logic, then the label refresh below, on every frame.
            base.OnUpdate();
            OnUpdateUI();
        }

        // 刷新可见对象的显示
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnUpdateUI()
        {
            // These two run on every frame, ahead of the shared throttle, because each one carries
            // its own CheckFreq key and 500 ms interval.
            UpdateXjlb();
            UpdateBestTeam();

            // A single shared 500 ms key gates all the remaining refreshers. When it returns false
            // this frame, none of them runs, so every label below lags its data by up to one
            // interval.
            bool freq = TimeUtils.CheckFreq("MenuBar_Top2_UpdateVTopShenbing_freq", 500);

            if (!freq)
                return;

            // The order of these calls does not matter for the result: each one reads and writes
            // only its own menu entry.
            udpateSign8day();
            UpdateVTopShenbing();
            UpdateVTopWing();
            UpdateLevelXjlb(TopMenuType2.lev_xjlb);
            UpdateJxlb();
            UpdateLevelXjlb(TopMenuType2.mysc);
            UpdateMenuCommon(TopMenuType2.xsdh1);
            UpdateMenuCommon(TopMenuType2.xsdh2);
            UpdateWishTree(TopMenuType2.tree);
            UpdateRotaryScore(TopMenuType2.rotary_score);
            // The cost and charge entries share UpdateTopCost and differ only in the sort id
            // passed on to GetOpeActItemBySortId.
            UpdateTopCost(TopMenuType2.vtop_cost, 70);
            UpdateTopCost(TopMenuType2.vtop_charge, 69);
            UpdateMysteryShop(TopMenuType2.mysteryshop);
            UpdateSpecialGift(TopMenuType2.specialgift);
            UpdateOldPlayer(TopMenuType2.oldplayer);
            UpdateNewPlayer(TopMenuType2.newplayer);
            UpdateFreeAppear();
        }

        /// <summary>
        /// Refreshes the three limited-gift entries through the same parameterized method, each
        /// under its own throttle key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateXjlb()
        {
            UpdateXjlb(TopMenuType2.xjlb);
            UpdateXjlb(TopMenuType2.xjlb2);
            UpdateXjlb(TopMenuType2.xjlb3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFreeAppear()
        {
            // The visibility check comes before the throttle so that hidden entries never use up
            // the throttle window.
            MenuInfo info = GetInfo(TopMenuType2.freeappear);

            if (!info.visible)
                return;

            // This key is separate from the shared key in OnUpdateUI. The method therefore runs
            // only when both checks pass in the same frame.
            bool freq = TimeUtils.CheckFreq("MenuBar_Top2_UpdateFreeAppear_freq", 500);
            if (!freq)
                return;

            // The negation and the if/else together pass the model's own result as PlayEffect's
            // flag: true when haveCanDreesFreeApeear returns true, false otherwise. The call goes
            // through the top_menu2 instance rather than this object.
            bool can_free_appear = !PluginMM.role_appear.model.haveCanDreesFreeApeear();

            if (can_free_appear)
                PluginMM.mainui.top_menu2.PlayEffect(TopMenuType2.freeappear, false);
            else
                PluginMM.mainui.top_menu2.PlayEffect(TopMenuType2.freeappear, true);
        }

        /// <summary>
        /// Counts down to the mystery shop's end time and closes the entry's logic state once that
        /// time has passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateMysteryShop(TopMenuType2 xjlb_type)
        {
            MenuInfo info = GetInfo(xjlb_type);

            if (!info.visible)
                return;

            // The throttle key includes the enum name, so each type passed in is throttled on its
            // own.
            bool freq = TimeUtils.CheckFreq(string.Format("MenuBar_Top2_UpdateMysteryShop_{0}_freq", xjlb_type.ToString()), 500);

            if (!freq)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time", false, true);

            // When the entry is logically closed, only the time label is hidden; the button itself
            // stays visible.
            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(go_time_bg, true);

            // Example: mystery_endtime 1000 and server time 940 give leftTime 60, and the label
            // shows 60 seconds formatted.
            int leftTime = PluginMM.shop.model.mystery_endtime - TimeUtils.GetServerTimeSec();
            bool can_receive = leftTime >= 0;

            // Always closes the mysteryshop entry, whatever xjlb_type was passed. The label is
            // still written from the negative leftTime in this same pass.
            if (!can_receive)
                PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.mysteryshop, false);

            string time = TimeUtils.Format_Time_By_Seconds(leftTime, true);
            mygui_ext.SetText(info.go, "btn_time", time);
        }

        /// <summary>
        /// Shows the shortest remaining purchase time across all gift items tied to this entry.
        /// Once those times have run out, it shows a notice instead if a cash gift is still
        /// unclaimed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateXjlb(TopMenuType2 xjlb_type)
        {
            MenuInfo info = GetInfo(xjlb_type);

            if (!info.visible)
                return;

            bool freq = TimeUtils.CheckFreq(string.Format("MenuBar_Top2_UpdateXjlb_{0}_freq", xjlb_type.ToString()), 500);
            if (!freq)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            // An empty id list means the activity has no items, so the label is hidden and nothing
            // is computed.
            List<int> ids = PluginMM.ope_act_comm.GetLimitGiftOpeActivityItemId(xjlb_type);

            if (ids.Count == 0)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(go_time_bg, true);

            // 99999999 serves as an upper bound that any real remaining time will replace through
            // Math.Min.
            int can_buy_time = 99999999;

            foreach (var itemid in ids)
            {
                entity.OpeActivityItem item = PluginMM.ope_act_comm.model.GetOpeActItemById(itemid);
                // Example: items ending at now+300 and now+120 leave can_buy_time at 120. An item
                // that has already ended contributes a negative value and pulls the minimum below
                // zero.
                can_buy_time = Math.Min(can_buy_time, item.c__voucher_etime - TimeUtils.GetServerTimeSec());
            }

            bool haveCashGiftUnFetch = PluginMM.opeActivity.HasCashGiftUnFetch(xjlb_type);

            string time = "";

            // Negative time with an unclaimed cash gift shows the localized notice. Negative time
            // with no such gift leaves the label empty, and a non-negative time is formatted.
            if (can_buy_time < 0 && haveCashGiftUnFetch)
                time = Lang.GetString("xjlb_cash_gift_unfetch");
            else if (can_buy_time >= 0)
                time = TimeUtils.Format_Time_By_Seconds(can_buy_time, true);

            mygui_ext.SetText(info.go, "btn_time", time);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateBestTeam()
        {
            MenuInfo info = GetInfo(TopMenuType2.best_team);

            if (!info.visible)
                return;

            bool freq = TimeUtils.CheckFreq("MenuBar_Top2_UpdateBestTeam_freq", 500);
            if (!freq)
                return;

            // Two children are involved here: btn_time_bg is shown or hidden, while the preview
            // text goes into btn_time.
            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time_bg", false, true);
            GameObject goParent = mygui_ext.FindChild(info.go, "btn_time", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            string preview = PluginMM.best_team.GetPreviewString();

            // A null or empty preview string from best_team hides the label background and leaves
            // the text unchanged.
            if (string.IsNullOrEmpty(preview))
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(go_time_bg, true);
            mygui_ext.SetText(goParent, preview);
        }

        /// <summary>
        /// Has no throttle of its own; it is reached only through the shared 500 ms gate in
        /// OnUpdateUI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void udpateSign8day()
        {
            MenuInfo info = GetInfo(TopMenuType2.Days8);

            if (!info.visible)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time_bg", false, true);
            GameObject goTips = mygui_ext.FindChild(go_time_bg, "icon_bg", false, true);
            // Makes sure a ShowHideAnim component is on the label before its active state is
            // toggled below; an existing component is reused rather than duplicated.
            GameObjectUtils.GetOrCreateComponent<ShowHideAnim>(go_time_bg);
            SignModel sg = PluginMM.sign.model;

            // With max_8day_num 8 the threshold is 7. Seven days signed without today's flag hides
            // the tip, and seven days signed with today's flag shows it.
            bool canshow = sg.Today8DaySignFlag || (sg.signed_8Day_num != sg.max_8day_num - 1);

            // The second condition also hides the tip once the signed count goes past max minus
            // one. For example, 8 signed out of 8 stays hidden even when today's flag is set.
            if (canshow)
                canshow = sg.signed_8Day_num <= sg.max_8day_num - 1;

            if (canshow)
            {
                // SetActive is called directly here, unlike the SetActiveIfNeed calls elsewhere,
                // so it runs on every pass that reaches it.
                go_time_bg.SetActive(true);
                mygui_ext.SetText(goTips, Lang.GetString("EntrancetipsTimeNDay", sg.next_award_name));
            }
            else
                go_time_bg.SetActive(false);
        }

        /// <summary>
        /// Shows the remaining voucher time of the operation item found by sort ids 2 and 12.
        /// UpdateVTopShenbing and UpdateVTopIcon query the same ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateVTopWing()
        {
            MenuInfo info = GetInfo(TopMenuType2.vtop_wing);

            if (!info.visible)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            entity.OpeActivityItem item = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 12, null);

            if (item == null)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(go_time_bg, true);

            int etime = item.c__voucher_etime;
            int now_sec = TimeUtils.GetServerTimeSec();

            string text = "";

            // The text stays empty once server time reaches or passes the end time; the label
            // remains active with no text.
            if (now_sec < etime)
                text = TimeUtils.Format_Time_By_Seconds(etime - now_sec, true);

            mygui_ext.SetText(go_time_bg, text);
        }

        /// <summary>
        /// Swaps the wing entry's sprite between two names depending on whether the current sort
        /// 2/12 item is a huanwu activity. A null item keeps the default sprite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateVTopIcon()
        {
            MenuInfo info = GetInfo(TopMenuType2.vtop_wing);

            if (!info.visible)
                return;

            entity.OpeActivityItem item = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 12, null);
            string icon = "rz_icon_wing";

            // The model is asked about the item's activity only after the item is known to be
            // non-null, which the short-circuit && guarantees.
            bool isHuanwuItem = (item != null) && (PluginMM.ope_act_comm.model.IsVTopHuanwuOpeAct(item.activity_id));

            if (isHuanwuItem)
                icon = "TopHuanWu";

            mygui_ext.SetSprite(info.go, icon);
        }

        /// <summary>
        /// Same countdown logic as UpdateVTopWing, run against the shenbing entry but reading the
        /// identical sort 2/12 item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateVTopShenbing()
        {
            MenuInfo info = GetInfo(TopMenuType2.vtop_shenbing);

            if (!info.visible)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            entity.OpeActivityItem item = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 12, null);
            bool isOpen = (item != null) ? true : false;

            if (!isOpen)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(go_time_bg, true);

            int etime = item.c__voucher_etime;
            int now_sec = TimeUtils.GetServerTimeSec();

            string text = "";

            if (now_sec < etime)
                text = TimeUtils.Format_Time_By_Seconds(etime - now_sec, true);

            mygui_ext.SetText(go_time_bg, text);
        }

        /// <summary>
        /// Counts down to the directional gift's end time, taken from the direct_gift model rather
        /// than the operation activity tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateJxlb()
        {
            TopMenuType2 xjlb_type = TopMenuType2.jxlb;
            MenuInfo info = GetInfo(xjlb_type);

            if (!info.visible)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            PackDirectionalGift.B2C_DIRECTIONAL_GIFT_INFO item = PluginMM.direct_gift.model.GiftInfo;

            if (item == null)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(go_time_bg, true);

            int etime = item.end_time;
            int now_sec = TimeUtils.GetServerTimeSec();

            // When the gift has expired, the module is asked to handle the update and the method
            // returns without writing the label. The previous text therefore remains until other
            // code changes the entry.
            if (now_sec >= etime)
            {
                PluginMM.direct_gift.HandleEventUpdate();
                return;
            }

            string time = TimeUtils.Format_Time_By_Seconds(etime - now_sec, true);
            mygui_ext.SetText(go_time_bg, time);
        }

        /// <summary>
        /// Used for both lev_xjlb and mysc. It resolves the entry's operation item id, then reads
        /// the item from ope_act_item_bases_dic.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateLevelXjlb(TopMenuType2 type)
        {
            MenuInfo info = GetInfo(type);

            if (!info.visible)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            entity.OpeActivityItem item = null;
            int opeactivityid = PluginMM.ope_act_comm.GetOpeActivityItemId(type);
            // TryGetValue leaves item null when the id is not in the dictionary, which the next
            // check treats as "no activity" and hides the label.
            PluginMM.ope_act_comm.model.ope_act_item_bases_dic.TryGetValue(opeactivityid, out item);

            if (item == null)
            {
                mygui_ext.SetActiveIfNeed(go_time_bg, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(go_time_bg, true);

            int etime = item.c__voucher_etime;
            int now_sec = TimeUtils.GetServerTimeSec();

            string time = "";

            if (now_sec < etime)
                time = TimeUtils.Format_Time_By_Seconds(etime - now_sec, true);

            mygui_ext.SetText(go_time_bg, time);
        }

        /// <summary>
        /// Shared countdown for xsdh1, xsdh2 and, through UpdateRotaryScore, rotary_score. It uses
        /// c__etime_sec rather than the voucher end time read by the other refreshers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateMenuCommon(TopMenuType2 xsdh_type)
        {
            MenuInfo info = GetInfo(xsdh_type);

            if (!info.visible)
                return;

            GameObject goParent = mygui_ext.FindChild(info.go, "btn_time", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(goParent, false);
                return;
            }

            entity.OpeActivityItem item = null;
            int opeactivityid = PluginMM.ope_act_comm.GetOpeActivityItemId(xsdh_type);
            PluginMM.ope_act_comm.model.ope_act_item_bases_dic.TryGetValue(opeactivityid, out item);

            if (item == null)
            {
                mygui_ext.SetActiveIfNeed(goParent, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(goParent, true);

            int etime = item.c__etime_sec;
            int now_sec = TimeUtils.GetServerTimeSec();

            string strTime = "";

            if (now_sec < etime)
                strTime = TimeUtils.Format_Time_By_Seconds(etime - now_sec, true);

            // 是否360小时以上
            if (etime - now_sec >= 360000)
                strTime = "";

            mygui_ext.SetText(goParent, strTime);
        }


        /// <summary>
        /// Refreshes the shared countdown first, then updates the button caption under a slower
        /// 2000 ms key of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRotaryScore(TopMenuType2 type)
        {
            UpdateMenuCommon(type);

            bool freq = TimeUtils.CheckFreq("UpdateRotaryScore_UpdateRotaryScore1_freq", 2000);

            if(!freq)
                return;

            // The visibility check is repeated because UpdateMenuCommon's early return does not
            // stop this method.
            MenuInfo info = GetInfo(type);

            if (!info.visible)
                return;

            GameObject goParent = mygui_ext.FindChild(info.go, "Text", false, true);
            // The caption key follows the same IsKuanglanAndReturnEnd test that OnClick uses to
            // choose between the mystery shop and activity group 12.
            string strTime = Lang.GetString(PluginMM.rotary_score.IsKuanglanAndReturnEnd() ? "rotary_score_kuanglan_btn_group" : "rotary_score_btn_group");

            mygui_ext.SetText (goParent, strTime);
        }

        /// <summary>
        /// Shows the voucher countdown of the operation item found by sort id 2 and the given
        /// opeitemid, which is 70 for vtop_cost and 69 for vtop_charge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTopCost(TopMenuType2 type, int opeitemid)
        {
            MenuInfo info = GetInfo(type);

            if (!info.visible)
                return;

            GameObject goParent = mygui_ext.FindChild(info.go, "btn_time", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(goParent, false);
                return;
            }

            entity.OpeActivityItem item = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, opeitemid, null);
            bool isOpen = (item != null);

            if (!isOpen)
            {
                mygui_ext.SetActiveIfNeed(goParent, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(goParent, true);

            int etime = item.c__voucher_etime;
            int now_sec = TimeUtils.GetServerTimeSec();

            string strTime = "";

            if (now_sec < etime)
                strTime = TimeUtils.Format_Time_By_Seconds(etime - now_sec, true);

            mygui_ext.SetText(goParent, strTime);
        }

        /// <summary>
        /// Only keeps the wish tree's time label hidden; no countdown is shown for this entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateWishTree(TopMenuType2 type)
        {
            MenuInfo info = GetInfo(type);

            if (!info.visible)
                return;

            GameObject goParent = mygui_ext.FindChild(info.go, "btn_time", false, true);
            mygui_ext.SetActiveIfNeed(goParent, false);
        }

        /// <summary>
        /// Sets the sprite and caption of the "shengdanguoqi" child from the christmas model's
        /// sign_type. It runs on show and can also be called from outside.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateSignIcon()
        {
            if (!base.Visible)
                return;

            // The child is looked up on the top_menu2 instance reached through PluginMM, not
            // through this object's own MenuInfo list.
            GameObject icon = PluginMM.mainui.top_menu2.FindChild("shengdanguoqi", false, false);
            GameObject qiandao_txt = mygui_ext.FindChild(icon, "Text", false, false);

            // Both the icon and its Text child have to exist; if either is missing, nothing
            // changes.
            if (icon == null || qiandao_txt == null)
                return;

            // Each handled sign_type pairs one sprite with one localized key. Values with no case,
            // such as 2, fall to the default light_0 and "qiandao" pair.
            switch (PluginMM.christmas.model.sign_type)
            {
                case 1://补签次数
                    mygui_ext.SetSprite(icon, "light_2");
                    mygui_ext.SetText(qiandao_txt, Lang.GetString("qiandao_bu"));
                    break;
                case 3: //还有一次清凉宝箱
                    mygui_ext.SetSprite(icon, "light_1");
                    mygui_ext.SetText(qiandao_txt, Lang.GetString("qiandao_bao"));
                    break;
                case 4://签到
                    mygui_ext.SetSprite(icon, "light_1");
                    mygui_ext.SetText(qiandao_txt, Lang.GetString("qiandao_sign"));
                    break;
                case 6://礼包提示
                    mygui_ext.SetSprite(icon, "ty_rz_27");
                    mygui_ext.SetText(qiandao_txt, Lang.GetString("qiandao_libao"));
                    break;
                case 5://倍数
                    mygui_ext.SetSprite(icon, "ty_rz_7");
                    mygui_ext.SetText(qiandao_txt, Lang.GetString("qiandao_bei"));
                    break;
                case 7://限时
                    mygui_ext.SetSprite(icon, "ty_rz_28");
                    mygui_ext.SetText(qiandao_txt, Lang.GetString("qiandao_xianshi"));
                    break;
                case 8://有活动时
                    mygui_ext.SetSprite(icon, "light_3");
                    mygui_ext.SetText(qiandao_txt, Lang.GetString("qiandao_huodong"));
                    break;
                case 9: //超过7倍
                    mygui_ext.SetSprite(icon, "light_ex7");
                    mygui_ext.SetText(qiandao_txt, Lang.GetString("qiandao_ex7"));
                    break;
                default:
                    mygui_ext.SetSprite(icon, "light_0");
                    mygui_ext.SetText(qiandao_txt, Lang.GetString("qiandao"));
                    break;
            }
        }

        /// <summary>
        /// Unlike most refreshers, this one hides or shows the whole entry (info.go) instead of
        /// only its time label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSpecialGift(TopMenuType2 type)
        {
            MenuInfo info = GetInfo(type);

            if (!info.visible)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(info.go, false);
                return;
            }

            PackVoucherGiftGroup.B2C_VOUCHER_GIFT_GROUP_INFO item = PluginMM.voucher.model._special_gift_info;

            if (item == null)
            {
                mygui_ext.SetActiveIfNeed(info.go, false);
                return;
            }

            int n_ctime = TimeUtils.GetServerTimeSec();

            // The entry is shown only while the group has not ended, holds exactly one gift, and
            // that gift's free_reward_status is not 2. A group with two gifts hides the entry even
            // when it is still running.
            bool can_show_free_icon = item.end_time >= n_ctime
                && item.gift_info.Count == 1
                && item.gift_info[0].free_reward_status != 2;

            if (!can_show_free_icon)
            {
                mygui_ext.SetActiveIfNeed(info.go, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(info.go, true);

            int tg_ti = item.end_time;
            string time = "";

            // When end_time equals the current second, the entry stays shown (the check above uses
            // >=), but the text is empty because this comparison is strict.
            if (n_ctime < tg_ti)
                time = TimeUtils.Format_Time_By_Seconds(tg_ti - n_ctime, true);

            mygui_ext.SetText(go_time_bg, time);
        }

        /// <summary>
        /// Shows the gift whose sort_id is 1, titled from the matching GiftBase row, with a
        /// countdown to its end time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateOldPlayer(TopMenuType2 type)
        {
            MenuInfo info = GetInfo(type);

            if (!info.visible)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time", false, true);
            GameObject item_name = mygui_ext.FindChild(info.go, "Text", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(info.go, false);
                return;
            }

            PackGift.B2C_GIFT_INFO oldplayer_gift;
            // List.Find returns null when no gift has sort_id 1, and that case hides the whole
            // entry.
            oldplayer_gift = PluginMM.voucher.model._gift_info.Find(x=>x.sort_id == 1);

            if (oldplayer_gift == null)
            {
                mygui_ext.SetActiveIfNeed(info.go, false);
                return;
            }

            // The title comes from the first gift_info element's gift_id. When no GiftBase row
            // matches, the method returns with the entry's visibility unchanged.
            entity.GiftBase item_base = DB.GiftBaseList.Find(x => x.id == oldplayer_gift.gift_info[0].gift_id);
            if (item_base == null)
                return;

            // The title is written before the expiry check, so an expired gift still leaves its
            // title on the entry, which is then hidden.
            mygui_ext.SetText(item_name, item_base.title);

            int now_time_sec = TimeUtils.GetServerTimeSec();

            if (oldplayer_gift.end_time < now_time_sec)
            {
                mygui_ext.SetActiveIfNeed(info.go, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(info.go, true);

            int endtime = oldplayer_gift.end_time;
            // More than 360000 seconds (100 hours) remaining blanks the countdown. Example: 7200
            // seconds left shows two hours, and 400000 seconds shows nothing.
            string time = endtime - now_time_sec > 360000 ? "" : TimeUtils.Format_Time_By_Seconds(endtime - now_time_sec, true);
            mygui_ext.SetText(go_time_bg, time);
        }

        /// <summary>
        /// Same flow as UpdateOldPlayer for the sort_id 2 gift. It also logs the gift id when no
        /// GiftBase row is found, and it has no 100-hour blanking.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateNewPlayer(TopMenuType2 type)
        {
            MenuInfo info = GetInfo(type);

            if (!info.visible)
                return;

            GameObject go_time_bg = mygui_ext.FindChild(info.go, "btn_time", false, true);
            GameObject item_name = mygui_ext.FindChild(info.go, "Text", false, true);

            if (!info.logic_open)
            {
                mygui_ext.SetActiveIfNeed(info.go, false);
                return;
            }

            PackGift.B2C_GIFT_INFO newplayer_gift;
            newplayer_gift = PluginMM.voucher.model._gift_info.Find(x => x.sort_id == 2);

            if (newplayer_gift == null)
            {
                mygui_ext.SetActiveIfNeed(info.go, false);
                return;
            }

            entity.GiftBase item_base = DB.GiftBaseList.Find(x => x.id == newplayer_gift.gift_info[0].gift_id);
            if (item_base == null)
            {
                Log.LogError("find not gift base , gift id  " + newplayer_gift.gift_info[0].gift_id + " please check data");
                return;
            }

            mygui_ext.SetText(item_name, item_base.title);

            int now_time_sec = TimeUtils.GetServerTimeSec();

            if (newplayer_gift.end_time < now_time_sec)
            {
                mygui_ext.SetActiveIfNeed(info.go, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(info.go, true);

            int endtime = newplayer_gift.end_time;
            // At exactly end_time the entry stays visible, because the earlier check used <, and
            // the text falls back to empty.
            string time = now_time_sec < endtime ? TimeUtils.Format_Time_By_Seconds(endtime - now_time_sec, true) : "";
            mygui_ext.SetText(go_time_bg, time);
        }

        #region 提示类
        /// <summary>
        /// Opens the panel for the clicked entry. Every type registered in InitInfos has a case
        /// here; any other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(TopMenuType2 type)
        {
            switch (type)
            {
                case TopMenuType2.newplayer:
                    // The number given to ShowGiftPanel matches the sort_id used when refreshing
                    // the entry: 2 for newplayer, 1 for oldplayer.
                    PluginMM.voucher.ShowGiftPanel(2);
                    break;
                case TopMenuType2.shengdansign:
                    PluginMM.christmas.showsignpanel();
                    break;
                case TopMenuType2.jxlb:
                    PluginMM.direct_gift.ShowMainPanel();
                    break;
                case TopMenuType2.best_team:
                    PluginMM.best_team.ShowMainPanel(true);
                    break;
                case TopMenuType2.xjlb:
                    LimitedChargeGiftPanel.ShowGiftPanel(TopMenuType2.xjlb);
                    break;
                case TopMenuType2.lev_xjlb:
                    LimitedLevelChargePanel.ShowGiftPanel();
                    break;
                case TopMenuType2.guanggao:
                    PluginMM.guanggao.ShowRewardPanel();
                    break;
                case TopMenuType2.rotary_score:
                    // The same predicate that picks the caption in UpdateRotaryScore decides here
                    // between the mystery shop and activity group 12, so caption and destination
                    // stay in step.
                    if (PluginMM.rotary_score.IsKuanglanAndReturnEnd())
                        PluginMM.shop.ShowPanel("mystery", 0);
                    else
                        PluginMM.opeActivity.ShowActPanelByGroupId(12, 0);
                    break;
                case TopMenuType2.vtop_charge:
                    PluginMM.opeActivity.ShowChargePanel();
                    break;
                case TopMenuType2.vtop_cost:
                    PluginMM.opeActivity.ShowCostPanel();
                    break;
                case TopMenuType2.worldcup:
                    PluginMM.worldcup.ShowWorldCupPanel();
                    break;
                case TopMenuType2.ChenJiu:
                    PluginMM.sdktool.OnClickHelp("3");
                    break;
                case TopMenuType2.xjlb3:
                    LimitedChargeGiftPanel.ShowGiftPanel(TopMenuType2.xjlb3);
                    break;
                case TopMenuType2.oldplayer:
                    PluginMM.voucher.ShowGiftPanel(1);
                    break;
                case TopMenuType2.mysc:
                    ChongzhiJingxiPanel.ShowGiftPanel();
                    break;
                case TopMenuType2.vtop_wing:
                    PluginMM.opeActivity.ShowActPanelByGroupId(2, 0);
                    break;
                case TopMenuType2.bbs:
                    PluginMM.sdktool.OnClickHelp("4");
                    break;
                case TopMenuType2.question:
                    PluginMM.sdktool.ShowQuestView();
                    // Answering the questionnaire closes the entry's logic state right after the
                    // view opens, so later refreshes treat it as closed.
                    PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.question, false);
                    break;
                case TopMenuType2.tree:
                    PluginMM.wish_tree.ShowWishTreePanel();
                    break;
                case TopMenuType2.vtop_shenbing:
                    // Several entries open activity panels by group id: 2 for the wing entry, 3
                    // for shenbing, 51 and 52 for xsdh1 and xsdh2, 7 for call_return and 1 for
                    // ver_up_notice.
                    PluginMM.opeActivity.ShowActPanelByGroupId(3, 0);
                    break;
                case TopMenuType2.xsdh2:
                    PluginMM.opeActivity.ShowActPanelByGroupId(52, 0);
                    break;
                case TopMenuType2.xjlb2:
                    LimitedChargeGiftPanel.ShowGiftPanel(TopMenuType2.xjlb2);
                    break;
                case TopMenuType2.freeappear:
                    PluginMM.role_appear.ShowFreeApearPanel();
                    break;
                case TopMenuType2.xsdh1:
                    PluginMM.opeActivity.ShowActPanelByGroupId(51, 0);
                    break;
                case TopMenuType2.BackReward:
                    PluginMM.reward_ctrl.ShowGetBackRewardPanel();
                    break;
                case TopMenuType2.call_return:
                    PluginMM.opeActivity.ShowActPanelByGroupId(7, 0);
                    break;
                case TopMenuType2.ver_up_notice:
                    PluginMM.opeActivity.ShowActPanelByGroupId(1, 0);
                    break;
                case TopMenuType2.mysteryshop:
                    PluginMM.shop.ShowMyster();
                    break;
                case TopMenuType2.specialgift:
                    PluginMM.voucher.ShowSpecialGift();
                    break;
                case TopMenuType2.Cafe:
                    PluginMM.sdktool.OnClickHelp("5");
                    break;
                case TopMenuType2.Days8:
                    PluginMM.sign.show8dayPanel();
                    break;
                case TopMenuType2.doubleaward:
                    PluginMM.doublesign.showmain(true);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
