/*
 * Drives an on-screen virtual joystick: a press shows a back plate and a thumb, dragging moves the
 * thumb, and each frame during a drag the thumb's offset from the back becomes a heading for the
 * main role's Move call. Pointer events from the EventSystem set the shared position and flag
 * fields, UpdateBarPos copies the positions onto the two child RectTransforms, and Update reads
 * them to steer. The config's move bar type chooses a back fixed at its initial spot or a floating
 * back that starts under the finger. A short press that never turns into a drag is passed to the
 * scene as a screen touch when the end-drag handler runs.
 */
using System;
using System.Runtime.CompilerServices;
using entity;
using Net;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace mainui
{
    public class MoveBarBehaviour : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
    {
        private RectTransform _root;
        private RectTransform _back;
        private RectTransform _thumb;
        private CanvasGroup _group;
        private bool _is_down;
        private bool _is_draging;
        private float _down_start_time;
        /// <summary>
        /// _init_pos is the resting spot for both parts; _back_pos and _thumb_pos are the current
        /// positions in _root's local space, applied only when UpdateBarPos runs.
        /// </summary>
        private Vector2 _init_pos;
        private Vector2 _back_pos;
        private Vector2 _thumb_pos;

        public bool IsDraging
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _is_draging; }
        }

        public bool IsDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _is_down; }
        }

        /// <summary>
        /// True selects floating mode, where the back plate follows the finger; any other
        /// move_bar_type keeps the back at _init_pos.
        /// </summary>
        public bool BackCanMove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return BaseApp.config.move_bar_type == 1; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Awake()
        {
            base.Awake();
            GameObject obj = base.gameObject;
            _root = (obj.transform as RectTransform);
            _back = (_root.FindChild("back") as RectTransform);
            _thumb = (_root.FindChild("thumb") as RectTransform);
            _group = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(obj);
            _is_down = false;
            _is_draging = false;
            _init_pos = SkillUtils.GetSkillRefinedPosition(156f, 156f, 1);
            _thumb_pos = _back_pos = _init_pos;
            UpdateBarPos();
            // Starts invisible; the fade tween in OnInitializePotentialDrag shows it on press.
            _group.alpha = 0f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateBarPos()
        {
            _back.anchoredPosition = _back_pos;
            _thumb.anchoredPosition = _thumb_pos;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnInitializePotentialDrag(PointerEventData eventData)
        {
            Vector2 localPosPress = eventData.GetLocalPosPress(_root);
            bool flag = !BackCanMove;
            if (flag)
            {
                _back_pos = _init_pos;
                // Fixed mode: the thumb jumps toward the press but is clamped to the drag radius
                // around the fixed back.
                _thumb_pos = LimitDistance(_back_pos, localPosPress);
            }
            else
            {
                _back_pos = localPosPress;
                _thumb_pos = localPosPress;
            }
            UpdateBarPos();
            UTween.Tween(this, "FADE", UTween.ChangeAlpha(_group, 1f, 0.1f, true));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnBeginDrag(PointerEventData eventData)
        {
            _is_draging = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnDrag(PointerEventData eventData)
        {
            // Movement is ignored until OnBeginDrag sets the flag, so pointer motion before a drag
            // is recognised does not steer.
            bool flag = !_is_draging;
            if (flag)
                return;
            Vector2 localPosPress = eventData.GetLocalPosPress(_root);
            flag = !BackCanMove;
            if (flag)
            {
                _thumb_pos = LimitDistance(_back_pos, localPosPress);
            }
            else
            {
                _thumb_pos = localPosPress;
                // Floating mode: the thumb sits under the finger and the back is pulled after it,
                // kept within the drag radius of the finger, so the back trails a long swipe.
                _back_pos = LimitDistance(localPosPress, _back_pos);
            }
            UpdateBarPos();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnEndDrag(PointerEventData eventData)
        {
            // Update calls this with null eventData only while dragging, and that branch never
            // reads eventData.
            bool flag = !_is_draging;
            if (flag)
            {
                // A release within 0.3 seconds of OnPointerDown counts as a tap and goes to the
                // scene at the position from GetPositionYDown.
                flag = !(Time.time - _down_start_time <= 0.3f);
                if (!flag)
                {
                    Vector2 screenPos = eventData.GetPositionYDown();
                    PluginMM.scene.TouchScreen(screenPos);
                }
            }
            else
            {
                _is_draging = false;
            }
            // Fixed mode returns both parts to _init_pos; floating mode snaps the thumb onto the
            // back wherever it was left.
            flag = !BackCanMove;
            if (flag)
                _thumb_pos = _back_pos = _init_pos;
            else
                _thumb_pos = _back_pos;
            UpdateBarPos();
            UTween.Tween(this, "FADE", UTween.ChangeAlpha(_group, 0f, 0.1f, true));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPointerDown(PointerEventData eventData)
        {
            _is_down = true;
            _down_start_time = Time.time;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPointerUp(PointerEventData eventData)
        {
            _is_down = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Update()
        {
            bool flag = !_is_draging;
            if (flag)
                return;
            // If the first canvas is disabled mid-drag the drag is ended, so later frames stop
            // calling Move and the bar resets and fades out.
            flag = ((Behaviour) base.state.firstCanvas).enabled;
            if (!flag)
            {
                OnEndDrag(null);
                return;
            }
            Vector2 vector = _thumb_pos - _back_pos;
            // Dead zone: offsets shorter than 4 units (16 squared) send no move.
            if (vector.sqrMagnitude < 16f)
                return;
            try
            {
                float num = Mathf.Atan2(vector.y, vector.x);
                // Radians to degrees, then to a heading where 0 is up and 90 is right: offset
                // (0,10) gives 90-90=0, offset (10,0) gives 90-0=90.
                num = 90f - num * 57.29578f;
                PluginMM.mainRole.Move(num);
            }
            catch (Exception exception)
            {
                // Exceptions the handler does not report as handled are rethrown with their
                // original stack.
                flag = MyExpception.HandleException(exception);
                if (!flag)
                    throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAlpha(float value)
        {
            _group.alpha = value;
        }

        public RectTransform BackRT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _back; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Vector2 LimitDistance(Vector2 start_pos, Vector2 dst_pos)
        {
            // The 200-unit radius goes through GUIScale.Scale, so the clamp follows UI scaling.
            int limit = GUIScale.Scale(200);
            Vector2 vector = dst_pos - start_pos;
            if (vector.sqrMagnitude > limit * limit)
            {
                // Rescales the offset to exactly the radius in the same direction: with limit 200
                // and offset (300,400), length 500, the factor is 0.4 and the result is start plus
                // (120,160).
                vector *= limit / vector.magnitude;
                dst_pos = start_pos + vector;
            }
            return dst_pos;
        }
    }
}
