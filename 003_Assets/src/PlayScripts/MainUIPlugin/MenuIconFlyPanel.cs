/*
 * Queues menu icons from the top or bottom menu and plays a fly-to-icon effect for each, one at a
 * time. ShowFlyIcon appends to a shared static list and calls CheckPlay, which runs the _Play task
 * only while the main UI mode allows it and stops it otherwise. _Play reuses one panel, showing it
 * per entry and waiting until it hides. Clicking the panel starts _PlayEffect, which moves and
 * shrinks the fly box onto the real menu icon and sets _play_ok when done. An entry leaves the
 * list only after its effect has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using easing;
using UnityEngine.UI;

namespace mainui
{
    // 菜单按钮(按钮点击或状态变化)飞出轨迹特效面板
    class MenuIconFlyPanel : MyPanel2
    {
        #region IconInfo
        /// <summary>
        /// Only one of the two types is expected to be set; the other stays None.
        /// </summary>
        class IconInfo
        {
            public TopMenuType      type1;
            public BottomMenuType   type2;
        }
        #endregion

        #region static
        //------------------------------------------------------
        private static List<IconInfo>   _icon_list;         // 播放列表
        /// <summary>
        /// Starts false, so nothing plays until OnMainUIModeChange reports a mode that includes
        /// STD_STATE.
        /// </summary>
        private static bool             _can_play;          // 允许播放和加入列表(因为主UI界面可能处于组队等状态下,这时玩家按钮操作无效)
        private static Task             _play_task;         // 播放任务
        private static MenuIconFlyPanel _panel;             // 面板

        // 单个播放
        private void Play(IconInfo icon)
        {
            _play_ok = false;

            // Set before Show so it is in place for OnInit, whose InitFlyBox reads it to pick
            // sprites.
            _icon = icon;

            Show();
        }

        // 播放任务
        private static IEnumerator _Play()
        {
            _panel = new MenuIconFlyPanel();

            Task.SetLeave(_PlayLeave);

            // The head entry is peeked rather than removed, so if playback is cut short it stays
            // queued and replays on the next run.
            while (_icon_list.Count > 0)
            {
                IconInfo icon = _icon_list[0];

                _panel.Play(icon);

                while (_panel.IsShow)
                    yield return null;

                // The panel was hidden before the effect finished, for example because the task
                // was stopped, so the loop ends and keeps the entry.
                if (!_panel.IsPlayOk)
                    break;

                _icon_list.Remove(icon);
            }
        }

        // 任务终止回调
        private static void _PlayLeave()
        {
            // Runs when the task ends or is stopped, so a half-played panel does not stay on
            // screen.
            if (_panel != null)
                _panel.Hide();

            _panel = null;
        }
        #endregion

        #region member
        //-------------------------------------------------------
        private IconInfo                _icon;              // 播放的ICON数据
        private bool                    _play_ok;           // 播放动画是否完成    
        private Image                   _bg_img;            // 背景光圈
        private RectTransform           _fly_box_rt;        // 本面板只是飞行用的容器 

        // 获取播放结束标志
        public bool IsPlayOk { get { return _play_ok; } }

        // 初始化面板
        protected override void OnInit()
        {
            _bg_img = gameObject.GetComponent<Image>();

            GameObject fly_go = mygui_ext.FindChild(gameObject, "fly", false, true);

            _fly_box_rt = fly_go.transform as RectTransform;

            InitFlyBox(fly_go);
        }

        // 点击面板开始播放飞行特效
        protected override void OnClick(string id)
        {
            // Ignores repeated clicks while the flight is already running.
            if (IsTaskRuning("play_effect"))
                return;

            StartTask("play_effect", _PlayEffect());
        }

        private void InitFlyBox(GameObject fly_go)
        {
            bool has_sprite;
            string atlas_name;
            string tag = null;
            string bg_name;
            string icon_name;
            Image bg_img;
            Image icon_img;

            if (_icon.type1 != TopMenuType.None)
                tag = _icon.type1.ToString().ToLower();

            // If both types were set, the bottom type would win because it overwrites the tag.
            if (_icon.type2 != BottomMenuType.None)
                tag = _icon.type2.ToString().ToLower();

            // Fails if both types are None, since no sprite names could be built.
            Assert.AssertTrue(tag != null, null);

            atlas_name = "mainui";

            bg_name = "bg_" + tag;
            has_sprite = UIResPool.instance.HasSprite(atlas_name, bg_name);

            // For a member named Shop, the tag is shop; if mainui/bg_shop is missing, bg_def_shop
            // is used instead, with no further check.
            if (!has_sprite)
                bg_name = "bg_def_" + tag;

            icon_name = "I_" + tag;
            has_sprite = UIResPool.instance.HasSprite(atlas_name, icon_name);

            // A missing icon sprite is not an error; the icon image is just disabled.
            if (!has_sprite)
                icon_name = null;

            bg_img = mygui_ext.FindChild<Image>(fly_go, "bg", false, true);

            mygui_ext.SetSprite(bg_img, atlas_name + "/" + bg_name);

            icon_img = mygui_ext.FindChild<Image>(fly_go, "icon", false, true);

            if (icon_name == null)
            {
                icon_img.enabled = false;
                return;
            }

            icon_img.enabled = true;
            mygui_ext.SetSprite(icon_img, atlas_name + "/" + icon_name);
        }

        // 展示面板
        private IEnumerator _PlayEffect()
        {
            const float MAX_DUR = 0.5f;

            GameObject icon_go;
            bool isBottom = _icon.type1 == TopMenuType.None;

            if (isBottom)
            {
                // The menu entry is opened and its real icon hidden with a CanvasGroup at alpha 0,
                // so the flying copy appears to land in its place.
                PluginMM.mainui.bottom_menu.SetLogicOpen(_icon.type2, true);
                icon_go = PluginMM.mainui.bottom_menu.GetIconGameObject(this._icon.type2);
            }
            else
            {
                PluginMM.mainui.top_menu.SetLogicOpen(_icon.type1, true);
                icon_go = PluginMM.mainui.top_menu.GetIconGameObject(this._icon.type1);
            }

            CanvasGroup icon_cg = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(icon_go);

            icon_cg.alpha = 0;

            // Whether the flight finishes or is interrupted, the panel hides and the real icon
            // becomes visible again. The null check uses Unity's overloaded equality, so it also
            // catches a destroyed icon.
            Task.SetLeave(delegate () {
                Hide();

                if (icon_cg == null)
                    return;

                icon_cg.alpha = 1;
            });

            float CUR_TIME = Time.time;
            RectTransform rt = _fly_box_rt;
            Image img = _bg_img;
            Vector2 origin_pos;
            Vector2 dest_pos = Vector2.zero;
            Vector3 oldScale = Vector3.one;
            Vector3 newScale = new Vector3(0.3f, 0.3f, 1);
            float bg_origin_alpha = 1;
            float bg_dest_alpha = 0;

            origin_pos = rt.anchoredPosition;

            while (true)
            {
                float rate = 0f;

                {
                    // The target is measured again each frame in the fly box's parent space, so
                    // the flight follows the icon if the layout moves.
                    RectTransform parent_rt = rt.parent as RectTransform;
                    Bounds icon_bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(parent_rt, icon_go.transform);

                    dest_pos = icon_bounds.center;
                }

                // The progress runs from the recorded start time over MAX_DUR (0.5 seconds).
                rate = TweenUtils.GetRate(CUR_TIME, false, MAX_DUR);

                rt.anchoredPosition = Vector2.Lerp(origin_pos, dest_pos, rate);
                // Scale goes from 1 to 0.3 and the background alpha from 1 to 0. At rate 0.5,
                // scale is 0.65 and alpha is 0.5.
                rt.localScale = Vector3.Lerp(oldScale, newScale, rate);

                img.canvasRenderer.SetAlpha(Mathf.Lerp(bg_origin_alpha, bg_dest_alpha, rate));

                if (rate >= 1)
                    break;

                yield return null;
            }

            // Set only after the loop reaches rate 1; _Play checks this flag to decide whether to
            // drop the entry.
            _play_ok = true;
        }
        #endregion

        #region 外部接口
        //-------------------静态
        // 向面板发出播放一个按钮飞出特效
        public static void ShowFlyIcon(TopMenuType type)
        {
            ShowFlyIcon(type, BottomMenuType.None);
        }

        public static void ShowFlyIcon(BottomMenuType type)
        {
            ShowFlyIcon(TopMenuType.None, type);
        }

        private static void ShowFlyIcon(TopMenuType type1, BottomMenuType type2)
        {
            if (_icon_list == null)
            {
                _icon_list = new List<IconInfo>();
            }

            IconInfo icon = new IconInfo();

            icon.type1 = type1;
            icon.type2 = type2;

            _icon_list.Add(icon);

            CheckPlay();
        }

        // 主界面改变模式回调
        public static void OnMainUIModeChange(MainUIMode mode)
        {
            // Mode is a bit mask, so any mode that includes the STD_STATE bit allows playback.
            _can_play = (mode & MainUIMode.STD_STATE) != 0;

            CheckPlay();
        }

        private static void CheckPlay()
        {
            bool has_list;
            bool need_play;

            has_list = false;

            if (_icon_list != null)
                has_list = _icon_list.Count > 0;

            need_play = _can_play && has_list;

            if (need_play)
            {
                if (_play_task == null)
                    _play_task = new Task(true);

                if (_play_task.IsRunning == false)
                    _play_task.Start(_Play());

                return;
            }

            // Stopping runs the leave callback, which hides the panel. Queued entries remain and
            // resume when CheckPlay is next called with playback allowed.
            if (_play_task != null)
                _play_task.Stop();
        }
        #endregion
    }
}
