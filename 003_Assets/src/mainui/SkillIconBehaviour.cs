/*
 * A main-UI skill button: UpdateUI looks up the skill for this slot from sort_id and slot_pos,
 * sets its icon and lock state and caches its cooldown timing, and Update then redraws the
 * cooldown fill and remaining-time text each frame. The pointer handlers only record the press,
 * and when enable_slide is on they also open a short slide window. Update then decides between a
 * vertical slide that changes target and a press that casts, recasting while the button is held
 * and the cooldown has ended. Update does nothing until UpdateUI has set _sbase and _time_info.
 */
using entity;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using task_guide;
using mygui2;

namespace mainui
{
    class SkillIconBehaviour : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// sort_id and slot_pos select the skill in UpdateUI; slot_pos also picks the guide step in
        /// CheckPlayOpenEffect.
        /// </summary>
        public int sort_id = 0;
        public int slot_pos = 0;
        /// <summary>
        /// When true, pressing does not cast at once; the press first waits out the slide window.
        /// </summary>
        public bool enable_slide = false;

        SkillBase _sbase = null;

        public SkillBase skill_base
        {
            get
            {
                return _sbase;
            }
        }

        /// <summary>
        /// Shared by every icon; it grows on each HitSkill with a skill, before UseSkill runs, so
        /// it counts a cast even when UseSkill throws.
        /// </summary>
        public static int TotalHitCount { get; private set; }

        SkillCoolTimeInfo.TimeInfo _time_info = null;
        bool _is_open = false;
        /// <summary>
        /// Zero means no guide effect is pending; otherwise it is the Time.time after which the
        /// effect may play.
        /// </summary>
        float _time_check_open_effect = 0f;
        Image _icon;
        Image _cd;
        Text _text;
        GameObject _lock;
        bool _is_down;
        bool _slide_check;
        float _slide_start_time;
        Vector2 _slide_start_pos;
        Vector2 _slide_now_pos;
        float _time_last_hit;
        ArrowTipPanel _tip_panel;

        /// <summary>
        /// Hides the icon when the slot has no skill or there is no main role; otherwise it caches
        /// timing, open state and sprite.
        /// </summary>
        public void UpdateUI(int role_level)
        {
            ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
            _sbase = PluginMM.skill.model.GetSlotList(sort_id, slot_pos);
            if (_sbase == null || main_role == null)
            {
                Show(false);
                return;
            }

            _time_info = main_role.GetSkillTimeInfo().GetInfo(_sbase);
            // For example, role level 10 against open_level 12 leaves the skill locked, and the
            // pointer handlers ignore it.
            _is_open = role_level >= _sbase.open_level;
            if (_is_open && PluginMM.skill.model.IsReallySkill(_sbase))
            {
                _time_check_open_effect = Time.time + 0.5f;
            }

            Show(true);
            string file;
            // A sort_id of 0 marks an empty slot; a picture above 1 replaces the default name, so
            // picture 3 loads "skillicon_slot/3".
            if (_sbase.sort_id != 0)
            {
                file = "skillicon/" + _sbase.picture;
            }
            else
            {
                string text = "mainui_skill_empty1";
                if (PluginMM.mainRole.IsGanRan())
                {
                    text = "mainui_skill_empty2";
                }
                if (_sbase.picture > 1)
                {
                    text = _sbase.picture.ToString();
                }
                file = "skillicon_slot/" + text;
            }

            mygui_ext.SetSprite(_icon, file);

            // Without a lock child the method stops here, so the lock label and _text are left
            // untouched.
            if (_lock == null)
            {
                return;
            }
            _lock.SetActive(!_is_open);
            if (_is_open)
            {
                return;
            }
            // The lock label shows the level needed; _text is cleared only for a locked skill.
            mygui_ext.SetChildTextByArgs(_lock, "text", _sbase.open_level);

            if (_text != null)
            {
                _text.text = null;
            }
        }

        private void Show(bool bShow)
        {
            // The fade component is added on first use, so Show works on a fresh object.
            CanvasGroupAlpha v = GameObjectUtils.GetOrCreateComponent<CanvasGroupAlpha>(gameObject);
            v.PlayEffect(bShow, bShow, 8f);
        }

        public void SetAlpha(float alpha)
        {
            CanvasGroup group = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(gameObject);
            if (group == null)
            {
                return;
            }
            group.alpha = alpha;
        }

        protected override void Awake()
        {
            base.Awake();
            _icon = mygui_ext.FindChild<Image>(gameObject, "icon", false, true);
            _lock = mygui_ext.FindChild(gameObject, "panel_lock", false, false);
            _cd = mygui_ext.FindChild<Image>(gameObject, "img_cd", false, true);
            _text = mygui_ext.FindChild<Text>(gameObject, "text", false, false);
        }

        /// <summary>
        /// Hides the tip so it does not stay on screen after the icon is disabled.
        /// </summary>
        protected override void OnDisable()
        {
            base.OnDisable();
            HideSkillTip();
        }

        /// <summary>
        /// Counts down to self_end: 3.4 s left gives "3", 0.46 s gives "0.5", and an expired or
        /// non-positive self_end gives an empty string.
        /// </summary>
        private string GetRemainText()
        {
            float v;
            string text;
            if (_time_info.self_end <= 0f)
            {
                text = "";
            }
            else
            {
                v = _time_info.self_end - Time.time;
                if (v >= 1f)
                {
                    text = v.ToString("f0");
                }
                else
                {
                    if (v >= 0f)
                    {
                        text = v.ToString("f1");
                    }
                    else
                    {
                        text = "";
                    }
                }

            }
            return text;
        }


        private void Update()
        {
            if (_sbase == null)
            {
                return;
            }
            if (_time_info == null)
            {
                return;
            }
            Single single = Time.time;
            Single single1;
            Single single2;
            Single single3;
            Single progress;
            Vector2 vector2;
            if (!_is_open)
            {
                return;
            }

            // With start 10, end 14 and time 11, progress is 0.25 and the fill is 0.75; if end is
            // not after start, progress stays 1 and the fill is empty.
            progress = 1f;
            single1 = _time_info.end - _time_info.start;
            if (single1 > 0f)
            {
                progress = Mathf.Clamp01((single - _time_info.start) / single1);
            }
            _cd.fillAmount = (1f - progress);

            if (_text != null)
            {
                _text.text = GetRemainText();
            }

            // The slide window lasts 0.1 s (0.2 s in the editor). A drag of at least the scaled 50
            // units inside it fires a slide and cancels the press. Once the window expires, the
            // press is handled as a hold below.
            if (_is_down && _slide_check)
            {
                single2 = single - _slide_start_time;
                single3 = Application.isEditor ? 0.2f : 0.1f;
                if (single2 > single3)
                {
                    _slide_check = false;
                }
                else
                {
                    vector2 = _slide_now_pos - _slide_start_pos;
                    if (vector2.magnitude >= GUIScale.Scale(50))
                    {
                        _slide_check = false;
                        _is_down = false;
                        HitSlide(vector2);
                    }
                }
            }

            // A held press recasts once the cooldown is full and more than 0.1 s have passed since
            // the last hit.
            if (_is_down && !_slide_check)
            {
                if (progress == 1f && single - _time_last_hit > 0.1f)
                {
                    HitSkill();
                }
            }

            CheckPlayOpenEffect();
        }

        /// <summary>
        /// Exceptions go to MyExpception.HandleException and are rethrown only when it returns
        /// false.
        /// </summary>
        private void HitSkill()
        {
            if (_sbase != null)
            {
                TotalHitCount++;

                _time_last_hit = Time.time;
                TweenUtils.PlayPress(this);
                HideSkillTip();
                try
                {
                    PluginMM.mainRole.UseSkill(_sbase.id);
                    return;
                }
                catch (Exception exception)
                {
                    if (!MyExpception.HandleException(exception))
                    {
                        throw;
                    }
                }
            }
        }

        private void HitSlide(Vector2 offset)
        {
            try
            {
                // Screen y grows upward, so a downward or flat drag selects the next target and an
                // upward drag selects the last one.
                if (offset.y <= 0)
                {
                    PluginMM.mainRole.SelectNextTarget();
                    return;
                }
                else
                {
                    PluginMM.mainRole.SelectLastTarget();
                    return;
                }
            }
            catch (Exception exception)
            {
                if (!MyExpception.HandleException(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Without sliding, the press casts at once and _is_down stays set, so Update keeps
        /// recasting while the button is held.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (!_is_open)
            {
                return;
            }
            _is_down = true;
            if (enable_slide)
            {
                _slide_check = true;
                _slide_start_time = Time.time;
                _slide_start_pos = eventData.position;
                _slide_now_pos = _slide_start_pos;
            }
            else
            {
                _slide_check = false;
                HitSkill();
            }
        }

        /// <summary>
        /// A release while the slide window is still open counts as a tap and casts here. If Update
        /// already closed the window, the release only clears the press.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            if (!_is_down)
            {
                return;
            }
            _is_down = false;
            if (!_slide_check)
            {
                return;
            }
            _slide_check = false;
            HitSkill();
        }

        /// <summary>
        /// The drag position is tracked only during the slide window, and Update reads it there.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            if (!_is_down || !_slide_check)
            {
                return;
            }
            _slide_now_pos = eventData.position;
        }

        private void CheckPlayOpenEffect()
        {
            GuideId v;
            GameObject gameObject;
            SimpleEffect v1;
            if (!_is_open)
            {
                return;
            }
            // Slot 1 never plays the guide effect.
            if (slot_pos == 1)
            {
                return;
            }
            if (_time_check_open_effect == 0f)
            {
                return;
            }
            if (Time.time < _time_check_open_effect)
            {
                return;
            }
            // Guide steps are numbered from 37 by slot, so slot_pos 3 maps to GuideId 39.
            v = (GuideId)(37 + (slot_pos - 1));
            if (GuideManager.IsComplete(v))
            {
                _time_check_open_effect = 0f;
                return;
            }
            gameObject = base.gameObject;
            // When the scene or UI blocks input, the method returns without clearing the timer, so
            // it tries again next frame.
            if (!PluginMM.scene.CurrentBehavior.CanAction())
            {
                return;
            }
            if (!UIManager.IsCanInput(gameObject))
            {
                return;
            }
            // The arrow is attached to the icon. Clearing the timer and completing the guide step
            // afterward means it plays only once.
            v1 = BaseApp.simpleEffect.AddEffect("uieffect/FX_UI_Guidelines_GuidelinesArrow_03", Vector3.zero, 0f, 5f, null, gameObject.transform, null, true, false);
            ShowSkillTip();
            _time_check_open_effect = 0f;
            GuideManager.SetComplete(v);
        }

        /// <summary>
        /// The tip text is keyed by skill id; a missing key logs an error and shows nothing. A
        /// found tip appears after a 3 s delay.
        /// </summary>
        private void ShowSkillTip()
        {
            string str;
            RectTransform v;
            string text;
            HideSkillTip();
            str = "mainui_skilltip_" + _sbase.id;
            if (!Lang.Contains(str))
            {
                Log.LogError("Finding skill tip {0} failed.", str);
                return;
            }
            v = base.gameObject.transform as RectTransform;
            text = Lang.GetString(str);
            _tip_panel = new ArrowTipPanel();
            _tip_panel.SetInfo(v, ArrowType.Right, text, null, false, true, false, true);
            _tip_panel.DelayShow(3f);
        }

        /// <summary>
        /// Clearing the reference makes later calls do nothing until a new tip is created.
        /// </summary>
        private void HideSkillTip()
        {
            if (_tip_panel != null)
            {
                _tip_panel.Hide();
                _tip_panel = null;
            }
        }

    }
}
