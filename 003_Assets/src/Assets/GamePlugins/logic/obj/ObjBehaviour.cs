/*
 * Runs gathering, scripted movement, camp changes and effect cleanup for a scene object. Gathering
 * starts when StartGather queues _Gather, which waits for the target reference to resolve and then
 * picks the static or dynamic path from the resource config. The first slot of
 * Data.Monitor.person_status.u64s_args is the shared state: LockStart while waiting, Gathering
 * while the static loop runs, and any other value makes these coroutines stop early. Client
 * objects take commands through SetNextCommand, while other objects are driven by
 * PushSimulateCommand and CancelCommand, using matching command labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    //-----------------------------------------------
    // Methods
    //--------------------------------------------------
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _Follow_AttackObj(ObjBehaviour master, ObjBehaviour.ActionInfo act)
    {
        // Yielding the inner enumerator makes this coroutine wait until _petattack finishes.
        yield return _petattack(master, act);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _Follow_MoveObjPos(ObjBehaviour master, CheckHandler checker)
    {
        // Waits on _petmove the same way the attack wrapper waits on _petattack.
        yield return _petmove(master, checker);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartGather(int aoi_id)
    {
        // Only queues the coroutine as the next Action command; _Gather does not start until the
        // command system runs it.
        SetNextCommand("open/close gather", ObjBehaviour.CmdType.Action, _Gather(aoi_id));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _Gather(int aoi_id)
    {
        ObjRef target_ref = null;
        // Sets LockStart before the target is looked up, so any other code that writes a different
        // value to this slot cancels the wait below.
        this.Data.Monitor.person_status.u64s_args[0] = (ulong)ObjBehaviour.PersonStatus.LockStart;

        target_ref = new ObjRef(aoi_id);
        {
            // Checks once per frame until the reference resolves or the status leaves LockStart.
            while (!target_ref.IsValid && this.Data.Monitor.person_status.u64s_args[0] == (ulong)ObjBehaviour.PersonStatus.LockStart)
            {
                yield return null;
            }

            // If the status was changed while waiting, the reference is released before quitting,
            // matching the release at the end of the normal path.
            if (this.Data.Monitor.person_status.u64s_args[0] != (ulong)ObjBehaviour.PersonStatus.LockStart)
            {
                ObjRef.UnRef(target_ref);
                yield break;
            }
        }

        // The target's resource slot 0 holds the resource id, which is used with the scene ID as
        // the config key.
        ulong resource_id = target_ref.GetObj().Data.Monitor.resource.u64s_args[0];
        var target_config = PluginMM.config.GetResourceConfigs().Get(PluginMM.scene.ID, resource_id);
        // The static path drives its own gather state and animation here; the dynamic path only
        // sends a request and plays its animation later, in RecvDynamicGather.
        if (target_config.static_or_dynamic == DataMonitorDynamic.ResourceConfig.SoD.Static)
        {
            yield return _GatherStatic(target_ref.GetObj());
        }
        else
        {
            yield return _GatherDynamic(target_ref.GetObj());
        }

        // Released only after whichever gather coroutine was chosen has finished.
        ObjRef.UnRef(target_ref);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _GatherStatic(ObjBehaviour target)
    {
        Notice(ObjNotice.ResourcePrepareEnd);
        // The request carries the target monitor id and the main character's chid; the lambda
        // fills the message before SendMsg traces it.
        SendMsg(CliProto.CS_REQ_GATHER_PRESSING_BEGIN, c =>
        {
            MsgCsReqGatherPressingBegin.Data.Builder b = MsgCsReqGatherPressingBegin.Data.CreateBuilder();
            b.Monid = target.Data.Monitor.id;
            b.ChId = PluginMM.obj.ch.Data.public_info.chid;
            b.Param = false;
            c.Param = b.Build().ToByteString();
            c.ResetBC();
        });

        // Continues only while the status is still LockStart; otherwise it ends without marking
        // the object as gathering.
        if (this.Data.Monitor.person_status.u64s_args[0] != (ulong)ObjBehaviour.PersonStatus.LockStart)
        {
            yield break;
        }

        // _SimulateStaticGather stops as soon as this slot holds anything other than Gathering.
        this.Data.Monitor.person_status.u64s_args[0] = (ulong)ObjBehaviour.PersonStatus.Gathering;
        // Turns toward the target using the XZ difference between the two positions.
        PlaySetDir(MathUtils.XZ2Degree(target.Data.pos.x - Data.pos.x, target.Data.pos.z - Data.pos.z));
        // The polling coroutine runs through PluginMM.Invoke, outside the command queue, while the
        // start animation below plays at once.
        PluginMM.Invoke(_SimulateStaticGather());
        ulong resource_id = target.Data.Monitor.resource.u64s_args[0];
        var animSet02 = PluginMM.config.GetResourceConfigs().Get(PluginMM.scene.ID, resource_id).anim_set_02;
        this.DoAction(animSet02.start, false, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _SimulateStaticGather()
    {
        ObjBehaviour.ResourcesSD res;
        while (true)
        {
            // Re-reads the config every frame, keyed by this object's own resource slot 0.
            res = PluginMM.config.GetResourceConfigs().Get(PluginMM.scene.ID, this.Data.Monitor.resource.u64s_args[0]);
            if (this.Data.Monitor.person_status.u64s_args[0] != (ulong)ObjBehaviour.PersonStatus.Gathering)
            {
                yield break;
            }
            // Slot 1 minus server time is compared with gathertime in milliseconds; for example,
            // slot 1 at 10000, server time at 5000 and gathertime 3 give 5000 > 3000, so the loop
            // exits and the loop animation starts.
            if (this.Data.Monitor.resource.u64s_args[1] - (ulong)PluginMM.Timer.server_now > (ulong)res.gathertime.Value * 1000)
            {
                break;
            }

            yield return null;
        }

        // Forced and looping, so it replaces the start animation.
        this.DoAction(res.anim_set_02.start_loop, true, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvStaticGatherError()
    {
        // Only client objects react to the error; non-client objects handle the same label in
        // RecvStaticGather.
        if (!_is_client)
        {
            return;
        }
        CancelCommand("simulate static gather");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvStaticGather(bool is_prepare)
    {
        if (_is_client)
        {
            return;
        }

        // Prepare pushes the simulation and anything else cancels it; both use the same label, so
        // the cancel only reaches a command pushed under it.
        if (is_prepare)
        {
            PushSimulateCommand("simulate static gather", ObjBehaviour.CmdType.Action, _SimulateStaticGather());
        }
        else
        {
            CancelCommand("simulate static gather");
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _GatherDynamic(ObjBehaviour target)
    {
        // Only sends the begin request with the target monitor id; the animation comes from
        // RecvDynamicGather.
        SendMsg(CliProto.CS_REQ_GATHER_BEGIN, c =>
        {
            MsgCsReqGatherBegin.Data.Builder db = MsgCsReqGatherBegin.Data.CreateBuilder();
            db.Monid = target.Data.Monitor.id;
            db.Param = false;
            c.Param = db.Build().ToByteString();
            c.ResetBC();
        });
        yield break;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvDynamicGather()
    {
        // Client objects replace their next command, while other objects have the playback pushed
        // as a simulated command.
        if (_is_client)
        {
            SetNextCommand("play dynamic gather", ObjBehaviour.CmdType.Action, _PlayDynamicGather());
        }
        else
        {
            PushSimulateCommand("play dynamic gather", ObjBehaviour.CmdType.Action, _PlayDynamicGather());
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _PlayDynamicGather()
    {
        var res = PluginMM.config.GetResourceConfigs().Get(PluginMM.scene.ID, this.Data.Monitor.resource.u64s_args[0]);

        Notice(ObjNotice.ResourcePrepareEnd);
        var key = PluginMM.timeProxy.MilliseoncdFromStartup;

        // pos[0] and pos[2] of the resource config are its x and z, so the object turns toward the
        // resource, stops, and starts the looping animation.
        PlaySetDir(MathUtils.XZ2Degree(res.pos[0] - Data.pos.x, res.pos[2] - Data.pos.z));
        Stop();
        DoDynamicAnim(res.anim_set_02, key);
        yield break;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlaySetPos(float x, float y)
    {
        // Updates both the logical position and the motion component so they agree; the second
        // argument is the ground-plane z, as PlayMoveTo shows by comparing it with the motion
        // position's z.
        _SetPos(x, y, false);
        _motion.SetPosition(x, y);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlaySetDir(float dir)
    {
        // Sets the logical direction and the motion direction together, like PlaySetPos does for
        // position.
        _SetDirection(dir, false);
        _motion.SetDir(dir);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TempHide()
    {
        // Stops for good and parks the transform far outside the scene; _is_tmp_hide records the
        // hidden state until TempShow clears it.
        StopForever();
        transform.position = new Vector3(-1000f, -1000f, -1000f);
        _is_tmp_hide = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TempShow(float x, float y, float dir)
    {
        _is_tmp_hide = false;
        Stop();
        PlaySetPos(x, y);
        PlaySetDir(dir);

        // Objects without a fight pet are done once they are placed.
        if (FightPet == null)
        {
            return;
        }

        FightPet.StopNow();
        // The pet is stopped and moved to a random position near the owner's new x/z.
        var pos = PluginMM.scene.GetRandomPos(Data.pos.x, Data.pos.z, 3f, 2f);
        FightPet.SetPosAll(pos.x, pos.y);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator PlayMoveTo(float x, float y)
    {
        Vector3 pos_start = _motion.GetPos();
        Vector2 pos_obj = new Vector2(x, y);
        Vector2 pos_host = new Vector2(pos_start.x, pos_start.z);
        Vector2 vec_move = pos_obj - pos_host;
        float dir = MathUtils.XZ2Degree(vec_move.x, vec_move.y);
        // Faces along the move vector and starts moving toward the goal point.
        _SetDirection(dir, true);
        _StartMove(vec_move, false);
        while (true)
        {
            var pos_test = _motion.GetPos();
            var vec_test1 = pos_obj - new Vector2(pos_test.x, pos_test.z);
            var vec_test2 = pos_host - new Vector2(pos_test.x, pos_test.z);
            // Stops when the remaining vector points against the original move, or when the
            // distance covered reaches the full length. For example, start (0,0) and goal (4,0) at
            // (4.1,0) give a dot of -0.4, so the loop ends. A goal equal to the start gives a dot
            // of 0 and ends on the first frame.
            if (Vector2.Dot(vec_test1, vec_move) <= 0f || vec_test2.sqrMagnitude >= vec_move.sqrMagnitude)
            {
                break;
            }
            yield return null;
        }

        // Snaps exactly onto the goal, removing any overshoot from the last frame.
        _SetPos(pos_obj.x, pos_obj.y, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator WaitLongIdle(float duration)
    {
        // Starts the named idle animation and waits for the given duration.
        DoAction("page_idle_02");
        yield return PluginMM.Wait(duration);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlayAnim(string anim_id)
    {
        // Only raises the notice; playback is left to whatever listens for OnPlaySkillStart.
        Notice(ObjNotice.OnPlaySkillStart, anim_id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LookAt(Vector3 pos)
    {
        LookAt(pos, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetCamp(int camp_id)
    {
        // Stores the camp and redraws the nick and HP bar. The main role then refreshes
        // camp-dependent state and picks a new target, while other client objects stop at once.
        Data.zhenyin = camp_id;
        UpdateHead_Nick();
        UpdateHead_HpBar();
        if (IsMainRole)
        {
            PluginMM.obj.OnMainRoleZhenyinChange();
            PluginMM.mainRole.SelectNextTarget();
        }
        else if (_is_client)
        {
            StopNow();
        }

        // The fight pet, both follow beasts and the trap take the same camp, each only if present.
        if (_fight_pet != null)
        {
            _fight_pet.SetCamp(camp_id);
        }
        if (_local_follow_moveable_beast != null)
        {
            _local_follow_moveable_beast.SetCamp(camp_id);
        }
        if (_local_follow_unmoveable_beast != null)
        {
            _local_follow_unmoveable_beast.SetCamp(camp_id);
        }
        if (_local_trap != null)
        {
            _local_trap.SetCamp(camp_id);
        }

        // Only aoi_type 7 objects with appearance data go on to the particle choice.
        if (Data.aoi_type != 7 || Data.appear == null)
        {
            return;
        }

        ItemAppearData item = Data.appear as ItemAppearData;
        // For item_type 4, the particle id depends on camp: 0 is neutral, the main role's camp is
        // friendly, and anything else is enemy. ChangeAppear then announces the new id.
        if (item.item_type == 4)
        {
            if (Data.zhenyin == 0)
            {
                item.partical_id = ConvertUtils.ToInt("neutral_partical_id");
            }
            else if (Data.zhenyin == PluginMM.mainRole.GetMainRoleData().zhenyin)
            {
                item.partical_id = ConvertUtils.ToInt("friend_partical_id");
            }
            else
            {
                item.partical_id = ConvertUtils.ToInt("enemy_partical_id");
            }
            Notice(ObjNotice.ChangeAppear);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator PlayLeaveEffect(Vector3 scale, Vector3 offset, float duration)
    {
        // Multiplies by the model's x scale so the effect size follows the object.
        scale = scale * GetScale();
        ToolEffect2 eff;
        var trans = EffectManager.CreateObj(EffectManager.Pool.GlobalEffect, "50001/effect", out eff, false);
        trans.position = new Vector3(Data.pos.x + offset.x, Data.pos.y + offset.y, Data.pos.z + offset.z);

        // Over the duration, the offset sinks 0.8 units and the scale shrinks to one; the effect
        // is reset after both tweens finish.
        var tween_pos = eff.CreateLinearTween(Vector3.Lerp, offset, offset - new Vector3(0f, 0.8f, 0f), duration);
        var tween_scale = eff.CreateLinearTween(Vector3.Lerp, scale, Vector3.one, duration);
        yield return eff.PlayTween(tween_pos, tween_scale);
        eff.Reset();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartWalkOut(Transform t2, IObjWalkOutCallback callback)
    {
        // Only queues the walk-out coroutine as the next Move command.
        SetNextCommand("walk out", ObjBehaviour.CmdType.Move, _WalkOut(t2, callback));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _WaitAction2()
    {
        // Waits while an action is current and runs a queued command as a nested coroutine,
        // clearing it afterward. It returns once neither exists.
        while (true)
        {
            if (_curr_act != null)
            {
                yield return null;
            }
            else if (_next_cmd != null)
            {
                yield return StartCoroutine(_next_cmd);
                _next_cmd = null;
            }
            else
            {
                break;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ContinueWalkOut()
    {
        // Only sets the flag; nothing acts on it here.
        _has_continue_walk_out = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StopWalkOut()
    {
        // Only sets the flag, like ContinueWalkOut.
        _has_stop_walk_out = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartWalkBack(Transform t2)
    {
        SetNextCommand("walk back", ObjBehaviour.CmdType.Move, _WalkBack(t2));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _WalkBack(Transform t2)
    {
        // Unity's overloaded == treats a destroyed object as null, so the effect is closed only
        // when it still exists.
        UnityEngine.Object obj = this.FindCertainEffectWithFx(BeastUtils.CarryRidingEffect);
        if (!(obj == null))
        {
            this.CloseCertainEffect(BeastUtils.CarryRidingEffect);
        }
        // Detaches t2 so it no longer moves with this object.
        t2.SetParent(null);
        yield break;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChooseColor()
    {
        SetNextCommand("choose color", CmdType.Move, _ChooseColor());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _ChooseColor()
    {
        while (true)
        {
            // The first tween raises _LightIntensity from 0 to 1. The second goes from 2 down to 0
            // (x = 0.5 gives 1.0), then the coroutine ends.
            yield return SimpleTween.CreateFromOne(0.0f, 1f, (x) =>
            {
                var shader3 = ToolShader.Get(this.transform.gameObject, 0);
                float start = 0.0f;
                shader3.SetProperty("_LightIntensity", start + x);
            });
            yield return SimpleTween.CreateFromOne(0.0f, 1f, (x) =>
            {
                var shader3 = ToolShader.Get(this, 0);
                float start = 0.0f;
                shader3.SetProperty("_LightIntensity", start + 2f - x * 2);
            });
            break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartTurn(float deg)
    {
        // Queues the turn as the next Move command, replacing a pending one the same way other
        // Start methods do.
        SetNextCommand("test rotate", ObjBehaviour.CmdType.Move, _Turn(deg));
    }

    // 人物的采集状态 (Data.Monitor.person_status 的第一个参数)
    public enum PersonStatus : ulong
    {
        /// <summary>
        /// Zero means the object is not gathering.
        /// </summary>
        None = 0,
        LockStart = 1, // value not fixed by the code
        Gathering = 2, // value not fixed by the code
    }

    // 资源点的动作: 开始和循环
    public class GatherAnimSet
    {
        /// <summary>
        /// start plays once when a static gather begins; start_loop repeats while gathering.
        /// </summary>
        public string start;
        public string start_loop;
    }

    // 资源点的配置
    public class ResourcesSD
    {
        /// <summary>
        /// Decides whether _Gather takes the static or the dynamic path.
        /// </summary>
        public DataMonitorDynamic.ResourceConfig.SoD static_or_dynamic;
        public GatherAnimSet anim_set_02;
        public int? gathertime; // 采集时间 (秒)
        public float[] pos;     // 资源点的位置 x, y, z
    }

    // 正在做的动作和排着的下一个命令
    private ActionInfo _curr_act;
    /// <summary>
    /// Run and then cleared by _WaitAction2.
    /// </summary>
    private IEnumerator _next_cmd;

    // 播放一个动作
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoAction(string anim_name)
    {
        // Plays once with a cross-fade.
        DoAction(anim_name, false, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoAction(string anim_name, bool loop, bool force)
    {
        // Null or empty names are ignored, so a config with no animation set plays nothing.
        if (string.IsNullOrEmpty(anim_name))
        {
            return;
        }
        var info = new obj.ObjAnimPlayInfo();
        info.type = obj.ObjAnimType.Custom;
        info.fname = anim_name;
        // force uses Play instead of CrossFade, and loop chooses WrapMode.Loop over Once.
        info.play_mode = force ? obj.ObjAnimPlayMode.Play : obj.ObjAnimPlayMode.CrossFade;
        info.custom_anim_wrap_mode = loop ? WrapMode.Loop : WrapMode.Once;
        Notice(ObjNotice.OnPlayCustom, info);
    }

    // 动态采集的动作: 从 key (启动后的毫秒) 开始循环播放
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DoDynamicAnim(GatherAnimSet anim_set, long key)
    {
        // A missing animation set plays nothing.
        if (anim_set == null)
        {
            return;
        }
        DoAction(anim_set.start_loop, true, true);
    }

    // 发出一条客户端请求: fill 填参数
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendMsg(CliProto proto, Action<CliMsg> fill)
    {
        // Creates the message and sets its protocol, then lets fill set Param and call ResetBC
        // before the trace reads body_len.
        CliMsg msg = new CliMsg();
        msg.proto = proto;
        fill(msg);
        Trace("SendMsg:{0}, len:{1}", proto, msg.body_len);
    }

    // 沿 vec_move (平面) 走过去
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _StartMove(Vector2 vec_move, bool check_error)
    {
        // The plane vector's y is added to z, since movement happens on the XZ ground plane.
        Vector3 pos = _motion.GetPos();
        StartMove(1, pos.x + vec_move.x, pos.z + vec_move.y, null, 0f);
    }

    // 模型的缩放
    [MethodImpl(MethodImplOptions.NoInlining)]
    private float GetScale()
    {
        // Uses only the x component as the model's scale.
        return transform.localScale.x;
    }

    // 挂着的某个特效
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UnityEngine.Object FindCertainEffectWithFx(string name)
    {
        // Returns null when there is no attachment component, no attachment by that name, or no
        // effect on it.
        if (_attachment == null)
        {
            return null;
        }
        obj.Attachment attachment = _attachment.GetAttachment(name);
        if (attachment == null || attachment.effect == null)
        {
            return null;
        }
        return attachment.effect.GO;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseCertainEffect(string name)
    {
        // Does nothing when the object has no attachment component.
        if (_attachment != null)
        {
            _attachment.Remove(name);
        }
    }
}
