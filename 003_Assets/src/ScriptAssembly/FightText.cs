/*
 * Floating fight text that shows its animation once and then asks its panel to destroy it once the
 * clip length has passed. Each enabled instance sits in a shared static list. PlayOnce with a
 * nonzero sort id pushes recent texts of the same id and type upward to stack them. UpdatePos
 * keeps the text over obj through the panel, and it relies on PlayOnce having set _rt first.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using mygui2;

class FightText : UIBehaviour
{
    public string anim_type;
    public FightTextPanel panel;
    public ObjBehaviour obj;
    int _sort_id;
    int _sort_type;
    float _time_start;
    float _time_end;
    RectTransform _rt;
    public static List<FightText> all_list = new List<FightText>();
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSpriteList(List<Sprite> list)
    {
        // A missing "sl" child is skipped here, unlike the two-list overload below.
        SpriteList sl = mygui_ext.FindChild<SpriteList>(gameObject, "sl", false, false);
        if (sl != null)
            sl.SetSpriteList(list);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSpriteList(List<Sprite> list1, List<Sprite> list2)
    {
        SpriteList sl = mygui_ext.FindChild<SpriteList>(gameObject, "sl1", false, true);
        sl.SetSpriteList(list1);
        SpriteList sl2 = mygui_ext.FindChild<SpriteList>(gameObject, "sl2", false, true);
        sl2.SetSpriteList(list2);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlayOnce(int sort_id, int sort_type)
    {
        // Falls back to one second when no clip is found.
        float duration = 1f;
        Animation anim = GameObjectUtils.FindAnimWithClip(gameObject);
        bool has_anim = anim != null;
        if (has_anim)
        {
            duration = anim.clip.length;
        }
        else
        {
            GameObjectUtils.DumpTree(gameObject.transform);
            Log.LogError("Fight anim not find anim clip! {0}", gameObject);
        }
        gameObject.SetActive(true);
        _time_end = Time.time + duration;
        // A zero sort id skips stacking and leaves this text out of later stacking by other texts.
        if (sort_id != 0)
        {
            _sort_id = sort_id;
            _sort_type = sort_type;
            _time_start = Time.time;
            DoSort();
        }
        _rt = transform as RectTransform;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdatePos()
    {
        Vector2 pos;
        if (obj == null)
            return;
        // The position is left unchanged when the panel cannot map obj.
        if (!panel.CalculateLocalPos(obj, out pos))
            return;
        _rt.anchoredPosition = pos;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        bool is_waiting;
        // A zero _time_end counts as waiting, so the text stays until something sets it again.
        if (_time_end > 0)
            is_waiting = Time.time < _time_end;
        else
            is_waiting = true;
        if (is_waiting)
            return;
        // Outside debug mode, zeroing _time_end makes later frames return early instead of calling
        // DestroyFightText again.
        if (!panel.DebugMode)
            _time_end = 0;
        panel.DestroyFightText(this);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnEnable()
    {
        base.OnEnable();
        all_list.Add(this);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnDisable()
    {
        all_list.Remove(this);
        base.OnDisable();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoSort()
    {
        // Example: A shown at 10.0 and B at 10.5 with the same id and type moves A up 20. Then C
        // at 11.2 moves B (0.7 passed) but not A (1.2 passed).
        float now = Time.time;
        Vector2 offset = new Vector2(0f, 20f);
        foreach (FightText ft in all_list)
        {
            if (ft == this)
                continue;
            if (ft == null)
                continue;
            bool is_sametype = ft._sort_id == _sort_id && ft._sort_type == _sort_type;
            if (!is_sametype)
                continue;
            float passed = now - ft._time_start;
            if (passed <= 1f)
            {
                RectTransform rt = ft.transform as RectTransform;
                rt.anchoredPosition += offset;
            }
        }
    }
}
