/*
 * Animates a row of icons that open and close separately and lays them out side by side. An icon
 * opens by first growing in width to make room and then sliding in along y, and closes by running
 * the same steps backward. The property setters, OpenIcon and Expand raise a shared moving flag.
 * Update, called once per frame, advances the animations, recomputes each icon's offset and the
 * row width, and returns true until everything has settled. GetRect and GetBorderRect pass those
 * local rectangles through PosRect, which applies the expand rate, flips, axis swap and position.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class AnimIconGroup
{
    enum State
    {
        Closed = 0,
        Closing = 1,
        Opened = 2,
        Opening = 3,
    }
    /// <summary>
    /// Per-icon animation state: width runs from 0 to the icon width, y runs from minus the icon
    /// height up to 0, and visible is 0 while only width changes, 1 while sliding and 2 when fully
    /// open.
    /// </summary>
    class Icon
    {
        public bool open;
        public int visible;
        public State state;
        public float x;
        public float y;
        public float width;
    }
    Icon[] _icons;
    int _icon_width;
    int _icon_height;
    int _icon_gap;
    float _speed;
    /// <summary>
    /// Raised by anything that changes layout; Update does no work while it is false and clears it
    /// at the start of each pass.
    /// </summary>
    bool _is_moving;

    float _width;
    Vector2 _pos;
    bool _flipX;
    bool _flipY;
    bool _swapXY;
    easing.EaseFunc _expand_func;
    float _expand_time0;
    float _expand_duration;
    float _expand_rate0;
    float _expand_rate1;
    /// <summary>
    /// Current expand factor between 0 and 1 that scales icon offsets in PosRect; Expand eases it
    /// from _expand_rate0 to _expand_rate1.
    /// </summary>
    float _expand_rate;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(int icon_count, int icon_width, int icon_height, int icon_gap, float speed)
    {
        _icons = new Icon[icon_count];
        for (int i = 0; i < icon_count; ++i) {
            _icons[i] = new Icon();
            _icons[i].state = State.Closed;
            // Icons start slid one icon height below the row with zero width, which matches the
            // Closed state.
            _icons[i].y = -icon_height;
        }
        _expand_rate = 1.0f;
        _icon_width = icon_width;
        _icon_height = icon_height;
        _icon_gap = icon_gap;
        _speed = speed;
        _width = 0.0f;
        _is_moving = false;
    }

    public Vector2 Pos
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _pos; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _pos = value;
            _is_moving = true;
        }
    }

    public bool FlipX
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _flipX; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _flipX = value;
            _is_moving = true;
        }
    }

    public bool SwapXY
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _swapXY; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _swapXY = value;
            _is_moving = true;
        }
    }

    public bool FlipY
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _flipY; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _flipY = value;
            _is_moving = true;
        }
    }

    /// <summary>
    /// Setting speed does not raise the moving flag, so it only takes effect on the next Update
    /// that does work.
    /// </summary>
    public float Speed
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _speed; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _speed = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool OpenIcon(int id, bool open)
    {
        Icon icon = _icons[id];
        bool chg = false;
        // Returns false when the request matches the current target. A reversed request
        // mid-animation keeps the current width and y, so the icon turns back from where it is.
        bool same = (icon.open == open);
        if (!same) {
            icon.open = open;
            icon.state = (open ? State.Opening : State.Closing);
            _is_moving = true;
            chg = true;
        }
        return chg;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FlipOpenState(int id)
    {
        Icon icon = _icons[id];
        OpenIcon(id, !icon.open);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsOpen(int id)
    {
        Icon icon = _icons[id];
        return icon.open;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsVisible(int id)
    {
        Icon icon = _icons[id];
        // True once the width has fully grown and the icon has started sliding in (visible 1 or
        // 2).
        return icon.visible > 0;
    }

    /// <summary>
    /// 相对图标容器的位置，以控件原点为坐标原点
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Rect GetRect(int id)
    {
        var icon = _icons[id];
        var rc = new Rect(icon.x, icon.y, icon.width, _icon_height);
        return PosRect(rc);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Rect GetBorderRect()
    {
        Rect rc = new Rect(0, 0, _width, _icon_height);
        return PosRect(rc);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    Rect PosRect(Rect rc)
    {
        // Offsets shrink toward 0 with the expand rate, e.g. an icon at x 48 with rate 0.5 moves
        // to 24.
        rc.x *= _expand_rate;// 动画范围
        if (_flipX) {
            // When flipped, the row ends at the origin and extends left by the scaled row width.
            rc.x -= _width * _expand_rate;
        } else {
            // Otherwise, at rate 0 every icon collapses to one icon width left of the origin, and
            // at rate 1 no shift is applied.
            rc.x -= _icon_width * (1.0f - _expand_rate);
        }
        if (_flipY)
            rc.y = -rc.yMax;
        if (_swapXY)
            rc = Rect.MinMaxRect(rc.yMin, rc.xMin, rc.yMax, rc.xMax);
        rc.x += _pos.x;
        rc.y += _pos.y;
        return rc;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Expand(bool bShow, easing.EaseFunc easeFunc, float duation)
    {
        _expand_rate1 = bShow ? 1 : 0;
        _expand_rate0 = _expand_rate;
        // Duration scales with the remaining distance, so going from rate 0.25 to 1 with duration
        // 0.4 takes 0.3. A call that changes nothing gets duration 0 and finishes on the next
        // Update.
        duation *= Mathf.Abs(_expand_rate1 - _expand_rate0);
        _expand_func = easeFunc;
        _expand_time0 = Time.time;
        _expand_duration = duation;
        _is_moving = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Update()
    {
        if (!_is_moving)
            return false;
        _is_moving = false;
        float y = 0;
        // Width and y both advance by this amount each frame, so speed is in layout units per
        // second.
        float dt = Time.deltaTime * _speed;
        foreach (var icon in _icons) {
            if (icon.state == State.Closed)
                continue;
            switch (icon.state) {
                case State.Opening:
                    if (icon.width < _icon_width) {
                        icon.visible = 0;
                        icon.width += dt;
                        if (icon.width > _icon_width)
                            icon.width = _icon_width;
                    } else if (icon.y < 0) {
                        icon.visible = 1;
                        icon.y += dt;
                        if (icon.y > 0)
                            icon.y = 0;
                    } else {
                        // Reached only on a pass after both width and y were clamped, and the flag
                        // stays raised, so one more Update runs.
                        icon.visible = 2;
                        icon.state = State.Opened;
                    }
                    _is_moving = true;
                    break;
                case State.Closing:
                    if (icon.y > -_icon_height) {
                        icon.visible = 1;
                        icon.y -= dt;
                        if (icon.y < -_icon_height)
                            icon.y = -_icon_height;
                    } else if (icon.width > 0.0f) {
                        icon.visible = 0;
                        icon.width -= dt;
                        if (icon.width < 0.0f)
                            icon.width = 0.0f;
                    } else {
                        // Width is already 0 here, so the closed icon adds nothing to the running
                        // offset and later passes skip it.
                        icon.visible = 0;
                        icon.state = State.Closed;
                    }
                    _is_moving = true;
                    break;
            }
            icon.x = y;
            y += icon.width;
            // The gap scales with the width fraction, so a half-grown icon adds half a gap. With
            // width 40 and gap 8, two open icons sit at x 0 and 48.
            y += _icon_gap * (icon.width / _icon_width);
        }
        if (_expand_func != null) {
            _is_moving = true;
            float t = Time.time - _expand_time0;
            if (t < _expand_duration) {
                float di = _expand_rate1 - _expand_rate0;
                // The easing function takes elapsed time, start value, change and duration.
                _expand_rate = _expand_func(t, _expand_rate0, di, _expand_duration);
            } else {
                _expand_rate = _expand_rate1;
                _expand_func = null;
            }
        }
        _width = y;
        if (_width > 0.0f)
            _width -= _icon_gap;
        return _is_moving;
    }
}
