/*
 * Drives one step of an in-game tutorial that walks the player through a scripted sequence of
 * actions on a single UI panel. Builder calls such as Click, Select, Tip, Wait and CallFunc append
 * command records to an ordered list, and each record takes the check mask that is current when it
 * is added. OnCheck gates the step on scene, panel, logic and optional component and handler
 * conditions. OnRun then executes the records in order as a coroutine, showing arrow tips and
 * waiting for the player's click through OnClick. While an arrow tip or a wait is active, OnUpdate
 * re-validates earlier records every frame and can rewind the index so the sequence resumes from
 * an earlier record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace task_guide
{
    class PanelClick : GuideBase 
    {
        /// <summary>
        /// Raised once for each record that reaches the panel-dependent commands, with a message of
        /// the form "id child_index cmd".
        /// </summary>
        public static event PanelClickEvent PanelClickEvent = null;

        public string panel_id;
        public string logic_id;
        public string require_comp_id;

        public bool ignore_not_top_active = false;       //面板上有子面板，topActive为false，但实际可用
        /// <summary>
        /// Optional gate used by OnCheck. It receives this step and the found panel, and returning
        /// false blocks the step.
        /// </summary>
        public CheckValidFunc check_handler;
        /// <summary>
        /// A value of 0 disables the scene sort check in OnCheck. scene_id below follows the same
        /// rule.
        /// </summary>
        public int scene_sort_id;
        public int scene_id;

        /// <summary>
        /// Copied into every record added after the latest CheckMask call; later changes do not
        /// affect records already in the list.
        /// </summary>
        uint _check_mask;
        List<ClickInfo> _click_list = new List<ClickInfo>();

        bool _has_click;
        /// <summary>
        /// Index of the record being run. OnUpdate can lower it to rewind, and OnLeave resets it to
        /// -1.
        /// </summary>
        int _cur_click_idx;
        MyPanel2 _panel;
        UILogic _logic;
        bool _has_arrow_tip;
        GameObject _arrow_target;

        /// <summary>
        /// True only while OnUpdate is scanning records, so handlers called from that scan can
        /// tell, through IsUpdate, that they are being re-validated rather than run.
        /// </summary>
        bool _is_update;

        public override string ToString()
        {
            return string.Format("{0} {1} {2}", base.ToString(), panel_id, logic_id);
        }

        /// <summary>
        /// Returns 0 when usable, 1 when the panel is not shown, 2 when it is not visible, and 3
        /// when the logic is hidden or the panel is not top active. For example, a shown, visible
        /// panel covered by another panel returns 3 unless ignore_not_top_active is set. A null
        /// logic skips the logic test.
        /// </summary>
        int CheckPanel(MyPanel2 p, UILogic l)
        {
            if (p.IsShow == false)
                return 1;

            if (p.Visible == false)
                return 2;

            bool valid;
            if (l != null)
                valid = l.LocalVisible;
            else valid = true;

            if (valid == false)
                return 3;

            // The top-active test runs last, so a hidden panel still reports 1 or 2 rather than 3.
            if (UIChain.IsTopActive(p) == false)
            {
                if (ignore_not_top_active == false)
                    return 3;
            }
            return 0;
        }

        /// <summary>
        /// Order of builder calls matters: CheckMask(1), Click("a"), CheckMask(2), Click("b") gives
        /// "a" mask 1 and "b" mask 2.
        /// </summary>
        void AddClick(ClickInfo click)
        {           
            click.check_mask = _check_mask;
            _click_list.Add(click);
        }

        /// <summary>
        /// Uses a delegate to locate the target each frame instead of a child id. ignore_no_comp
        /// lets the run skip this record when the target never appears.
        /// </summary>
        public void Click(GetCompFunc get_comp, bool ignore_no_comp = false, bool lock_input = false)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "click";
            c.get_comp = get_comp;
            c.ignore_no_comp = ignore_no_comp;
            c.lock_input = lock_input;
            AddClick(c);
        }
        public void Click(string comp_id, bool ignore_no_comp = false, bool lock_input = false, bool is_down = false)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "click";
            c.comp_id = comp_id;
            c.ignore_no_comp = ignore_no_comp;
            c.lock_input = lock_input;
            c.is_down = is_down;
           AddClick(c);
        }
        /// <summary>
        /// Adds a click with a tip text id and arrow direction. The handler both skips the record
        /// in OnRun and is watched by OnUpdate.
        /// </summary>
        public void Click(string comp_id, string tip_id, ArrowType dir, CheckValidFunc check_handler)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "click";
            c.comp_id = comp_id;
            c.tip_id = tip_id;
            c.dir = dir;
            c.check_handler = check_handler;
            AddClick(c);
        }
        /// <summary>
        /// cover_count limits how long OnUpdate keeps watching this record. It stops once the
        /// current index reaches this record's index plus cover_count.
        /// </summary>
        public void Click(string comp_id, CheckValidFunc check_handler, int cover_count)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "click";
            c.comp_id = comp_id;
            c.check_handler = check_handler;
            c.cover_count = cover_count;
            AddClick(c);
        }
        /// <summary>
        /// Auto records are clicked by code through MakeClick, with no arrow tip, and the run waits
        /// one frame afterwards.
        /// </summary>
        public void ClickAuto(string comp_id)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "click";
            c.comp_id = comp_id;
            c.auto = true;
            AddClick(c);
        }

        /// <summary>
        /// Before the arrow appears, scrolls the enclosing List so the clicked item is in view.
        /// </summary>
        public void ClickItem(string comp_id) 
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "click";
            c.comp_id = comp_id;
            c.move_to_target = true;
            AddClick(c);
        }

        /// <summary>
        /// Without a SelectOption, a toggle that already matches selected is skipped.
        /// </summary>
        public void Select(string comp_id, string tip_id, ArrowType dir, bool selected = true)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "select";
            c.comp_id = comp_id;
            c.tip_id = tip_id;
            c.dir = dir;
            c.selected = selected;
            AddClick(c);
        }
        /// <summary>
        /// With InitUnselectd, OnRun first forces the toggle to the opposite state so the player
        /// must change it.
        /// </summary>
        public void Select(string comp_id, SelectOption opt = SelectOption.None)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "select";
            c.comp_id = comp_id;
            c.selected = true;
            c.select_opt = opt;
            AddClick(c);
        }
        public void SelectAuto(string comp_id)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "select";
            c.comp_id = comp_id;
            c.auto = true;
            c.selected = true;
            AddClick(c);
        }

        /// <summary>
        /// The list step only shows the item-selection guide when the List has no selection yet.
        /// </summary>
        public void SelectList(string comp_id, string tip_id, ArrowType dir, GetListItemHandler handler, int cover_count)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "selectlist";
            c.comp_id = comp_id;
            c.tip_id = tip_id;
            c.dir = dir;
            c.get_item_handler = handler;
            c.cover_count = cover_count;
            AddClick(c);
        }

        public void SetText(string comp_id, string tip_id)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "settext";
            c.comp_id = comp_id;
            c.tip_id = tip_id;
            AddClick(c);
        }

        public void Tip(string tip_id)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "tip";
            c.tip_id = tip_id;
            AddClick(c);
        }
        public void Tip(string tip_id, CheckValidFunc check_handler)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "tip";
            c.tip_id = tip_id;
            c.check_handler = check_handler;
            AddClick(c);
        }

        /// <summary>
        /// Pauses the run until OnUpdate reports a change in an earlier record, which rewinds the
        /// sequence.
        /// </summary>
        public void Wait()
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "wait";
            AddClick(c);
        }
        /// <summary>
        /// Waits for the panel to hide and ends the run there; any records after it are not
        /// executed.
        /// </summary>
        public void WaitEnd() 
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "wait_end";
            AddClick(c);
        }
        public void Complete()
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "complete";
            AddClick(c);
        }

        /// <summary>
        /// The handler is polled once per frame until it returns true. func2 below runs once
        /// without waiting.
        /// </summary>
        public void CallFunc(CallFuncHandler func)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "func";
            c.call_func = func;
            AddClick(c);
        }
        public void CallFunc2(System.Action func)
        {
            ClickInfo c = new ClickInfo();
            c.cmd = "func2";
            c.call_func2 = func;
            AddClick(c);
        }
        /// <summary>
        /// Affects only records added after this call.
        /// </summary>
        public void CheckMask(uint mask)
        {
            _check_mask = mask;
        }

        /// <summary>
        /// Registered through Task.SetLeave in OnRun, so panel state and the arrow tracking are
        /// cleared when the task leaves.
        /// </summary>
        void OnLeave()
        {
            _panel = null;
            _logic = null;
            _cur_click_idx = -1;
            StopArrotTip();
        }

        /// <summary>
        /// The tracked target lets OnUpdate notice when the arrowed object is destroyed.
        /// </summary>
        void StartArrowTip(GameObject go) 
        {
            _has_arrow_tip = true;
            _arrow_target = go;
        }
        void StopArrotTip() 
        {
            _has_arrow_tip = false;
            _arrow_target = null;
        }

        MyPanel2 _wait_end_panel;
        /// <summary>
        /// Detaches the old panel's hide handler before attaching the new one, so at most one
        /// subscription exists. Passing null only detaches.
        /// </summary>
        void SetWaitEndPanel(MyPanel2 p) 
        {
            if (_wait_end_panel != null)
                _wait_end_panel.OnHideEvent -= WaitEnd_OnHide;

            _wait_end_panel = p;
            
            if (_wait_end_panel != null)
                _wait_end_panel.OnHideEvent += WaitEnd_OnHide;
        }

        /// <summary>
        /// Called when the waited panel hides. It unsubscribes first so the handler cannot fire
        /// twice, then completes this step.
        /// </summary>
        void WaitEnd_OnHide() 
        {
            Trace("<--close panel--> do complete now");

            SetWaitEndPanel(null);
            SetComplete_Self();
        }


        public bool IsUpdate { get { return _is_update; } }

        /// <summary>
        /// Each condition fails fast and records its reason through SetCheckError. The order is
        /// scene sort, scene, panel lookup, panel state, logic visibility, required component, then
        /// the custom handler.
        /// </summary>
        protected override bool OnCheck()
        {
            bool bOk = true;

            MyPanel2 panel = null;
            if (scene_sort_id != 0)
            {
                bOk = scene_base.scene_sort_id == scene_sort_id;
                if (bOk == false)
                {
                    SetCheckError("scene sort_id is {0}", scene_sort_id);
                    return false;
                }
            }
            if (scene_id != 0)
            {
                bOk = GuideBase.scene_base.id == scene_id;
                if (bOk == false)
                {
                    SetCheckError("scene_id is {0}", scene_id);
                    return false;
                }
            }

            // The cast means a panel of another type is treated the same as a missing one.
            panel = UIManager.FindPanel(panel_id) as MyPanel2;
            if (panel == null)
            {
                SetCheckError("panel_id {0} is null", panel_id);
                return false;
            }
            int err = CheckPanel(panel, null);           //直接检查一次，UILogic可能只是没有加载完成
            if (err != 0)
            {
                SetCheckError("CheckPanel error:{0}", err, UIChain.IsTopActive_ret);
                return false;
            }

            // The logic must both exist and be locally visible. The earlier panel check passed
            // null, so the logic is tested here.
            var tmp_logic = panel.FindLogic(logic_id);
            if (tmp_logic == null || tmp_logic.LocalVisible == false)
            {
                SetCheckError("logic none {0} {1} {2}", tmp_logic, panel.Visible, panel.LocalVisible);
                return false;
            }
            // A null require_comp_id skips this test; any non-null id must resolve to a child of
            // the logic.
            if (require_comp_id != null)
            {
                GameObject go = tmp_logic.FindChild(require_comp_id, true, false);
                bOk = go != null;
                if (bOk == false)
                {
                    SetCheckError("{0} is none in logic", require_comp_id);
                    return false;
                }
            }
            if (check_handler != null)
            {
                bOk = check_handler(this, panel);
                if (bOk == false)
                {
                    SetCheckError("check handler error");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up the panel and logic again, since they may have changed since OnCheck, and
        /// reports an error if either is unavailable.
        /// </summary>
        protected override IEnumerator OnRun()
        {
            _panel = UIManager.FindPanel(panel_id) as MyPanel2;
            if (_panel == null)
            {
                yield return Task.Call(OnError("start run " + panel_id, false));
                yield break;
            }

            _logic = _panel.FindLogic(logic_id);

            bool logic_visible = _logic != null ? _logic.LocalVisible : false;
            if (logic_visible == false)
            {
                yield return Task.Call(OnError("logic not visible " + logic_id, false));
                yield break;
            }

            Trace("panel ready, start guide");
            // The leave handler is registered only after the panel and logic are confirmed, so
            // early errors skip it.
            Task.SetLeave(OnLeave);

            int count = _click_list.Count;
            // The loop variable is the field itself, so OnUpdate can set it to back_idx - 1 and
            // the increment resumes at back_idx.
            for (_cur_click_idx = 0; _cur_click_idx < count; _cur_click_idx++)
            {
                if (has_error)
                    break;

                StopArrotTip();

                ClickInfo c = _click_list[_cur_click_idx];
                string cmd = c.cmd;
                _has_click = false;

                Trace("\t\n check process {0} {1} {2} {3}", _cur_click_idx, cmd, c.comp_id, c.tip_id);

                // Records whose mask does not match are skipped here but still scanned by
                // OnUpdate, which also checks the mask.
                if (IsMaskMatch(c.check_mask) == false)
                {
                    Trace("check mask not match");
                    continue;
                }

                // A failing handler skips the record rather than failing the run.
                if (c.check_handler != null && c.check_handler(this, _logic) == false)
                {
                    Trace("check handler not pass");
                    continue;
                }

                if (cmd == "complete")
                {
                    SetComplete_Remote();
                    continue;
                }
                if (cmd == "func")
                {
                    // Each false return yields one frame, and the same record is asked again.
                    while (c.call_func(this, _logic, c) == false)
                        yield return null;
                    continue;
                }
                if (cmd == "func2") 
                {
                    c.call_func2();
                    continue;
                }
                if (cmd == "wait")
                {
                    // OnUpdate returns false only after setting a rewind index, so the continue
                    // resumes from that earlier record.
                    while (OnUpdate())
                        yield return null;
                    continue;
                }
                if (cmd == "wait_end") 
                {
                    // Subscribing to the hide event means completion also happens if the panel
                    // hides between frames.
                    SetWaitEndPanel(_panel);
                    while (_panel.Visible)
                        yield return null;
                    // Uses break rather than continue, so the records after this one are never
                    // run.
                    break;
                }
                if (cmd == "hide_panel")
                {
                    _panel.Hide();
                    continue;
                }
                if (cmd == "next_frame")
                {
                    yield return null;
                    continue;
                }

                // Everything below needs the panel usable. A failing check ends the run without
                // reporting an error.
                int error_id = CheckPanel(_panel, _logic);
                if (error_id != 0)
                {
                    Trace("check panel error {0} {1}", error_id, UIChain.IsTopActive_ret);
                    yield break;
                }

                if (PanelClickEvent != null)
                {
                    string msg = string.Format("{0} {1} {2}", id, child_index, cmd);
                    PanelClickEvent(msg);
                }

                // A tip id found in the guide tip table shows the table-driven tip; otherwise the
                // id is treated as a text key.
                if (cmd == "tip")
                {
                    if (DB.GuidTipBaseMap.HasKey(c.tip_id))
                    {
                        GuidTipBase b = DB.GuidTipBaseMap[c.tip_id];
                        yield return Task.Call(GuideHelper.ShowNewCenterTip(b, false));
                    }
                    else
                    {
                        yield return Task.Call(GuideHelper.ShowCenterTip(Lang.GetString(c.tip_id), false));
                    }
                    continue;
                }

                GameObject go = null;

                // A dynamic id resolver replaces comp_id before the search, and a null result is
                // an error.
                if (c.get_comp_id != null)
                {
                    c.comp_id = c.get_comp_id(this, _logic, c);
                    if (c.comp_id == null)
                    {
                        yield return Task.Call(OnError("get comp_id return none", false));
                        yield break;
                    }
                }

                // Polls for the component for up to 3 seconds, re-checking the panel each frame.
                // For example, starting at time 10 it gives up once time reaches 13. A found
                // object still waits one more frame before the loop exits.
                float wait_end_time = Time.time + 3f;
                while (go == null)
                {
                    error_id = CheckPanel(_panel, _logic);
                    if (error_id != 0)
                    {
                        Trace("wait comp, check panel error {0} {1}", error_id, UIChain.IsTopActive_ret);
                        yield break;
                    }
                    if (Time.time >= wait_end_time)
                        break;

                    if (c.get_comp != null)
                        go = c.get_comp(this, _logic, c);
                    else
                        go = _logic.FindChild(c.comp_id, true, false);

                    yield return null;
                }

                // An object that exists but is inactive in the hierarchy is treated as missing,
                // and its path is added to the error message.
                if (go == null || go.activeInHierarchy == false)
                {
                    if (c.ignore_no_comp)
                    {
                        Trace("ignore none comp");
                        continue;
                    }

                    string error_msg = string.Format("update find none comp_id {0} {1}", c.comp_id, go);
                    if (go != null)
                        error_msg = error_msg + " path:" + ugui_ext.GetPath(go);

                    yield return Task.Call(OnError(error_msg, false));
                    yield break;
                }

                // Fills the input field with the localized text for tip_id, without waiting for
                // the player.
                if (cmd == "settext") 
                {
                    InputField input = go.GetComponent<InputField>();
                    if (input == null)
                    {
                        yield return Task.Call(OnError("none InputField " + go, false));
                        yield break;
                    }
                    input.text = Lang.GetString(c.tip_id);
                    continue;
                }

                // The toggle is stored on the record so OnUpdate can later detect when the player
                // changes it back.
                if (cmd == "select")
                {
                    Toggle toggle = go.GetComponent<Toggle>();
                    c.toggle = toggle;
                    if (toggle == null)
                    {
                        if (c.ignore_no_comp)
                            continue;
                        yield return Task.Call(OnError("none Toggle " + go, false));
                        yield break;
                    }
                    if (toggle.interactable == false)
                    {
                        if (c.ignore_no_comp)
                            continue;
                        yield return Task.Call(OnError("Toggle not interactable " + go, false));
                        yield break;
                    }

                    Trace("toggle {0} is on {1}", toggle, toggle.isOn);

                    // Forcing the opposite state guarantees the check below fails, so the player
                    // is always asked to toggle.
                    if (c.select_opt == SelectOption.InitUnselectd)
                        toggle.isOn = !c.selected;

                    // Already in the desired state, so there is nothing to guide.
                    if (toggle.isOn == c.selected)
                        continue;

                    if (c.auto)
                    {
                        toggle.MakeClick();
                        yield return null;
                        continue;
                    }

                    // The arrow tip reports clicks through OnClick and re-validates through
                    // OnUpdate. If no click was recorded when it returns, the step ends as an
                    // error.
                    StartArrowTip(go);
                    yield return Task.Call(GuideHelper.ShowArrowTip(go, null, c.dir, c.lock_input, false, new Action(OnClick), OnUpdate, false, null));

                    if (_has_click == false)
                    {
                        SetComplete_Error(true);
                        yield break;
                    }
                    continue;
                }

                // The List is stored on the record so OnUpdate can detect when its selection is
                // lost.
                if (cmd == "selectlist")
                {
                    c.list = go.GetComponent<List>();
                    if (c.list == null)
                    {
                        yield return Task.Call(OnError("none List " + go, false));
                        yield break;
                    }

                    // When an update handler is set, it takes over this record and no selection
                    // guide is shown.
                    if (c.update_handler != null)
                    {
                        c.update_handler(c);
                        continue;
                    }

                    if (c.list.HasSelection() == false)
                    {
                        yield return Task.Call(GuideHelper.ShowSelectItem(c.list, null, c.dir, c.get_item_handler, c.lock_input));
                    }
                    continue;
                }

                // Any Selectable qualifies, so buttons and toggles can both be targeted by click.
                if (cmd == "click")
                {
                    Selectable selectable = go.GetComponent<Selectable>();
                    if (selectable == null)
                    {
                        if (c.ignore_no_comp)
                            continue;
                        yield return Task.Call(OnError("none Selectable " + go, false));
                        yield break;
                    }
                    if (selectable.interactable == false)
                    {
                        if (c.ignore_no_comp)
                            continue;
                        yield return Task.Call(OnError("Selectable not interactable " + go, false));
                        yield break;
                    }

                    // Scrolls using the data bound to the selectable, only when a List is found
                    // among its parents.
                    if (c.move_to_target)
                    {
                        List list = selectable.GetComponentInParent<List>();
                        if (list != null)
                            list.MoveToItem(mygui_ext.GetData(selectable), true, true);
                    }

                    if (c.auto)
                    {
                        selectable.MakeClick();
                        yield return null;
                        continue;
                    }

                    StartArrowTip(go);

                    // The tip text is optional; a null tip shows the arrow without text.
                    string tip = null;
                    if (c.tip_id != null)
                        tip = Lang.GetString(c.tip_id);

                    yield return Task.Call(GuideHelper.ShowArrowTip(go, tip, c.dir, c.lock_input, false, new Action(OnClick), OnUpdate, c.is_down, null));

                    // Reaching here without a click means the arrow tip was left another way, so
                    // the step completes with an error.
                    if (_has_click == false)
                    {
                        SetComplete_Error(true);
                        yield break;
                    }
                    continue;
                }
            }

            // Also reached after a wait_end break, so completion follows the panel hiding.
            Trace("all click done");
            SetComplete_Self();
        }

        /// <summary>
        /// Clicking the last record completes the step at once, without waiting for the coroutine
        /// to resume.
        /// </summary>
        public void OnClick() 
        {
            _has_click = true;
            if (_cur_click_idx == _click_list.Count - 1)
                SetComplete_Self();
        }

        /// <summary>
        /// Scans records 0 through the current index and returns false when one needs redoing. In
        /// that case it stores back_idx - 1 so the run loop's increment lands on back_idx; for
        /// example, back_idx 2 sets the index to 1, which the loop raises to 2.
        /// </summary>
        bool OnUpdate()
        {
            _is_update = true;

            int back_idx = -1;

            for (int i = 0; i <= _cur_click_idx; i++)
            {
                ClickInfo c = _click_list[i];

                // Example: a record at index 2 with cover_count 3 is watched while the current
                // index is 2, 3 or 4, and ignored from 5 on.
                if (c.cover_count > 0 && _cur_click_idx >= i + c.cover_count)
                    continue;

                if (IsMaskMatch(c.check_mask) == false)
                    continue;

                // An update handler always causes a rewind to its record as soon as it is reached
                // in the scan.
                if (c.update_handler != null)
                {
                    c.update_handler(c);
                    back_idx = i;
                    break;
                }

                // For the current record the handler must stay true; for an earlier record it must
                // stay false. Any change rewinds to that record. Tip records are not re-checked.
                if (c.check_handler != null && c.cmd != "tip")
                {
                    bool valid = c.check_handler(this, _logic);
                    bool is_cur = i == _cur_click_idx;
                    if (valid == is_cur)
                        continue;

                    Trace("check handler changed {0} {1} {2} {3}", i, c.cmd, valid, is_cur);
                    back_idx = i;
                    break;
                }

                // The current record is checked only by the handler tests above; state tests apply
                // to completed records.
                if (i >= _cur_click_idx)
                    break;

                // A completed selection whose toggle no longer matches must be redone.
                if (c.cmd == "select")
                {
                    if (c.toggle.isOn == c.selected)
                        continue;

                    Trace("toggle changed {0} {1} {2}", i, c.cmd, c.comp_id);
                    back_idx = i;
                    break;
                }

                // A completed list selection that was cleared must be redone.
                if (c.cmd == "selectlist")
                {
                    if (c.list.HasSelection())
                        continue;

                    Trace("list selection lost {0} {1} {2}", i, c.cmd, c.comp_id);
                    back_idx = i;
                    break;
                }
            }

            _is_update = false;

            // Destroyed Unity objects compare equal to null, so a destroyed arrow target restarts
            // the current record.
            if (back_idx < 0 && _has_arrow_tip && _arrow_target == null)
            {
                Trace("arrow target is gone");
                back_idx = _cur_click_idx;
            }

            if (back_idx < 0)
                return true;

            // Minus one because the run loop increments before running the next record.
            _cur_click_idx = back_idx - 1;
            Trace("go back to {0}", back_idx);
            return false;
        }
    }
}
