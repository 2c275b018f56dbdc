/*
 * Handles part of the scene controller's work: four scene-lifecycle events, read-only views of
 * state held elsewhere in the class, touch routing, and requests to change scenes. A touch passes
 * through stages in a fixed order: the current behavior's special handler, then an object under
 * the point, then named trigger colliders on layer 20, then the terrain. The first stage that
 * claims the touch ends it. Scene moves go through CheckMoveScene, which refuses while the
 * enter-scene task is still running.
 */
using System;
using System.Collections;
using System.Threading;
using UnityEngine;

partial class SceneControl : Control
{
    // 事件与属性的存储字段
    private Action gum;
    private Action gun;
    private Action guo;
    private Action gup;
    /// <summary>
    /// Holds the value behind TimeMoveToLastScene; the other four fields hold the handlers of the
    /// four events below.
    /// </summary>
    private float gur;

    // 开始载入地图
    public event Action StartLoadSceneEvent
    {
        add
        {
            // Each pass reads the current delegate and builds a combined one. It stores the result
            // only if the field still holds what was read; if another thread changed it in
            // between, the loop retries with the new value, so no subscription is lost and no lock
            // is needed.
            Action cur = gum, prev;
            do
            {
                prev = cur;
                cur = Interlocked.CompareExchange(ref gum, (Action)Delegate.Combine(prev, value), prev);
            } while (cur != prev);
        }
        remove
        {
            // Same retry loop as add. Delegate.Remove drops the last matching handler, leaves the
            // list unchanged if the handler is absent, and yields null once the last handler is
            // gone.
            Action cur = gum, prev;
            do
            {
                prev = cur;
                cur = Interlocked.CompareExchange(ref gum, (Action)Delegate.Remove(prev, value), prev);
            } while (cur != prev);
        }
    }

    // 地图载入完成
    public event Action PostLoadSceneEvent
    {
        add
        {
            Action cur = gun, prev;
            do
            {
                prev = cur;
                cur = Interlocked.CompareExchange(ref gun, (Action)Delegate.Combine(prev, value), prev);
            } while (cur != prev);
        }
        remove
        {
            Action cur = gun, prev;
            do
            {
                prev = cur;
                cur = Interlocked.CompareExchange(ref gun, (Action)Delegate.Remove(prev, value), prev);
            } while (cur != prev);
        }
    }

    // 请求进入场景
    public event Action EnterSceneEvent
    {
        add
        {
            Action cur = guo, prev;
            do
            {
                prev = cur;
                cur = Interlocked.CompareExchange(ref guo, (Action)Delegate.Combine(prev, value), prev);
            } while (cur != prev);
        }
        remove
        {
            Action cur = guo, prev;
            do
            {
                prev = cur;
                cur = Interlocked.CompareExchange(ref guo, (Action)Delegate.Remove(prev, value), prev);
            } while (cur != prev);
        }
    }

    // 请求离开场景
    public event Action LeaveSceneEvent
    {
        add
        {
            Action cur = gup, prev;
            do
            {
                prev = cur;
                cur = Interlocked.CompareExchange(ref gup, (Action)Delegate.Combine(prev, value), prev);
            } while (cur != prev);
        }
        remove
        {
            Action cur = gup, prev;
            do
            {
                prev = cur;
                cur = Interlocked.CompareExchange(ref gup, (Action)Delegate.Remove(prev, value), prev);
            } while (cur != prev);
        }
    }

    public PkResult LastPkResult
    {
        get { return _last_pk_result; }
    }

    public bool IsLaskRoleDead
    {
        get { return _is_last_role_dead; }
    }

    public bool IsReconnectOffline
    {
        get { return _is_reconnect_offline; }
    }

    /// <summary>
    /// True while the enter-scene task runs; CheckMoveScene relies on this to reject overlapping
    /// moves.
    /// </summary>
    public bool IsEntering
    {
        get { return _task_enter_scene.IsRunning; }
    }

    public bool HasPostFirstEnterScene
    {
        get { return _has_post_first_enter_scene; }
    }

    public resource.SceneBundle2 GetCurrentBundle() { return _cur_bundle; }
    public SceneResPack GetCurrentPack() { return _cur_pack; }

    public void TouchScreen(Vector2 spos)
    {
        bool focused = false;
        // The current behavior gets first claim on every touch.
        if (CurrentBehavior.OnSpecTouch(spos))
            focused = true;

        if (!focused)
        {
            var obj = PluginMM.obj.FindObjByScreenPos(spos);
            if (obj != null)
            {
                focused = true;
                // The behavior may take the object; if it declines, the main role handles it.
                if (!CurrentBehavior.OnTouchObject(obj))
                    PluginMM.mainRole.OnTouchObject(obj);
            }
        }

        if (focused)
            return;

        var camera = CameraUtils.main;
        if(camera != null)
        {
            /*-----------touch blending panel--------------*/
            var ray = camera.ScreenPointToRay(new Vector3(spos.x, Screen.height - spos.y, 0));
            // The ray reaches 1000 units and hits only layer 20 (mask 1048576). The loop does not
            // break, so every trigger along the ray is handled.
            var hits = Physics.RaycastAll(ray, 1000, 1 << 20);
            for(int i = 0; i < hits.Length; ++i)
            {
                var hit = hits[i];
                var hit_transform = hit.transform;
                if (hit_transform == null)
                    continue;

                // Some triggers are matched by their parent's name, others by their own.
                if (hit_transform.parent != null && hit_transform.parent.name == "sys_jump_mobaimap")
                {
                    focused = true;
                    PluginMM.fengbei.show_mobaipanel();
                }
                else if (hit_transform.name == "sys_jump_shopmap")
                {
                    focused = true;
                    PluginMM.treemessage.ShowMainPanel();
                }
                else if (hit_transform.name == "sys_jump_goldcap")
                {
                    focused = true;
                    PluginMM.christmas.showGiftPanel();
                }
                else if (hit_transform.name == "sys_jump_rankmap")
                {
                    focused = true;
                    PluginMM.christmas.showsignpanel();
                }
                else if (hit_transform.parent != null && hit_transform.parent.name == "sys_jump_zhaoqinmap")
                {
                    focused = true;
                    PluginMM.opeActivity.model.playani();
                }
            }
        }

        if (focused)
            return;

        // Null means no terrain lies under the point, so the touch is dropped.
        var term = PluginMM.scene.Screen2Terrain(spos);
        if (term == null)
            return;

        focused = true;
        if (!CurrentBehavior.OnTouchTerrain(term.Value))
            PluginMM.mainRole.OnTouchTerrain(term.Value);
    }
    #region 地图切换

    /// <summary>
    /// 开始跳转至目标场景入口时进行判断
    /// </summary>
    ///<returns>
    /// 检查是否进行跳转（true则进行跳转，false取消跳转）
    ///</returns>     
    public bool CheckMoveScene()
    {
        if(IsEntering)
        {  // 如果重进地图正在进行中则取消此次跳转
            Log.LogError("旧场景还未退出，失败！");
            return false;
        }

        return true;
    }

    public bool IsSameSceneInsId(Hashtable ht)
    {
        // Unboxing throws if the key is missing or its value is not a boxed int.
        int scene_ins_id = (int)ht["scene_ins_id"];
        return scene_ins_id == model.scene_ins_id;
    }

    /// <summary>
    /// 通知服务器跳转至上一张地图
    /// </summary>
    public void MoveToLastScene()
    {
        Log.LogGameState("MoveToLastScene");
        // In local AI mode the leave state is saved before the request goes out.
        if(IsLocalAI)
        {
            LocalAi_SaveLeaveScene();
        }

        // Marked before sending; HasSendLeave exposes this flag.
        _has_send_leave = true;
        model.SendMoveToLast();
        TimeMoveToLastScene = Time.time;
    }
    public float TimeMoveToLastScene
    {
        get { return gur; }
        private set { gur = value; }
    }

    public bool HasSendLeave
    {
        get { return _has_send_leave; }
    }
    public void LeaveCurrentBehaviour()
    {
        // An entered pk mode takes precedence: dynamic first, then global. Only when neither is
        // entered is the server asked for the previous scene.
        if (PluginMM.dynamic_pk.IsEntered)
        {
            PluginMM.dynamic_pk.LeaveGame();
        }
        else if (PluginMM.globak_pk.IsEntered)
        {
            PluginMM.globak_pk.LeaveGame();
        }
        else
        {
            MoveToLastScene();
        }
    }
    #endregion
    #region Fbx

    public void TransmitScene(int dst_scene_id, int eft_id, float duration)
    {
        // Passes the destination, effect id and duration to Leave and hands its result to
        // Task.Run.
        Task.Run(Leave(dst_scene_id, eft_id, duration));
    }
    #endregion
    public void LogEnterScene(string fmt, params object[] args)
    {
        // Nothing is logged when logging is off or in the editor.
        if (!Log.Enable || Application.isEditor)
            return;

        // string.Format is called only when arguments exist, so a message containing literal
        // braces and no arguments is logged as is instead of throwing FormatException.
        var msg = args.Length > 0 ? string.Format(fmt, args) : fmt;

        var dt = Time.unscaledTime;
        var df = Time.frameCount;

        // Logs seconds and frames since entry, e.g. entry at 12.5 s, frame 300, and now 14.0 s,
        // frame 390, give "1.5;90;msg". Unscaled time ignores Time.timeScale.
        Log.LogInfo("enter scene {0};{1};{2}", dt - _time_enter_scene, df - _fc_enter_scene, msg);
    }

    /// <summary>
    /// 请求进入地图
    /// </summary>
    public void EnterScene(int dst_scene_id)
    {
        // The request is sent only if both the plugin loader check and CheckMoveScene pass.
        if (PluginMM.plugin_loader.CheckEnterScene(dst_scene_id))
        {
            if (CheckMoveScene())
            { // 是否可以移动到目的地图
                model.SendMoveScene(dst_scene_id);
            }
        }   
    }
}
