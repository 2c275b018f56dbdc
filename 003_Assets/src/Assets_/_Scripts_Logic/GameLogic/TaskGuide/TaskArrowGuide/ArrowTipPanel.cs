/*
 * Shows a newbie-guide hint that points at a target RectTransform with up to three parts: a text
 * box with a directional arrow, a particle effect at the target's centre, and a sprite that slides
 * along an offset. Callers configure it with SetInfo while it is hidden, then optionally call
 * SetMoveInfo. OnShow finds the child objects, sets the box pivot and shake direction, and forces
 * a first placement. Every frame, UpdatePos hides all parts while the target is null or cannot
 * take input, recomputes placement only when the target moves, and restarts the effect whenever it
 * has stopped. The moving sprite starts only after the effect's init callback has run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace task_guide
{
    /// <summary>
    /// 箭头提示面板
    /// </summary>
    class ArrowTipPanel : mygui2.MyPanel2
    {
        [mygui2.UIDontClear]
        RectTransform _target;
        [mygui2.UIDontClear]
        GameObject _lock_input;
        ArrowType _type;
        string _msg;
        bool _check_input;  // 检查 target 可否被输入,例如在对话框前,引导箭头提示面板应该关闭
        bool _show_text;
        bool _show_eft;
        bool _show_arrow;
        /// <summary>
        /// Null means no moving sprite; InitEffect reads this to choose between showing the
        /// particle and driving the sprite.
        /// </summary>
        Vector3? _move_offset = null;

        Transform _root;
        RectTransform _box_rt;
        PosShakeAnim _anim;

        Transform _eft_t;
        SimpleEffect _eft;
        RectTransform _move_rt;
        /// <summary>
        /// World position of the target at the last placement, so unchanged frames skip the bounds
        /// calculation.
        /// </summary>
        Vector3 _last_pos;
        bool _arrow_visible;
        bool _has_init_move = false;
        /// <summary>
        /// Unscaled start time of the sprite's one-second loop.
        /// </summary>
        float _move_time_start;

        public override void OnCollectDepends(ResPack pack)
        {
            pack.AddItems(PathConfig.ItemTipArrow);
        }

        public void SetInfo(
        RectTransform target,
        ArrowType type,
        string msg,
        GameObject lock_input = null,
        bool bShow = false,
        bool check_input = true,
        bool show_eft = true,
        bool show_arrow = true)
        {
            // OnShow reads the fields set here, so they must be in place before the panel is
            // shown.
            Assert.AssertTrue(!this.IsShow);
            this._target = target;
            this._lock_input = lock_input;
            this._type = type;
            this._msg = msg;
            this._show_text = !String.IsNullOrEmpty(msg);
            this._check_input = check_input;
            this._show_eft = show_eft;
            this._show_arrow = show_arrow;
            // Clears any earlier offset, so SetMoveInfo has to be called after SetInfo.
            this._move_offset = null;
            this._has_init_move = false;

            // With bShow false the panel stays hidden until the caller shows it.
            if (bShow == false)
                return;
            this.Show();
        }

        public void SetMoveInfo(Vector2 offset)
        {
            this._move_offset = offset;
        }

        public RectTransform GetTarget()
        {
            return _target;
        }

        public bool IsArrowVisible
        {
            get { return _arrow_visible; }
        }

        protected override void OnShow()
        {
            this._root = gameObject.transform;
            Transform box = this._root.FindChild("GOBoxWithText");
            GameObject a = box.gameObject;
            Vector2 pivot;
            Vector3 offset;

            Log.LogInfo("xxx create ArrowTipPanel,frame={0}", Time.frameCount);

            bool bShowText = this._show_text;
            bool bShowEft = this._show_eft;

            if (bShowText)
            {
                this._box_rt = box as RectTransform;
                this._anim = this._box_rt.GetComponent<PosShakeAnim>();
                mygui_ext.SetActive(a,
                          "GOArrowUp",
                          _show_arrow && this._type == ArrowType.Up,
                          true);
                mygui_ext.SetActive(a,
                          "GOArrowLeft",
                          _show_arrow && this._type == ArrowType.Left,
                          true);
                mygui_ext.SetActive(a,
                          "GOArrowRight",
                          _show_arrow && this._type == ArrowType.Right,
                          true);
                mygui_ext.SetActive(a,
                          "GOArrowDown",
                          _show_arrow && this._type == ArrowType.Down,
                          true);

                // The pivot is set on the side the arrow points from, and UpdatePos places that
                // pivot at the matching edge of the target. For Up, a target with min (100,200)
                // and size (50,40) puts the box's top centre at (125,200), just below the target.
                pivot = Vector2.zero;
                offset = Vector3.zero;
                if (this._type == ArrowType.Up)
                {
                    pivot = new Vector2(0.5f, 1f);
                    offset = new Vector3(0, -1f, 0);
                }
                else if (this._type == ArrowType.Down)
                {
                    pivot = new Vector2(0.5f, 0f);
                    offset = new Vector3(0, 1f, 0);
                }
                else if (this._type == ArrowType.Left)
                {
                    pivot = new Vector2(0f, 0.5f);
                    offset = new Vector3(1f, 0, 0);
                }
                else if (this._type == ArrowType.Right)
                {
                    pivot = new Vector2(1f, 0.5f);
                    offset = new Vector3(-1f, 0, 0);
                }
                this._box_rt.pivot = pivot;

                // The shake moves 10 units along the arrow's direction, for example (0,-10) for
                // Up.
                this._anim.offset = offset * 10f;
                this._anim.use_real_time = true;

                mygui_ext.SetText(a, "GOText", this._msg);
            }
            else
            {
                // Without text, _box_rt and _anim stay unassigned; UpdatePos only touches them
                // when _show_text is set.
                a.SetActive(false);
            }

            if (bShowEft)
            {
                // _eft_t is only looked up when the effect is enabled. UpdateMove also depends on
                // it, and that works because InitEffect only runs for an added effect.
                this._eft_t = this._root.FindChild("GOEffect");
            }
            // The sprite is always looked up but stays hidden until InitEffect sets
            // _has_init_move.
            this._move_rt = this._root.FindChild("GONewbieZhiyinxian") as RectTransform;

            // Forced so the first placement happens even if the target sits at the default
            // _last_pos.
            this.UpdatePos(true);
        }

        protected override void OnHide()
        {
            // A null root makes a late InitEffect callback do nothing after the panel is hidden.
            this._root = null;
            this._arrow_visible = false;
        }

        protected override void OnUpdate()
        {
            this.UpdatePos(false);
        }

        void UpdatePos(bool force_update)
        {
            bool bShowText = this._show_text;
            bool bShowEft = this._show_eft;

            // Visible only with a target that can currently take input, unless _check_input is
            // off.
            this._arrow_visible = this._target != null && (!this._check_input || mygui2.UIManager.IsCanInput(this._target.gameObject));
            if (bShowText)
            {
                mygui_ext.SetActiveIfNeed(this._box_rt.gameObject, this._arrow_visible);
            }
            if (bShowEft)
            {
                mygui_ext.SetActiveIfNeed(this._eft_t.gameObject, this._arrow_visible);
            }
            mygui_ext.SetActiveIfNeed(this._move_rt.gameObject, this._arrow_visible && this._has_init_move);

            if (!this._arrow_visible)
                return;

            // The input lock is reapplied on every visible frame.
            if (this._lock_input != null)
            {
                mygui2.UIManager.LockInput(this._lock_input);
            }

            // Only a change of the target's world position triggers re-placement; a resize in
            // place does not.
            if (force_update || this._last_pos != this._target.position)
            {
                this._last_pos = this._target.position;
                // The target's bounds expressed in the panel root's local space.
                Bounds relativeRectTransformBounds = UnityEngine.ugui_ext.CalculateRelativeRectTransformBounds(this._root, this._target);
                if (bShowText)
                {
                    Vector2 vector = this._box_rt.pivot;
                    Vector2 anchoredPosition = Vector2.zero;
                    anchoredPosition.x = relativeRectTransformBounds.min.x + relativeRectTransformBounds.size.x * (1f - vector.x);
                    anchoredPosition.y = relativeRectTransformBounds.min.y + relativeRectTransformBounds.size.y * (1f - vector.y);
                    this._box_rt.anchoredPosition = anchoredPosition;
                    // Restarts the shake from the new position.
                    this._anim.Reset();
                }
                if (bShowEft)
                {
                    Vector3 center = relativeRectTransformBounds.center;
                    this._eft_t.localPosition = new Vector3(center.x, center.y, 0f);
                }
            }

            // Re-adds the effect under _eft_t whenever there is none or it has stopped, so it
            // keeps playing while visible.
            if (bShowEft && (this._eft == null || this._eft.IsStopped))
            {
                this._eft = BaseApp.simpleEffect.AddEffect(
                    PathConfig.ItemTipArrow,
                    Vector3.zero,
                    0f,
                    0f,
                    null,
                    this._eft_t,
                    null,
                    true,
                    true);
                this._eft.OnInitEffect = this.InitEffect;
            }

            this.UpdateMove();
        }

        void InitEffect(GameObject go)
        {
            if (this._root == null)
                return;
            ParticleSystem particle = mygui_ext.FindChild<ParticleSystem>(go, "Particle System", false, true);
            // With no offset the particle plays normally. With an offset, the particle is hidden
            // and its texture is copied to the sprite's RawImage instead.
            bool bNeedShow = this._move_offset != null;
            if (!bNeedShow)
            {
                mygui_ext.SetActiveIfNeed(particle.gameObject, true);
                return;
            }
            mygui_ext.SetActiveIfNeed(particle.gameObject, false);
            RawImage rawImage = this._move_rt.GetComponent<RawImage>();
            if (rawImage)
            {
                rawImage.texture = (particle.renderer.sharedMaterial.mainTexture as Texture2D);
            }
            this._move_rt.pivot = new Vector2(0.36f, 0.95f);
            this._has_init_move = true;
            this._move_time_start = Time.unscaledTime;
        }

        void UpdateMove()
        {
            if (!this._has_init_move)
                return;
            Vector3 localPosition = this._eft_t.localPosition;
            Vector3 to = localPosition + this._move_offset.Value;
            // t cycles from 0 to 1 each second. At 2.3 s elapsed, t is 0.3, so the sprite sits 30%
            // of the way from the effect toward effect plus offset, then jumps back at each whole
            // second.
            float t = (Time.unscaledTime - this._move_time_start) % 1f;
            Vector3 anchoredPosition = Vector3.Lerp(localPosition, to, t);
            this._move_rt.anchoredPosition = anchoredPosition;
        }
    }
}
