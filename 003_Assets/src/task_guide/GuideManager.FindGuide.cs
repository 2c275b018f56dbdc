/*
 * Chooses the guide to start next: a pending request in _next_id is honoured while it is no more
 * than 3 seconds old, otherwise non-dynamic guides from all_list are checked in list order.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace task_guide
{
    static partial class GuideManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static GuideBase _FindValidGuide()
        {
            // A request older than 3 seconds of game time is dropped, and the scan falls back to
            // the general list.
            if (_next_id != GuideId.None && Time.time - _next_time > 3)
            {
                Trace("重置教程<{0}>状态", _next_id);
                _next_id = GuideId.None;
            }

            GuideBase.BeginCheck();

            if (_next_id == GuideId.None)
            {
                foreach (var g in GuideBase.all_list)
                {
                    // List order sets priority; dynamic guides are reached only through an
                    // explicit _next_id.
                    if (!g.is_dynamic && g.Check())
                        return g;
                }
                return null;
            }

            var next = _FindGuide(_next_id);
            // A failed check leaves _next_id set, so later calls retry it until it passes or times
            // out.
            if (!next.Check())
            {
                Trace("当前教程<{0}>无法触发:{1}", _next_id, next.last_check_error);
                return null;
            }

            Trace("Guide <{0}>", _next_id);
            // Cleared after success so the request fires once.
            _next_id = GuideId.None;
            return next;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static GuideBase _FindGuide(int task_id)
        {
            foreach (var it in GuideBase.all_list)
            {
                // The first match wins, and null is returned if none match.
                if (it.trigger_task_id == task_id)
                    return it;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static GuideBase _FindGuide(GuideId id)
        {
            foreach (var it in GuideBase.all_list)
            {
                if (it.id == id)
                    return it;
            }
            return null;
        }
    }
}
