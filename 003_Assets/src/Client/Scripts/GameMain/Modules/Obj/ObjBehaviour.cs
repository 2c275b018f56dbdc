/*
 * Nested hand-written coroutine enumerators that let ObjBehaviour run timed behaviour step by
 * step: a delayed floating text, a dizziness wait, an endless wait, a deferred stop-move, and a
 * patrol loop that wanders and plays random skills. The routines with a state field keep their
 * resume point in it: 0 means not started, -1 means running or finished, and a positive value
 * names the step to resume at. Whatever a step stores in current is what the caller sees through
 * Current until the next MoveNext. A routine ends the first time MoveNext returns false, and every
 * later call falls to the default case and keeps returning false. The routines that read owner
 * need it set before their first MoveNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    private sealed partial class rx : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable
    {
        private object ecn;
        private int eco;
        public ObjBehaviour ecp;
        public entity.SkillBase sbase;
        public System.Nullable<UnityEngine.Vector3> target_pos;
        public UnityEngine.Vector3 ecq;
        public ObjBehaviour ecr;
        public ObjBehaviour ecs;
        public UnityEngine.Vector3 ect;

        // the iterator body was lost in decompilation and nothing creates this class: it ends at once
        bool System.Collections.IEnumerator.MoveNext() { return false; }
        object System.Collections.Generic.IEnumerator<object>.Current { get { return this.ecn; } }
        object System.Collections.IEnumerator.Current { get { return this.ecn; } }
        void System.Collections.IEnumerator.Reset() { throw new System.NotSupportedException(); }
        void System.IDisposable.Dispose() { }
    }

    /// <summary>
    /// Two steps. The first yields delay_time to the caller. The second shows a floating text over
    /// owner unless owner has died in the meantime. With delay_time 500, Current is the boxed int
    /// 500 after the first MoveNext; what that number means is left to the code driving the
    /// routine.
    /// </summary>
    private sealed class DelayedTextRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool System.Collections.IEnumerator.MoveNext()
        {
            switch (this.state)
            {
                case 0:
                    // State is set to -1 before the step's work so that, if the work throws, later
                    // calls hit the default case and end the routine instead of repeating the
                    // step.
                    this.state = -1;
                    this.current = this.delay_time;
                    this.state = 1;
                    return true;
                case 1:
                    this.state = -1;
                    // Death is checked after the delay, not before it, so an owner killed during
                    // the wait gets no text.
                    if (!this.owner.IsDead)
                    {
                        PluginApp.fight_text_panel.ShowUpText(this.owner, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(361274));
                    }
                    return false;
                default:
                    return false;
            }
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHiddenAttribute]
        void System.Collections.IEnumerator.Reset()
        {
            // The state machine only runs forward; replaying a routine needs a new instance.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Nothing to release: no step holds a resource or a pending finally block, so disposing
        /// early just abandons the routine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.IDisposable.Dispose()
        {
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Boxed value handed out through both Current properties; it changes only when a step
        /// yields.
        /// </summary>
        private object current;

        /// <summary>
        /// 0 before the first step, 1 while the delay is pending, -1 once the text step has run.
        /// </summary>
        private int state;

        public ObjBehaviour owner;

        public int delay_time;
    }

    /// <summary>
    /// Marks owner as not interruptible once, then yields null on each step for as long as
    /// owner.IsVertigo stays true. If owner is not dizzy at the first step, SetCantInterrupt still
    /// runs and the routine ends at once without yielding.
    /// </summary>
    private sealed class VertigoRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool System.Collections.IEnumerator.MoveNext()
        {
            switch (this.state)
            {
                case 0:
                    this.state = -1;
                    this.owner.SetCantInterrupt();
                    break;
                case 1:
                    this.state = -1;
                    break;
                default:
                    return false;
            }

            // Shared by both states: the first check happens in the same step as SetCantInterrupt,
            // and later checks happen on each resume.
            if (!this.owner.IsVertigo)
                return false;

            this.current = null;
            this.state = 1;
            return true;
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHiddenAttribute]
        void System.Collections.IEnumerator.Reset()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.IDisposable.Dispose()
        {
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        private object current;

        private int state;

        public ObjBehaviour owner;
    }

    /// <summary>
    /// Yields 1000000 on each step while forever is true and ends on the first step that finds it
    /// false, so clearing forever from outside stops the wait. With forever false from the start,
    /// the first MoveNext returns false and nothing is yielded.
    /// </summary>
    private sealed class WaitForeverRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool System.Collections.IEnumerator.MoveNext()
        {
            switch (this.state)
            {
                // States 0 and 1 behave alike because the first step has no setup work.
                case 0:
                case 1:
                    this.state = -1;
                    break;
                default:
                    return false;
            }

            if (!this.forever)
                return false;

            this.current = 1000000;
            this.state = 1;
            return true;
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHiddenAttribute]
        void System.Collections.IEnumerator.Reset()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.IDisposable.Dispose()
        {
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        private object current;

        private int state;

        public ObjBehaviour owner;

        public bool forever;
    }

    /// <summary>
    /// Single-step routine: the first MoveNext passes data to owner._DoRecvStopMove and ends
    /// without yielding, so Current stays null. The call happens whenever the routine is first
    /// stepped, not when it is created.
    /// </summary>
    private sealed class RecvStopMoveRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool System.Collections.IEnumerator.MoveNext()
        {
            if (this.state != 0)
                return false;

            this.state = -1;
            this.owner._DoRecvStopMove(this.data);
            return false;
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHiddenAttribute]
        void System.Collections.IEnumerator.Reset()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.IDisposable.Dispose()
        {
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        private object current;

        private int state;

        public ObjBehaviour owner;

        public ObjStopData data;
    }

    private sealed partial class rq : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable
    {
        private object ebg;

        // the iterator body was lost in decompilation and nothing creates this class: it ends at once
        bool System.Collections.IEnumerator.MoveNext() { return false; }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.ebg;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHiddenAttribute]
        void System.Collections.IEnumerator.Reset()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.IDisposable.Dispose()
        {
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.ebg;
            }
        }
    }

    /// <summary>
    /// Endless patrol loop. It waits until appear data exists, builds a skill list, moves to a
    /// random point near the starting position, then plays a random skill for its configured time
    /// while spawning frame effects, and moves again. State 1 polls for appear, 2 follows a
    /// finished move, 3 ticks a playing skill. Once started, no path returns false, so the loop
    /// runs until the caller stops stepping it.
    /// </summary>
    private sealed class ModePatrolRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool System.Collections.IEnumerator.MoveNext()
        {
            switch (this.state)
            {
                case 0:
                    this.state = -1;
                    // Captured once, so every random point is chosen around the position at the
                    // first step, not around where the owner has wandered since.
                    this.startPos = this.owner.Data.pos;
                    return this.WaitForAppear();
                case 1:
                    this.state = -1;
                    return this.WaitForAppear();
                case 2:
                    this.state = -1;
                    return this.StartRandomSkill();
                case 3:
                    this.state = -1;
                    return this.UpdateSkill();
                default:
                    return false;
            }
        }

        private bool WaitForAppear()
        {
            // Appear data may not be there yet; yield null and poll again in state 1.
            if (this.owner.Data.appear == null)
            {
                this.current = null;
                this.state = 1;
                return true;
            }

            this.prof = 0;
            this.skillIds = new List<int>();
            // Only players and robots get skills; any other owner keeps an empty list and only
            // wanders.
            if (ObjUtils.IsPlayerOrRobot(this.owner.Data.aoi_type))
            {
                RoleAppearData appear = this.owner.Data.appear as RoleAppearData;
                this.prof = appear.prof;

                int firstId;
                // Each profession has a block of nine consecutive ids: prof 2 gives 10201 to
                // 10209, and any prof other than 1 or 2 gets 10301 to 10309.
                if (this.prof == 1)
                    firstId = 10101;
                else if (this.prof == 2)
                    firstId = 10201;
                else
                    firstId = 10301;

                for (int id = firstId; id < firstId + 9; id++)
                {
                    this.skillIds.Add(id);
                }
            }

            return this.MoveToRandomPos();
        }

        private bool MoveToRandomPos()
        {
            // Picked from the x and z of startPos and from radius; targetPos.x and targetPos.y are
            // then passed to the move as its two coordinates.
            this.targetPos = PluginMM.scene.GetRandomPos(this.startPos.x, this.startPos.z, this.radius);
            // The move enumerator is wrapped by Task.Call and yielded; the next step, in state 2,
            // starts a skill.
            this.current = Task.Call(this.owner._MoveToPos(this.targetPos.x, this.targetPos.y, 0f, null));
            this.state = 2;
            return true;
        }

        private bool StartRandomSkill()
        {
            // With no skills, go straight back to moving, so owners that are not players or robots
            // loop from one move to the next.
            if (this.skillIds.Count <= 0)
                return this.MoveToRandomPos();

            // Random.Range with int bounds excludes the upper bound, so any index from 0 to Count
            // - 1 can be picked.
            this.skillId = this.skillIds[UnityEngine.Random.Range(0, this.skillIds.Count)];
            this.skillBase = DB.SkillBaseMap[this.skillId];
            this.skillConfig = SkillConfigManager.GetSkillConfig(this.skillBase.client_effect);
            // A skill whose client effect has no config is skipped for this turn; the loop goes on
            // with another move.
            if (this.skillConfig == null)
                return this.MoveToRandomPos();

            this.owner.Notice(ObjNotice.OnPlaySkillStart, this.skillConfig.skill_phrase.attacker_anim);
            // Skill length comes from config seconds: time 1.5 gives an endTime 1500 ms after now.
            // startTime is the base that frame offsets are measured from.
            this.endTime = TimeUtils.GetGameTimeMs() + (int)(this.skillConfig.time * 1000f);
            this.startTime = TimeUtils.GetGameTimeMs();
            this.phrase = this.skillConfig.skill_phrase;
            this.frames = this.phrase.partical_list;
            this.frame = null;
            this.frameIndex = 0;
            // frame stays null for a skill with no particle frames, so UpdateSkill only waits out
            // the skill time.
            if (this.frames != null && this.frames.Count > 0)
            {
                this.frame = this.frames[this.frameIndex];
            }

            // The first tick runs in the same step, so a frame at offset 0 fires at once.
            return this.UpdateSkill();
        }

        private bool UpdateSkill()
        {
            this.now = TimeUtils.GetGameTimeMs();
            // Once the skill time runs out, any frames not yet played are dropped and the owner
            // moves on.
            if (this.now >= this.endTime)
                return this.MoveToRandomPos();

            // A frame fires when the elapsed ms reach its time in seconds times 1000: a frame at
            // 0.25 fires once 250 ms have passed. At most one frame advances per step, so frames
            // due at the same moment fire on consecutive steps.
            if (this.frame != null && this.now - this.startTime >= this.frame.time * 1000f)
            {
                if (!string.IsNullOrEmpty(this.frame.attackerEffect))
                {
                    // The effect is placed at the owner's position and faces along the owner's
                    // transform forward.
                    BaseApp.simpleEffect.AddEffect(this.frame.attackerEffect, this.owner.Data.pos, 0f, 5f, new Vector3?(((Component)this.owner).transform.forward), null, null, false, false);
                }

                this.frameIndex++;
                // Past the last frame, frame becomes null and no more effects fire for this skill.
                this.frame = this.frameIndex >= this.frames.Count ? null : this.frames[this.frameIndex];
            }

            // Yield null and tick again in state 3.
            this.current = null;
            this.state = 3;
            return true;
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHiddenAttribute]
        void System.Collections.IEnumerator.Reset()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.IDisposable.Dispose()
        {
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        private object current;

        private int state;

        public ObjBehaviour owner;

        public float radius;

        public UnityEngine.Vector3 startPos;

        /// <summary>
        /// Stays 0 for owners that are not players or robots, whose skill list stays empty.
        /// </summary>
        public byte prof;

        public System.Collections.Generic.List<int> skillIds;

        public UnityEngine.Vector2 targetPos;

        public int skillId;

        public entity.SkillBase skillBase;

        public BuildDefine.SkillConfig skillConfig;

        public long endTime;

        public long startTime;

        public BuildDefine.SkillPhrase phrase;

        public System.Collections.Generic.List<BuildDefine.SkillFrameInfo> frames;

        public BuildDefine.SkillFrameInfo frame;

        public int frameIndex;

        /// <summary>
        /// Read once per tick, so the end check and the frame check use the same time.
        /// </summary>
        public long now;
    }
}
