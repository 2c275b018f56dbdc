/*
 * Shows scrolling chat messages across up to 20 horizontal lanes, fed by the chat model's
 * EventTanmu while the panel is shown. Incoming text takes a random free lane, or waits in
 * _waiting_text until OnUpdate sees a free lane. Each item is cloned from a hidden template or
 * reused from a cache. OnUpdate moves every item left at 150 units per second, frees its lane once
 * the item has passed its own width, and returns it to the cache after it also passes the screen
 * width. OnShow must run before items arrive, since it fills the lane list and subscribes to the
 * event; OnHide unsubscribes and destroys every object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;

class TanmuPanel : MyPanel2
{
    /// <summary>
    /// One live scrolling item; y_pos holds its lane index, or -1 once the lane has been handed
    /// back, so the lane is never freed twice.
    /// </summary>
    private class MovingItem
    {
        public GameObject go;
        public RectTransform trans;
        public int y_pos;
    }

    /// <summary>
    /// 用于检测玩家是否在输入
    /// </summary>
    public InputField _input;

    GameObject _example;
    RectTransform _example_rect;
    bool _has_input;
    bool _is_show;

    List<string> _waiting_text = new List<string>();
    List<MovingItem> _moveing_items = new List<MovingItem>();
    List<GameObject> _caches = new List<GameObject>();
    /// <summary>
    /// Free lane indices; a lane leaves this list when an item spawns on it and returns when that
    /// item has scrolled far enough or is cleared.
    /// </summary>
    List<int> _valid_y_pos = new List<int>();

    /// <summary>
    /// Scratch list so items are released after the loop over _moveing_items, because
    /// ReleasMovingItem removes entries from that list.
    /// </summary>
    List<MovingItem> _tmp_remove = new List<MovingItem>();

    public static TanmuPanel ShowTanmu()
    {
        var p = new TanmuPanel();
        p.Show();
        return p;
    }

    protected override void OnInit()
    {
        _input = FindChild<InputField>("format_input", false, true);
        _input.characterLimit = 30;

        _example = FindChild("moving_tanmu", false, true);

        _example_rect = _example.transform as RectTransform;

        // The template stays hidden; clones are activated one by one in AddMoveingItem.
        _example.SetActive(false);
    }

    public void HideInput()
    {
        // 面板不可见时只清除输入标记，否则关闭输入框
        bool is_show = !Visible ;
        if (is_show)
        {
            _has_input = false;
            return;
        }

        SetActive("input_root", false);
    }

    protected override void OnChange(string id)
    {
        // 弹幕开关切换
        if (id != "default/toggle_switch")
            return;

        var t = FindChild<Toggle>("default/toggle_switch", false, true);
        _is_show = t.isOn;

        if (_is_show)
            return;

        // 清空在等待的
        _waiting_text.Clear();

        // 移除当前正在显示的所有弹幕
        _tmp_remove.Clear();
        if (_moveing_items.Count > 0)
        {
            foreach (var i in _moveing_items)
            {
                _tmp_remove.Add(i);
            }
        }
        // Lanes still held (y_pos >= 0) go back to the free list; items that already freed theirs
        // carry -1 and are skipped, so no lane is added twice.
        foreach (var i in _tmp_remove)
        {
            if (i.y_pos >= 0)
                _valid_y_pos.Add(i.y_pos);
            ReleasMovingItem(i);
        }
        _tmp_remove.Clear();
    }

    protected override void OnShow()
    {
        // 输入框显示
        if (!_has_input)
        {
            SetActive("input_root", false);
        }
        SetActive("input_root", true);

        _is_show = true;
        var t = FindChild<Toggle>("default/toggle_switch", false, true);
        t.isOn = _is_show;

        // 注册弹幕事件
        PluginMM.chat_sys.model.EventTanmu += AddText;

        _input.text = "";

        // Lanes are rebuilt on each show, giving 20 lanes numbered 0 to 19.
        _valid_y_pos.Clear();
        for (int i = 0; i < 20; i++)
        {
            _valid_y_pos.Add(i);
        }
    }

    protected override void OnHide()
    {
        // 面板隐藏时，需要保存是否有输入行为
        _has_input = true;

        // 注销弹幕事件
        PluginMM.chat_sys.model.EventTanmu -= AddText;

        // Hiding destroys cached and moving objects instead of keeping them, so the next show
        // starts with empty pools.
        foreach (var i in _caches)
        {
            UnityEngine.Object.DestroyImmediate(i);
        }
        _caches.Clear();

        // 清空在等待的
        _waiting_text.Clear();

        _valid_y_pos.Clear();

        // 销毁当前正在显示的所有弹幕
        foreach (var i in _moveing_items)
        {
            UnityEngine.Object.DestroyImmediate(i.go);
        }
        _moveing_items.Clear();
    }

    /// <summary>
    /// 添加弹幕
    /// </summary>
    /// <param name="text"></param>
    public void AddText(string text)
    {
        // 如果没有显示，就不添加
        if (!_is_show)
        {
            return;
        }

        // 空字符串不添加
        if (string.IsNullOrEmpty(text))
            return;

        // 如果没有空位存放弹幕，就去等待
        bool b = _valid_y_pos.Count <= 0;
        if (b)
        {
            _waiting_text.Add(text);
            return;
        }

        AddMoveingItem(text);
    }

    /// <summary>
    /// 加一个滚动中的弹幕
    /// </summary>
    /// <param name="text"></param>
    void AddMoveingItem(string text)
    {
        // 弹幕行的位置
        int y_index = GetValidPos();
        // GetValidPos returns -1 only when no lane is free.
        if (y_index < 0)
        {
            Log.LogError("弹幕显示依赖的资源出错");
            return;
        }

        // 获取一个展示的对象
        GameObject ins = null;
        // Reuse the oldest cached object when one exists; otherwise clone the hidden template.
        bool b = _caches.Count <= 0;
        if (b)
        {
            ins = Object.Instantiate(_example) as GameObject;
        }
        else
        {
            ins = _caches[0];
            _caches.RemoveAt(0);
        }

        // 设置文本
        ins.SetText(text);

        // 设置挂接到和样例一样的父节点下
        ins.transform.parent = _example.transform.parent;

        // 设置位置和旋转角度
        var rect = ins.transform as RectTransform;

        // 先置于右侧屏幕出生
        rect.localPosition = _example_rect.localPosition;
        rect.rotation = _example_rect.rotation;
        rect.localScale = Vector3.one;
        
        // 进行滚动的移动位置
        var pos = rect.anchoredPosition;
        // Lanes are 24 units apart going downward: lane 0 sits at y 0, lane 3 at y -72.
        pos.y = y_index * -1.0f * 24;
        rect.anchoredPosition = pos;
        
        // 放入滚动列表
        var item = new MovingItem()
        {
            go = ins,
            trans = rect,
            y_pos = y_index,
        };
        _moveing_items.Add(item);

        // 展示
        ins.SetActive(true);

        // 该行已被占用
        _valid_y_pos.Remove(y_index);
    }

    /// <summary>
    /// 当移除的时候，进行设置的相关处理
    /// </summary>
    /// <param name="item"></param>
    void ReleasMovingItem(MovingItem item)
    {
        // 移除当前滚动的
        _moveing_items.Remove(item);

        item.go.SetActive(false);

        // 缓存已满就销毁，否则缓存下来
        if (_caches.Count >= 20)
        {
            UnityEngine.Object.DestroyImmediate(item.go);
        }
        else
        {
            _caches.Add(item.go);
        }
    }

    /// <summary>
    /// 随机一个弹幕排进行显示
    /// </summary>
    /// <returns></returns>
    int GetValidPos()
    {
        // 已经没有空闲位子了
        int index = -1;
        bool b = _valid_y_pos.Count <= 0;
        if (!b)
        {
            // With int arguments the upper bound is excluded, so the pick is a valid list
            // position, then mapped to the lane stored there; e.g. free lanes [2, 5, 9] and a pick
            // of 1 give lane 5.
            index = UnityEngine.Random.Range(
                0, _valid_y_pos.Count
                );
            index = _valid_y_pos[index];
        }

        return index;
    }

    protected override void OnUpdate()
    {
        // 有等待的且有空位时进行使用
        if (_waiting_text.Count > 0 && _valid_y_pos.Count > 0)
        {
            // Only one waiting message starts per frame, so a backlog drains over several frames.
            AddText(_waiting_text[0]);
            _waiting_text.RemoveAt(0);
        }

        if (_moveing_items.Count <= 0)
            return;

        // 移除超出边界的弹幕
        _tmp_remove.Clear();
        foreach (var i in _moveing_items)
        {
            // 计算X的位置
            var pos = i.trans.anchoredPosition;
            // Moves left by 150 units per second, scaled by frame time.
            pos.x -= Time.deltaTime * 150;

            // 设置位置
            i.trans.anchoredPosition = pos;

            // 弹幕已完全进入屏幕，释放所在行
            bool b = i.y_pos < 0;
            // Once x drops below minus the item's width, its tail has cleared the start, so the
            // lane can take a new item; e.g. a 200-wide item frees its lane when x < -200.
            if (!b && pos.x * -1 > i.trans.rect.width)
            {
                _valid_y_pos.Add(i.y_pos);
                i.y_pos = -1;
            }

            // 超出可视范围
            b = pos.x * -1 - Screen.width > i.trans.rect.width;
            if (b)
            {
                _tmp_remove.Add(i);
            }
        }

        // 移除超出的
        foreach (var i in _tmp_remove)
        {
            ReleasMovingItem(i);
        }
    }

    public override bool OnPressBack()
    {
        return true;
    }

    protected override void OnClick(string id)
    {
        // The loop runs once and acts as a block that break can leave early.
        while (true)
        {
            if (id == "default/button_send")
            {
                var title = _input.text;
                if (string.IsNullOrEmpty(title))
                    break;

                // Empty input is skipped by the break above; after sending, the field is cleared.
                PluginMM.chat_sys.model.SendTanmu(title);
                _input.text = null;
            }
            break;
        }
    }
}
