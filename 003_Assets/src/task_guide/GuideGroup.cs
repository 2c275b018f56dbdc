/*
 * Runs a list of child guides in order, treated as a single guide. AddGuide moves a guide out of
 * GuideBase.all_list into this group and gives it the group's id and its list position. OnCheck
 * and OnRun both start from the first child whose Check passes. OnRun then runs each child in
 * turn, waiting up to five seconds for it to pass Check, and marks the group complete after the
 * last child. _current and _current_ready let OnCheck judge the group by the running child, and
 * OnLeave resets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace task_guide
{
    class GuideGroup : GuideBase
    {
        List<GuideBase> _children;

        public int level_min;
        public CheckHandler check_handler;

        GuideBase _current;
        bool _current_ready;

        public override string ToString()
        {
            return $"{base.ToString()} _current:{_current}";
        }
        public void AddGuide(GuideBase g)
        {
            // A guide not in all_list throws. An added guide is removed from all_list, so adding
            // the same guide twice throws.
            if(!GuideBase.all_list.Contains(g))
            {
                throw new Exception();
            }
            GuideBase.all_list.Remove(g);
            g.id = id;
            g.parent = this;
            g.child_index = _children.Count;
            _children.Add(g);
        }
        /// <summary>
        /// Returns -1 when no child passes. The scan also stops at an unfinished PanelClick: with A
        /// (a failing PanelClick that is not self-complete) followed by B (passing), the result is
        /// -1, not 1.
        /// </summary>
        int FindFirstValidGuideIndex()
        {
            int count = _children.Count;
            int index = -1;
            for(int i = 0;i < count;++i)
            {
                var g = _children[i];
                if(g.Check())
                {
                    index = i;
                    break;
                }
                if(g is PanelClick && !g.self_complete)
                {
                    break;
                }
            }
            return index;
        }
        protected override bool OnCheck()
        {
            if(check_handler != null)
            {
                if(!check_handler(is_runing))
                {
                    Trace("check_handler return false");
                    return false;
                }
            }
            if(_current == null)
            {
                int index = FindFirstValidGuideIndex();
                if(index >= 0)
                {
                    return true;
                }
                SetCheckError("no valid child guide");
                return false;
            }
            // While a child runs, it counts as passing if it is self-complete or still inside
            // OnRun's five-second wait. Only a ready child is checked again.
            if(_current.self_complete)
            {
                return true;
            }
            if(!_current_ready)
            {
                return true;
            }
            if(_current.Check())
            {
                return true;
            }
            Trace("guide {0} check error {1}", _current.GetNameDesc(), last_check_error);
            return false;
        }
        void OnLeave()
        {
            _current = null;
            _current_ready = false;
        }
        protected override IEnumerator OnRun()
        {
            // Registering OnLeave clears _current when the task leaves, so a later OnCheck scans
            // the children from the start again.
            Task.SetLeave(OnLeave);

            int first_index = FindFirstValidGuideIndex();
            Trace("first valid guide index {0}", first_index);
            if(first_index < 0)
            {
                yield break;
            }

            int count = _children.Count;
            for(int i = first_index;i < count;++i)
            {
                _current = _children[i];
                _current_ready = false;
                Trace("run child guide {0},{1}", i, _current);

                var p = _current as PanelClick;
                // A PanelClick rejected by its handler, or a child whose mask does not match, is
                // skipped rather than ending the group.
                if(p != null && p.check_handler != null)
                {
                    if(!p.check_handler(p, null))
                    {
                        Trace("panel click check_handler return false");
                        continue;
                    }
                }

                if(!IsMaskMatch(_current.check_mask))
                {
                    Trace("guide mask not match");
                    continue;
                }

                float t = Time.time;
                // Check is polled, yielding 200 between tries. Once 5 seconds of Time.time pass,
                // the group stops without SetComplete_Self.
                while (!_current.Check())
                {
                    float et = Time.time - t;
                    if(et >= 5)
                    {
                        Trace("guide {0} complete({1})", _current, _current.last_check_error);
                        yield break;
                    }
                    yield return 200;
                }

                _current_ready = true;
                yield return Task.Call(_current.Run());

                // An error ends the run before any later child and before completion.
                if(has_error)
                {
                    yield break;
                }
            }

            Trace("guide group complete");
            SetComplete_Self();
        }
    }
}
