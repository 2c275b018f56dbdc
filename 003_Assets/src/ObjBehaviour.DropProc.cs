/*
 * Coroutines that animate or gate this object over frames. Two drop coroutines move it onto its
 * data position, one by a vertical fall and one by a ballistic arc from a given start point. A
 * collect coroutine hides the role's weapon until a server-time deadline and registers a leave
 * action that restores it. A polling coroutine finishes once the main role or its pet comes near.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public partial class ObjBehaviour : MonoBehaviour
{
    private IEnumerator DropProc4Appear()
    {
        Vector3 end_pos = this.Data.pos;
        // The landing point sits 0.2 above the scene height at the object's x and z, and the leave
        // action snaps there.
        end_pos.y = PluginMM.scene.GetHeight(end_pos.x, end_pos.z) + 0.2f;
        this.SetLeave(() => this.SetPosAll(end_pos));
        int height = 5;
        int g = 10;
        float start_time = Time.time;
        Vector3 start_pos = end_pos + new Vector3(0f, height, 0f);

        while (true)
        {
            // With g = 10 and a 5-unit start height, the fall is 5·t², so it lands after 1 second.
            float fall = 0.5f * g * (Time.time - start_time) * (Time.time - start_time);
            Vector3 pos = start_pos - new Vector3(0f, fall, 0f);
            if (pos.y <= end_pos.y)
            {
                pos = end_pos;
                this.SetPosAll(pos);
                break;
            }
            this.SetPosAll(pos);
            yield return null;
        }
    }

    IEnumerator DropProc(Vector3 drop_start_pos)
    {
        Vector3 end_pos = Data.pos;
        float g = 40;
        float jump_height = 6;
        float move_len = VectorUtils.Distance2D(drop_start_pos, end_pos);

        // Horizontal travel takes distance / 6 seconds; a 12-unit move lasts 2 s.
        float duration = move_len / jump_height;
        float height_diff = end_pos.y - drop_start_pos.y;
        // Chosen so y at t = duration equals end_pos.y: with zero height difference and duration
        // 2, up_speed = 0.5·40·4/2 = 40.
        float up_speed = (height_diff + 0.5f * g * duration * duration) / duration;
        //横向速度不会随着时间减少
        float start_time = Time.time;

        while (true)
        {
            float t = Time.time - start_time;

            float ratio = Mathf.Clamp01(t / duration);
            Vector3 pos = Vector3.Lerp(drop_start_pos, end_pos, ratio);
            pos.y = drop_start_pos.y + up_speed * t - 0.5f * g * t * t;
            SetPosAll(pos);
            yield return null;
            // Checked after the yield so the clamped final frame is drawn before snapping exactly
            // to end_pos.
            if (ratio >= 1)
            {
                SetPosAll(end_pos);

                break;
            }
        }
    }

    private IEnumerator StartCollectRote(float duration)
    {
        int weapon_id = 0;
        RoleAppearData rp_data = null;
        if (this.Data.appear != null)
        {
            rp_data = this.Data.appear as RoleAppearData;
            if (rp_data != null)
            {
                weapon_id = rp_data.weaponid;
            }
        }
        // On leave, the saved weapon id is put back and the appearance refreshed; non-role appear
        // data only gets the end notice.
        this.SetLeave(() =>
        {
            this.Notice(ObjNotice.OnCollectEnd);
            if (rp_data == null)
            {
                return;
            }
            rp_data.weaponid = weapon_id;
            this.Notice(ObjNotice.ChangeAppear);
        });
        long end_t = long.MaxValue;
        // A duration of 2.5 gives a deadline 2500 ms ahead; zero or negative keeps long.MaxValue,
        // so the loop does not end on time.
        if (duration > 0f)
        {
            end_t = TimeUtils.GetServerTimeMs() + (int)(duration * 1000f);
        }
        if (rp_data != null)
        {
            // -1 replaces the weapon while collecting.
            rp_data.weaponid = -1;
            this.Notice(ObjNotice.ChangeAppear);
        }
        this.Notice(ObjNotice.OnCollectStart);
        while (TimeUtils.GetServerTimeMs() < end_t)
        {
            yield return 1000;
        }
    }

    private IEnumerator AppearTimeoutProc()
    {
        this.Trace("121343 Destroy", new object[0]);
        while (true)
        {
            yield return 1000;
        }
    }

    private IEnumerator WaitNearByProc()
    {
        if (!_is_local_ai)
        {
            yield break;
        }

        while (true)
        {
            ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
            // Scene sort 62 uses a 9999 radius; other scenes use 12.
            if (PluginMM.scene.model.scene_base.scene_sort_id == 62)
            {
                if (main_role != null && this.IsNearBy(main_role, 9999f))
                {
                    yield break;
                }
            }
            else
            {
                //太近的话 漂浮卡主NPC
                if (main_role != null && this.IsNearBy(main_role, 12f))
                {
                    yield break;
                }
            }

            ObjBehaviour main_role_pet = PluginMM.mainRole.GetMainRolePet();
            // The pet's check uses radius 12 in every scene.
            if (main_role_pet != null && this.IsNearBy(main_role_pet, 12f))
            {
                yield break;
            }

            yield return 1000;
        }
    }
}
