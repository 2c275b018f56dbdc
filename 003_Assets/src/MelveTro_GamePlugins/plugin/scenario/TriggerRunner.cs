/*
 * Runs scenario trigger actions: RunAction maps each action's ActionCommand to a handler, and the
 * handlers below cover logging, state changes, animation stopping, attack permission and temporary
 * blocks. Each handler reads its parameters from the TriggerBase through GetInt, GetString,
 * GetFloat, HasArg or GetComponents, passing the runner itself so the action can resolve values
 * against it. Commands that unfold over time are started through RunSubTask, and RunAction returns
 * without waiting for them. SetBlock and ClearBlock share one naming rule for temporary blocks,
 * "ScenarioTempBlock" plus the block object's name, so a block is cleared only by a ClearBlock
 * naming the same object.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace scenario
{
    partial class TriggerRunner
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunAction(TriggerBase act)
        {
            // The switch uses the parsed ActionCommand, but the error messages use act.cmd, so a
            // report shows the command as it was written.
            switch (act.ActionCommand)
            {
                case ActionCommand.Log:
                    DoLog(act);
                    break;

                case ActionCommand.SetState:
                    SetState(act);
                    break;

                case ActionCommand.StopAnim:
                    StopAnim(act);
                    break;

                case ActionCommand.PlayAnim:
                    // PlayAnim is handed to RunSubTask, unlike StopAnim, so a playing animation
                    // does not hold up the rest of this dispatch.
                    RunSubTask(_PlayAnim(act));
                    break;

                case ActionCommand.ChangeAnim:
                    ChangeAnim(act);
                    break;

                case ActionCommand.SetBlock:
                    SetBlock(act);
                    break;

                case ActionCommand.ClearBlock:
                    ClearBlock(act);
                    break;

                case ActionCommand.SetBlockEffect:
                    SetBlockEffect(act);
                    break;

                case ActionCommand.SetOneWay:
                    SetOneWay(act);
                    break;

                case ActionCommand.ClearOneWay:
                    ClearOneWay(act);
                    break;

                case ActionCommand.StopEffect:
                    StopEffect(act);
                    break;

                case ActionCommand.PlayEffect:
                    PlayEffect(act);
                    break;

                // BoxFight has its own enum value but is reported exactly like an unrecognized
                // command.
                case ActionCommand.BoxFight:
                    SetError("Unknown " + act.cmd);
                    break;

                // BattleField runs the same _ActObjAppear routine as a subtask, not the
                // ObjectAppear handler used by the next case.
                case ActionCommand.BattleField:
                    RunSubTask(_ActObjAppear(act));
                    break;

                case ActionCommand.ObjectAppear:
                    ObjectAppear(act);
                    break;

                case ActionCommand.ObjectAdd:
                    ObjectAdd(act);
                    break;

                case ActionCommand.ObjectDead:
                    ObjectDead(act);
                    break;

                case ActionCommand.ObjectPlayAnim:
                    ObjectPlayAnim(act);
                    break;

                case ActionCommand.ObjectLookAt:
                    ObjectLookAt(act);
                    break;

                case ActionCommand.ObjectCamp:
                    ObjectCamp(act);
                    break;

                case ActionCommand.ObjectStop:
                    ObjectStop(act);
                    break;

                case ActionCommand.ObjectPos:
                    ObjectPos(act);
                    break;

                case ActionCommand.ObjectMove:
                    ObjectMove(act);
                    break;

                case ActionCommand.ObjectVisible:
                    ObjectVisible(act);
                    break;

                case ActionCommand.ObjectAttack:
                    RunSubTask(ObjectAttack(act));
                    break;

                case ActionCommand.ObjectAddSkill:
                    ObjectAddSkill(act);
                    break;

                case ActionCommand.ObjectTalk:
                    RunSubTask(ObjectTalk(act));
                    break;

                case ActionCommand.ObjectSetLastId:
                    ObjectSetLastId(act);
                    break;

                case ActionCommand.ObjectSetHeadState:
                    ObjectSetHeadState(act);
                    break;

                case ActionCommand.ObjectSetAI:
                    ObjectSetAI(act);
                    break;

                case ActionCommand.ObjectSetSmallMapIcon:
                    ObjectSetSmallMapIcon(act);
                    break;

                case ActionCommand.AddAppleTree:
                    AddAppleTree(act);
                    break;

                case ActionCommand.AddStone:
                    AddStone(act);
                    break;

                case ActionCommand.AddArea:
                    AddArea(act);
                    break;

                case ActionCommand.CanAttack:
                    SetCanAttack(act);
                    break;

                case ActionCommand.AddTimer:
                    AddTimer(act);
                    break;

                case ActionCommand.ShowTimer:
                    ShowTimer(act);
                    break;

                case ActionCommand.HideTimer:
                    HideTimer(act);
                    break;

                case ActionCommand.FilmView:
                    RunSubTask(Film2Line(act));
                    break;

                case ActionCommand.BlackScreen:
                    RunSubTask(FilmLine(act));
                    break;

                case ActionCommand.ShowText:
                    RunSubTask(WaitFilm(act));
                    break;

                case ActionCommand.ShowUI:
                    RunSubTask(WaitHideUI(act));
                    break;

                case ActionCommand.NpcTalk:
                    RunSubTask(WaitGotKids(act));
                    break;

                case ActionCommand.CameraFollow:
                    CameraFollow(act);
                    break;

                case ActionCommand.CameraPath:
                    RunSubTask(CameraPath(act));
                    break;

                case ActionCommand.CameraPos:
                    RunSubTask(CameraPos(act));
                    break;

                case ActionCommand.CameraLookAt:
                    RunSubTask(CameraLookAt(act));
                    break;

                case ActionCommand.CameraParams:
                    CameraParams(act);
                    break;

                case ActionCommand.CameraKeep:
                    CameraKeep(act);
                    break;

                case ActionCommand.CutScene:
                    RunSubTask(CutScene(act));
                    break;

                case ActionCommand.AddTask:
                    AddTask(act);
                    break;

                case ActionCommand.ShowPathGuide:
                    ShowPathGuide(act);
                    break;

                case ActionCommand.HidePathGuide:
                    HidePathGuide(act);
                    break;

                case ActionCommand.SetGoal:
                    SetGoal(act);
                    break;

                case ActionCommand.SoundPlay:
                    SoundPlay(act);
                    break;

                case ActionCommand.BGMPlay:
                    BGMPlay(act);
                    break;

                case ActionCommand.BGMStop:
                    BGMStop(act);
                    break;

                case ActionCommand.AutoPlay:
                    AutoPlay(act);
                    break;

                case ActionCommand.SmallMapEffect:
                    SmallMapEffect(act);
                    break;

                case ActionCommand.SmallMapObj:
                    SmallMapObj(act);
                    break;

                case ActionCommand.SmallMapAddBoss:
                    SmallMapAddBoss(act);
                    break;

                // Wait is reported as unknown here, like BoxFight.
                case ActionCommand.Wait:
                    SetError("Unknown " + act.cmd);
                    break;

                case ActionCommand.Time:
                    SetTime(act);
                    break;

                case ActionCommand.UnsupportMultiplayer:
                    UnsupportMultiplayer(act);
                    break;

                case ActionCommand.UnsupportSceneType:
                    UnsupportSceneType(act);
                    break;

                case ActionCommand.SetGlobal:
                    SetGlobal(act);
                    break;

                case ActionCommand.SendGameEvent:
                    SendGameEvent(act);
                    break;

                case ActionCommand.SendBossEvent:
                    SendBossEvent(act);
                    break;

                case ActionCommand.EndGame:
                    EndGame(act);
                    break;

                case ActionCommand.ShowRewards:
                    RunSubTask(WaitPopupReward(act));
                    break;

                case ActionCommand.SceneEnter:
                    SceneEnter(act);
                    break;

                case ActionCommand.SceneLeave:
                    SceneLeave(act);
                    break;

                case ActionCommand.PreLoadScene:
                    PreLoadScene(act);
                    break;

                case ActionCommand.SceneTransmit:
                    SceneTransmit(act);
                    break;

                default:
                    SetError("Unknown " + act.cmd);
                    break;
            }
        }

        /// <summary>
        /// Writes the action's text as an info log line only while TriggerManager.EnableLog is set,
        /// so the text is not built at all when logging is off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DoLog(TriggerBase act)
        {
            if (TriggerManager.EnableLog)
                global::Log.LogInfo("{0}", act.GetText(this));
        }

        /// <summary>
        /// Asks the manager to set a state, by default for this runner's own index with its start
        /// state. When a "trigger" argument is given, both the index and the state come from the
        /// trigger that argument names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetState(TriggerBase act)
        {
            int st, idx, delay;
            string trigger;
            // A missing "delay" argument defaults to 0 and is passed through to the manager
            // unchanged.
            delay = act.GetInt(this, "delay", 0);
            idx = _state_idx;
            st = _start_state;
            trigger = act.GetString(this, "trigger", null);
            if (trigger != null) {
                // With a trigger id the target state is that trigger's current one from
                // _mgr.GetState, not this runner's _start_state.
                idx = _mgr.FindStateIdxByTriggerId(trigger, true);
                st = _mgr.GetState(idx);
            }
            // A negative index means there is nothing to update, whether from a failed lookup or
            // from this runner's own index, and the call is skipped.
            if (idx < 0)
                return;
            _mgr.SetState(idx, st, delay);
        }

        /// <summary>
        /// Stops the animation the action refers to, starting from "start_time", which defaults to
        /// 0 when omitted; if no Animation is found the action does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StopAnim(TriggerBase act)
        {
            float start_time;
            Animation ani;
            ani = act.GetAnimation(this, false);
            if (ani == null)
                return;
            start_time = act.GetFloat(this, "start_time", 0);
            AnimUtils.StopAnim(ani, start_time);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ChangeAnim(TriggerBase act)
        {
            Animation ani = act.GetAnimation(this, false);
            if (!ani)
                return;
        }

        /// <summary>
        /// Sets the scenario attack flag, but only in scenes whose scene_sort_id is 3; in any other
        /// scene the action has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCanAttack(TriggerBase act)
        {
            int val;
            // Value is read before the scene check. Only 1 enables attacking; 0, a missing
            // argument (default 0) or any other number such as 2 sets ScenarioTempBlock-free
            // attack to false.
            val = act.GetInt(this, "Value", 0);
            if (global::PluginMM.scene.model.scene_base.scene_sort_id != 3)
                return;

            TollgateControl.ScenarioAttack = val == 1;
        }

        /// <summary>
        /// Adds a temporary block for every BlockBehaviour matched by "name", with "Value" as the
        /// block type and "Jump" passed along. When "IsHurt" is positive it also applies block
        /// damage to the objects the block set affects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetBlock(TriggerBase act)
        {
            int type;
            int jump;
            bool precise;
            type = act.GetInt(this, "Value", 0);
            jump = act.GetInt(this, "Jump", 0);
            // "Precise" is true merely by being present, whatever its value, and applies to every
            // block in this action.
            precise = act.HasArg("Precise");
            List<BlockBehaviour> blk_all = act.GetComponents<BlockBehaviour>(this, "name", false);
            int isHurt = act.GetInt(this, "IsHurt", 0);
            // A type of 0, which is also the default when "Value" is missing, aborts the action
            // before any block is added.
            if (type == 0)
            {
                SetError("SetBlock: Value is 0");
                return;
            }
            List<ObjBehaviour> hurt = null;
            bool hurtAttack = isHurt > 0;
            // The hurt targets are collected from the block components before any temporary block
            // is registered, and the damage is applied only after all of them are added.
            if (hurtAttack)
                hurt = global::PluginMM.obj.FindBlockHurtObj(blk_all);
            foreach (BlockBehaviour blk in blk_all)
            {
                Rect rc;
                // The key must match the one ClearBlock builds, or the block could not be removed
                // later.
                string blockName = "ScenarioTempBlock" + blk.name;
                // Each block's own is_precise setting chooses between the position-list form and
                // the rectangle form of AddTempBlock; the action-level precise flag is passed
                // along in both forms.
                if (blk.is_precise) {
                    List<int> li = blk.GetPosList();
                    global::PluginMM.scene.AddTempBlock(blockName, li, type, jump, precise);
                } else {
                    rc = blk.GetBlockRect();
                    global::PluginMM.scene.AddTempBlock(blockName, rc, type, jump, precise);
                }
            }
            if (!hurtAttack)
                return;
            // The raw IsHurt value is passed on, so for example IsHurt 3 reaches DoBlockHurt as 3,
            // not as true.
            global::PluginMM.obj.DoBlockHurt(hurt, isHurt);
        }

        /// <summary>
        /// Removes the temporary block for each matched BlockBehaviour by rebuilding the same name
        /// key that SetBlock used. Two objects that share a name map to one key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearBlock(TriggerBase act)
        {
            List<BlockBehaviour> blk_all = act.GetComponents<BlockBehaviour>(this, "name", false);
            foreach (BlockBehaviour blk in blk_all)
            {
                string blockName = "ScenarioTempBlock" + blk.name;
                global::PluginMM.scene.RemoveTempBlock(blockName);
            }
        }

        /// <summary>
        /// Sets the "Blocked" and "Passed" effect names, either of which may be null, on the
        /// matched blocks. It goes through the same _SetOneWay helper as the one-way commands, with
        /// both boolean flags false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetBlockEffect(TriggerBase act)
        {
            string eff1 = act.GetString(this, "Blocked", null);
            string eff2 = act.GetString(this, "Passed", null);
            List<BlockBehaviour> blk_all = act.GetComponents<BlockBehaviour>(this, "name", false);
            _SetOneWay(false, blk_all, eff1, eff2, false);
        }
    }
}
