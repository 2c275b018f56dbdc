/*
 * Drives the top-left main-UI button bar, which has VIP, safe mode, red name, JueWei and
 * anti-addiction buttons. Clicks are routed by button mode to a VIP panel, safe-mode panels, the
 * target panel, or a real-name message box. Each UI refresh redraws the VIP badge, the safe-mode
 * icon and label, and the red-name count from the safe-mode model, then shows or hides the
 * anti-addiction button from the timer model. The red-name countdown is not set directly: its
 * "lefttime" text is bound to GetRedNameText, which works out the time left from server time.
 */
using UnityEngine;
using entity;
namespace mainui{
    class ButtonBar_TopLeft : ButtonBar_Base
    {
        protected override void InitInfos()
        {
            AddButton(MainButtonMode.Vip, true, 85);
            AddButton(MainButtonMode.SafeMode, true);
            AddButton(MainButtonMode.RedName, true);
            AddButton(MainButtonMode.JueWei, true, 7);
            AddButton(MainButtonMode.AntiAddiction, false);
        }

        protected override void OnClick(MainButtonMode type)
        {
            // Each recognised mode returns right after its action, and a mode with no branch does
            // nothing.
            if (type == MainButtonMode.Vip)
            {
                PluginMM.vip.ShowVipPanel();
                return;
            }
            if (type == MainButtonMode.SafeMode)
            {
                PluginMM.safe_mode.ShowSafeModeSetPanel();
                return;
            }
            if (type == MainButtonMode.RedName)
            {
                PluginMM.safe_mode.ShowClearRednameBox();
                return;
            }
            if (type == MainButtonMode.AntiAddiction)
            {
                //直接给时间更准确
                var indulge_time = PluginMM.sdktool.GetIndulgeTime();
                int online_status = PluginMM.timer.model.online_status;
                // Only online_status 3 or 4 gives a status phrase for the tip, and any other
                // status leaves it empty.
                var doing = "";
                if (online_status == 3)
                {
                    doing = StringConstantCollection.PLAY_RIGHT_NOW;
                }
                if (online_status == 4)
                {
                    doing = StringConstantCollection.PLAY;
                }
                var title = Lang.GetString(StringConstantCollection.REAL_NAME);
                // The indulge time is in seconds and is formatted by TimeUtils before it goes into
                // the localized tip along with the status phrase.
                var str = Lang.GetString(StringConstantCollection.REALNAME_ANTIADDICTION_TIP, TimeUtils.Format_Time_By_Seconds(indulge_time, true), doing);
                CommonMessagePanel.ShowOk(title, str);
                return;
            }
            if (type == MainButtonMode.JueWei)
            {
                PluginMM.target.ShowPanel();
                return;
            }
        }
        public override task_guide.ArrowType GetArrowType() { return task_guide.ArrowType.Up; }

        protected override void OnUpdateUI()
        {
            UpdateState();
        }

        void UpdateState()
        {
            // Nothing is refreshed while the bar is hidden.
            if (!Visible) { return; }

            //顶级vip
            {
                int vip_level = PluginMM.vip.VipLevel;
                ButtonInfo info = GetButton(MainButtonMode.Vip);
                bool hide = !info.visible;
                // The badge image is named by the VIP level, so level 5 loads
                // "setzero/no_lewan_zhuanqu/vip_level_5".
                if (!hide) { mygui_ext.SetRawImage(info.go, "setzero/no_lewan_zhuanqu/dk_vip", "setzero/no_lewan_zhuanqu/vip_level_" + vip_level); }
            }

            //安全卫士
            {
                entity.SafeModeInfo data = PluginMM.safe_mode.model.SafeModeInfoData;
                // The safe-mode and red-name updates both read this data, so when it is null
                // neither button is touched.
                bool hide = data == null;
                if (!hide)
                {
                    ButtonInfo safe_info = GetButton(MainButtonMode.SafeMode);
                    hide = !safe_info.visible;
                    if (!hide)
                    {
                        string icon = "";
                        // safe_mode 1 picks the "on" icon and label, and any other value picks
                        // "off". A value of 2 then overrides both with the locked icon and locked
                        // key, so 0 gives IconSafeNot and SAFE_MODE_CLOSE, while 2 gives
                        // IconSafeLocked and SAFE_MODE_STATE_2.
                        if (data.safe_mode == 1) { icon = IconSafe; } else { icon = IconSafeNot; }

                        string replace;
                        if (data.safe_mode == 1) { replace = StringConstantCollection.SAFE_MODE_OPEN; } else { replace = StringConstantCollection.SAFE_MODE_CLOSE; }

                        if (data.safe_mode == 2) { icon = IconSafeLocked; replace = SafeModeLockedKey; }

                        mygui_ext.SetSprite(safe_info.img, "untity_icon/24/" + icon);
                        safe_info.text.text = Lang.GetString(replace);
                    }

                    //红名
                    ButtonInfo red_info = GetButton(MainButtonMode.RedName);
                    hide = !red_info.visible;
                    if (!hide)
                    {
                        // The red-name button shows only for a positive count. Its "lefttime"
                        // child gets GetRedNameText as a dynamic text source, so the countdown is
                        // rebuilt by that callback rather than here.
                        hide = data.redname <= 0;
                        if (hide)
                        {
                            mygui_ext.SetActiveIfNeed(red_info.go, false);
                        }
                        else
                        {
                            mygui_ext.SetActiveIfNeed(red_info.go, true);
                            red_info.text.text = data.redname.ToString();
                            mygui_ext.SetDynText(mygui_ext.FindChild<UnityEngine.UI.Text>(red_info.go, "lefttime"), GetRedNameText);
                        }
                    }
                }
            }

            //防沉迷
            {
                ButtonInfo info = GetButton(MainButtonMode.AntiAddiction);
                var model = PluginMM.timer.model;
                // The button shows only when the anti-addiction flag is set and online_status is
                // at least 2. The early return is safe because this is the last block of
                // UpdateState.
                bool hide = !model.fang_chengmi_flag || model.online_status < 2;
                if (hide) { mygui_ext.SetActiveIfNeed(info.go, false); return; }

                mygui_ext.SetActiveIfNeed(info.go, true);
                // Statuses 4 and above use the "over" icon, and statuses 2 and 3 use the normal
                // one.
                if (model.online_status > 3)
                {
                    mygui_ext.SetSprite(info.img, "untity_icon/24/" + IconAntiAddictionOver);
                }
                else
                {
                    mygui_ext.SetSprite(info.img, "untity_icon/24/" + IconAntiAddiction);
                }
            }
        }

        /// <summary>
        /// Server time comes in milliseconds and is cut to whole seconds to match
        /// redname_restore_0_time. The method returns null when there is no safe-mode data and an
        /// empty string once the end time has passed. Otherwise it formats the seconds left, so now
        /// 5000 and end 5600 format 600 seconds.
        /// </summary>
        static string GetRedNameText(object text, object data)
        {
   
           entity.SafeModeInfo info = PluginMM.safe_mode.model.SafeModeInfoData;
           int now = (int)(TimeUtils.GetServerTimeMs() / 1000);
           int end_time =  PluginMM.safe_mode.model.redname_restore_0_time;

            string returnValue;
            bool hide = true;

            hide = info == null; if (hide) { return null; }
            hide = end_time <= now; if (hide) { returnValue = ""; return returnValue; }

            returnValue = TimeUtils.Format_Time_By_Seconds(end_time - now, true);
            return returnValue;

        }
        /// <summary>
        /// The icon constants are sprite names under "untity_icon/24/", and SafeModeLockedKey is a
        /// Lang key rather than display text.
        /// </summary>
        private const string IconSafe = "anquanweishi"; //安全卫士开启
        private const string IconSafeNot = "quxiaoanquanweishi"; //安全卫士关闭
        private const string IconSafeLocked = "safe_mode_icon_2";
        private const string SafeModeLockedKey = "SAFE_MODE_STATE_2";
        private const string IconAntiAddiction = "fangchenmi"; //防沉迷
        private const string IconAntiAddictionOver = "anti_addiction_icon_2";
    }
}
