/*
 * Coroutine action handlers for a trigger runner that share one timing frame, held in
 * _frame_start_time and _frame_size. Camera and scene actions size the frame and start their
 * motion from its start time. The wait action then blocks until the frame, or a fixed delay, has
 * elapsed, and moves the frame start forward so later actions begin from there.
 */
using System.Collections.Generic;

namespace scenario
{
    using System.Collections;
    using UnityEngine;

    internal partial class TriggerRunner
    {
        IEnumerator do_action_task_wait(TriggerBase act)
        {
            // A missing or zero "time" selects the frame-based branch below instead of a fixed
            // delay.
            float f = act.GetFloat(this, "time", 0f);
            Trace("do_action_task_wait \t {0} \t {1} \t {2} \t {3}", _id, _frame_start_time, _frame_size, f);

            if (f > 0f)
            {
                // Example: frame start 10, size 3, f 1 waits until 11, then start becomes 11 and
                // size 2; with f 5 the size would be -2, so it is clamped to 0.
                var end_time = _frame_start_time + f;
                while (Time.time < end_time)
                    yield return 100;

                Trace("do_action_task_wait timeout \t {0} \t {1}", _id, end_time);
                _frame_start_time += f;
                _frame_size -= f;
                if (_frame_size < 0f)
                    _frame_size = 0f;
            }
            else
            {
                // Blocks while any dynamic frame is pending, or until the current frame's end time
                // has passed.
                while (_frame_size_dynamic > 0 || Time.time < _frame_start_time + _frame_size)
                    yield return 100;

                Trace("do_action_task_wait frame \t {0} \t {1}", _id, _frame_size);
                _frame_start_time += _frame_size;
                _frame_size = 0f;

                // After the frame closes, waits for sub tasks; a wait over one second is only
                // logged and never aborts.
                var start = Time.time;
                while (!_sub_tasks.IsDone)
                    yield return null;

                var finish = Time.time;
                var span = finish - start;
                if (span > 1f)
                {
                    string msg = string.Format("sub tasks took too long: {0} -> {1} ({2})", start, finish, span);
                    Log.LogError(msg);
                    Trace(msg);
                }
            }

            Trace("do_action_task_wait done \t {0}", _id);
        }

        IEnumerator _do_action_play_scene(TriggerBase act)
        {
            SetFrameSizeDynamic();
            PluginMM.mainRole.LockInput(true);
            // The unlock is handed to Task.SetLeave to pair with the lock above.
            Task.SetLeave(new Action(PluginMM.mainRole.UnlockInput));

            string scene_script_path = act.GetString(this, "scene", null);
            // Only these two scene names are handled; any other value, including the null default,
            // reaches SetError.
            if (scene_script_path == "003_flashorbstart")
            {
                yield return Task.Call(PluginMM.shenbing.CutScene_Play(this));
                yield break;
            }
            if (scene_script_path == "007_wedding")
            {
                yield return Task.Call(new WeddingCutScene().Play(this));
                yield break;
            }

            SetError("_do_action_play_scene unknown scene {0}", scene_script_path);
        }

        IEnumerator _do_action_camera_string(TriggerBase act)
        {
            var cur_cam_for_shake = act.GetGameObject(this, true);
            if (cur_cam_for_shake) // look for the string device
            {
                _has_play_camera = true;
                // The frame length comes from the object's Animation, and the path-following
                // starts at the frame start.
                SetFrameSize(AnimUtils.GetAnimTime(cur_cam_for_shake.GetComponent<Animation>()));
                yield return Task.Call(PluginMM.camera.FollowPath(cur_cam_for_shake, _frame_start_time));
            }
        }

        IEnumerator _do_action_camera_clone(TriggerBase act)
        {
            var cur_cam_for_shake = act.GetGameObject(this, true);
            if (cur_cam_for_shake)
            {
                _has_play_camera = true;
                var time = act.GetFloat(this, "time", 0f);
                SetFrameSize(time);
                yield return Task.Call(PluginMM.camera.MoveTo(cur_cam_for_shake, _frame_start_time, time, null));
            }
        }

        IEnumerator _do_action_camera_lookat(TriggerBase attr)
        {
            float rot_go_time = attr.GetFloat(this, "time", 0.2f);
            Vector3? vec_use_to_look_at = null;

            // The game object's position is tried first, then the CenterPos of the object found by
            // id. If neither exists, the action errors without changing the frame.
            GameObject g = attr.GetGameObject(null, false);
            if (g != null)
            {
                vec_use_to_look_at = g.transform.position;
            }
            else
            {
                ObjBehaviour a = attr.GetObjById(this, null, false);
                if (a != null)
                    vec_use_to_look_at = a.CenterPos;
            }

            if (!vec_use_to_look_at.HasValue)
            {
                SetError("_do_action_camera_lookat  error");
                yield break;
            }

            SetFrameSize(rot_go_time);
            yield return Task.Call(PluginMM.camera.LookAt(vec_use_to_look_at.Value, _frame_start_time,
                                                          rot_go_time));
        }
    }
}
