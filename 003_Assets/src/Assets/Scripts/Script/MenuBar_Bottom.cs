/*
 * Runs the main UI's bottom menu bar. It registers the Tollgate, WanFa and DailyTask entries and
 * sends each click to the matching panel. It keeps the WanFa entry's prompt text and effect in
 * step with the team model's game preview: OnUpdate refreshes this at most every half second
 * through a shared next-update timestamp, and OnUpdateUI refreshes it at once. It subscribes to
 * the daily task icon-change event in OnInit and unsubscribes in OnTerm, so the two must stay
 * paired. updateMainuiIcon also runs on each show.
 */
using System;
using System.Text;
using UnityEngine;

namespace mainui
{
    class MenuBar_Bottom : MenuBar_Base<BottomMenuType>
    {
        /// <summary>
        /// 每0.5秒刷新一次时间
        /// </summary>
        private float _time_next_update;

        protected override void InitInfos()
        {   
            InitMenu(MainUIType.BottomMenu);
            AddMenu(BottomMenuType.Tollgate, true, 42);
            AddMenu(BottomMenuType.WanFa, true, 41);
            AddMenu(BottomMenuType.DailyTask, true, 37);
        }

        protected override void OnInit()
        {
            base.OnInit();
            PluginMM.dailytask.model.OnDailyIconChange += updateMainuiIcon;
        }

        protected override void OnTerm()
        {
            PluginMM.dailytask.model.OnDailyIconChange -= updateMainuiIcon;
        }

        protected override void OnShow()
        {
            base.OnShow();
            updateMainuiIcon();
        }
        protected override int GetIndex(BottomMenuType type)
        {
            return (int)type;
        }


        protected override void OnUpdate()
        {
            base.OnUpdate();
            if (Time.time < _time_next_update)
            {
                return;
            }
            // Calls before this timestamp return early, so frames in between do no preview work.
            _time_next_update = Time.time + 0.5f;
            UpdateGamePreview();
            
        }
        protected override void OnUpdateUI()
        {   
            UpdateGamePreview();
        }
        
        protected override void OnClick(BottomMenuType type)
        {
            switch (type)
            {
                case BottomMenuType.DailyTask:
                    PluginMM.dailytask.ShowDailyTask();
                    break;
                case BottomMenuType.Tollgate:
                    PluginMM.tollgate_ui_main.CheckAndShowTollgate();
                    break;
                case BottomMenuType.WanFa:
                    {
                        // If the team model reports an enterable game, that game's page opens
                        // directly; otherwise the general main panel opens.
                        GameInfo ginfo = PluginMM.team.model.GetCanEntryGame();
                        if (ginfo == null)
                        {
                            PluginMM.wanfa.ShowMainPanel();
                        }
                        else
                        {
                            PluginMM.wanfa.ShowWanfa((int)ginfo.game_id);
                        }
                        break;
                    }
            }

        }

        private void UpdateGamePreview()
        {
            var info = GetInfo(BottomMenuType.WanFa);
            // A hidden WanFa entry skips the preview query entirely.
            if (!info.visible)
            {
                return;
            }
            string tip;
            bool can_entry;
            GetGamePreviewMessage(out tip, out can_entry);
            // An empty or null tip hides the prompt, which is how the empty message set for the
            // boss war window takes effect.
            if (!string.IsNullOrEmpty(tip))
            {
                mygui_ext.SetActive(info.go, UIName2Id.gp_prompt, true, true);
                mygui_ext.SetText(info.go, UIName2Id.gp_prompt, tip);
            }
            else
            {
                mygui_ext.SetActive(info.go, UIName2Id.gp_prompt, false, true);
            }
            // The effect is driven only by can_entry, independent of whether a tip is shown.
            PlayEffect(BottomMenuType.WanFa, can_entry);
            
        }
        private static void GetGamePreviewMessage(out string msg, out bool can_entry)
        {
            msg = null;
            can_entry = false;
            var ginfo = PluginMM.team.model.game_preview;
            if (ginfo == null)
            {
                return;
            }
            if (ginfo.can_entry)
            {
                msg = Lang.GetString(UIName2Id.language_taxiao_startting);
                can_entry = true;
            }
            else if (ginfo.is_wait)
            {
                // Seconds left until preparation, using server time. Over 600 shows a clock time,
                // 61 to 600 shows minutes, and 60 or less shows seconds.
                long timespan = ginfo.time_info.prepare_time - (int)(TimeUtils.GetServerTimeMs() / 1000L);
                if (timespan > 10 * 60)
                {
                    // prepare_time is in seconds; the helper takes milliseconds.
                    long prepare_time = ginfo.time_info.prepare_time * 1000L;
                    DateTime dNow = TimeUtils.GetServerTimeAsDateTime_AtMs(prepare_time);
                    DateTime curTime = DateTime.Now;
                    // A start on a different day than the device's local date uses one time
                    // format, and a start on the same day uses another.
                    if (curTime.Day != dNow.Day)
                    {
                        msg = Lang.GetString(UIName2Id.label_gp_tip_enter, dNow.ToString(UIName2Id.action_gp_work_start));
                    }
                    else
                    {
                        msg = Lang.GetString(UIName2Id.label_gp_tip_enter, dNow.ToString(UIName2Id.action_gp_refine_start));
                    }
                }
                else if (timespan > 60)
                {
                    // Integer division truncates, so 119 seconds shows as 1 minute.
                    long min = timespan / 60;
                    msg = Lang.GetString(UIName2Id.language_taxiao_time, min);
                }
                else
                {
                    // A start time already passed is shown as 0 seconds rather than a negative
                    // count.
                    if (timespan < 0)
                    {
                        timespan = 0;
                    }
                    msg = Lang.GetString(UIName2Id.language_taxiao_time_sec, timespan);
                }
            }
            // No message means neither can_entry nor is_wait holds, so the prefix logic is
            // skipped.
            if (msg == null)
            {
                return;
            }
            DateTime serverTime = TimeUtils.GetServerTimeAsDateTime();
            int now = serverTime.Hour;
            short? open_hour = PluginMM.server_info.model.server_info_data.boss_war_open_hour;
            // True only in the first half hour of the hour before the open hour. With open hour
            // 20, 19:15 gives true and 19:45 gives false. A null open hour makes it false.
            bool in_prepare_time = now != open_hour && (now == open_hour - 1 && serverTime.Minute <= 30);
            // Game 3 while the boss war is open gets the prepare label as prefix, or an empty
            // message inside the window. Every other case gets the game title as prefix.
            if (ginfo.game_id != 3 || !PluginMM.server_info.model.IsBossWarOpen())
            {
                msg = ginfo.abase.game_title + "   " + msg;
            }
            else if (!in_prepare_time)
            {
                msg = string.Concat(Lang.GetString(UIName2Id.label_gp_tip_prepare), "   ", msg);
            }
            else
            {
                msg = "";
            }
            
        }

        /// <summary> 刷新MainUi 右下角Ico </summary>
        public void updateMainuiIcon() {
            // Skipped while hidden; OnShow calls this again, so changes made while hidden still
            // appear.
            if (!this.Visible)
            {
                return;
            }
            var go = PluginMM.mainui.bottom_menu.FindChild("lueduo", false, true);
            var text = mygui_ext.FindChild(go, "text_lueduo", false, true);
            // Sort type 1 selects the alternate sprite and label; any other value restores the
            // default pair.
            if(PluginMM.dailytask.model.sort_type == 1)
            {
                mygui_ext.SetSprite(go, "lueduo2");
                mygui_ext.SetText(text, Lang.GetString(UIName2Id.label_lueduo2));
            }
            else
            {
                mygui_ext.SetSprite(go, "lueduo");
                mygui_ext.SetText(text, Lang.GetString(UIName2Id.label_lueduo));
            }
        }
    }

}
