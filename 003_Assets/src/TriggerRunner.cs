/*
 * Coroutine actions for a scenario trigger runner: spawning objects in waves, doing nothing, and
 * showing speech lines. The wave action reads its settings from the trigger and registers a leave
 * callback that undoes its one-way blocks and marks unfinished phases dead. It then skips waves
 * whose phases are already dead and spawns the rest phase by phase, paced by an interval. The talk
 * action sizes its frame to fit every line and shows the lines in turn.
 */
using System.Collections;
using UnityEngine;

namespace scenario
{
    internal partial class TriggerRunner
    {
        private IEnumerator _ActObjAppear(TriggerBase act)
        {
            // 1 or 2 is only the default interval, used when the trigger gives none.
            int mode = global::PluginMM.scene.IsLocalAI ? 1 : 2;
            int base_phase_id = act.GetInt(this, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156822), 0);
            int num_small = act.GetInt(this, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(537450), 0);
            int num_big = act.GetInt(this, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(537472), 0);
            float interval = act.GetFloat(this, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156584), mode);
            int unit_num = act.GetInt(this, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162362), 0);
            var blocks = act.GetComponents<BlockBehaviour>(this, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(528240), false);
            int[] phases = new int[num_small];
            // This is registered before any yield, so an early exit or abandonment still clears
            // the blocks and marks the phases dead.
            global::Task.SetLeave(new global::Action(() => _ObjAppearLeave(blocks, base_phase_id, num_small, num_big)));
            _SetOneWay(true, blocks, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(526316), null, false);
            SetFrameSizeDynamic();

            int big;
            for (big = 0; big < num_big; big++)
            {
                for (int i = 0; i < num_small; i++)
                {
                    // Phases are numbered consecutively across waves, e.g. base 10, num_small 3,
                    // wave 2, slot 1 gives 10 + 6 + 1 = 17.
                    int phase = base_phase_id + big * num_small + i;
                    phases[i] = phase;
                }
                if (!_mgr.IsPhasesDead(phases))
                {
                    break;
                }
            }
            // The loop ran out without breaking, so every wave is already dead and nothing is
            // spawned.
            if (big >= num_big)
            {
                Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(537490), new object[] { _id });
                yield break;
            }

            float time = Time.time;
            Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(537586), new object[] { _id, big, time, interval, unit_num });
            // This resumes at the first wave that still has a live phase, using the same phase
            // formula.
            for (; big < num_big; big++)
            {
                bool appeared = false;
                for (int i = 0; i < num_small; i++)
                {
                    int phase = base_phase_id + big * num_small + i;
                    phases[i] = base_phase_id;
                    Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(537754), new object[] { _id, big, i, phase, time });
                    phases[i] = phase;
                    appeared = _mgr.ObjectAppear(phase, 0, 0, true, unit_num);
                    // The deadline accumulates from the previous one rather than from now, so
                    // spawns keep a steady spacing of interval seconds.
                    time += interval;
                    while (Time.time < time)
                    {
                        yield return null;
                    }
                }
                // appeared holds only the result of the wave's last ObjectAppear call.
                if (appeared)
                {
                    while (!_mgr.IsPhasesDead(phases))
                    {
                        // Resetting to now on each poll makes the gap before the next wave start
                        // when the wave dies.
                        time = Time.time;
                        yield return 100;
                    }
                    // There is no trailing wait after the final wave.
                    if (big < num_big - 1)
                    {
                        time += interval;
                        while (Time.time < time)
                        {
                            yield return null;
                        }
                    }
                }
            }
        }

        // BattleField 结束或中途离开: 撤掉单向阻挡, 没打完的波次也记为已死
        private void _ObjAppearLeave(System.Collections.Generic.List<BlockBehaviour> blocks, int base_phase_id, int num_small, int num_big)
        {
            _SetOneWay(false, blocks, null, null, false);
            EnsurePhaseDeads(base_phase_id, num_big, num_small);
        }

        private IEnumerator _ActNop(TriggerBase act)
        {
            yield return null;
        }

        private IEnumerator _ActTalkAppear(TriggerBase act)
        {
            // With talk skipped, the frame still lasts one second.
            if (TriggerManager.SkipTalk)
            {
                SetFrameSize(1f);
                yield break;
            }
            global::ObjBehaviour obj = act.GetObjById(this, null, false);
            if (obj == null)
            {
                yield break;
            }
            string text = act.GetText(this);
            float interval = act.GetFloat(this, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156584), 3f);
            // Each '|'-separated segment is one line, e.g. three lines at interval 3 give a
            // 9-second frame.
            string[] lines = text.Split(new char[] { '|' });
            SetFrameSize(interval * lines.Length);
            for (int i = 0; i < lines.Length; i++)
            {
                // Line i ends interval × (i+1) after the frame start, i.e. at 3, 6 and 9 seconds
                // in that example.
                float end_time = _frame_start_time + interval * (i + 1);
                yield return global::Task.Call(task_guide.GuideHelper.ShowTalkTip(obj, lines[i], end_time, true));
            }
        }

        /// <summary>
        /// This waits one frame and ignores both arguments.
        /// </summary>
        private IEnumerator _WaitObjAnim(global::ObjBehaviour obj, global::obj.ObjAnimType type)
        {
            yield return null;
        }
    }
}
