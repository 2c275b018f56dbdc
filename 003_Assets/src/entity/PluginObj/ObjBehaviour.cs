/*
 * Runs the lifetime of a dropped item on the ground as a coroutine: it hides the item, optionally
 * waits for the object that dropped it, plays a drop animation, then polls forever for pickup.
 * When _is_local_ai is set, the item picks its own target: a nearby player or robot gets the
 * item's buffers and the item is removed, or the item removes itself after its lifetime. Otherwise
 * it watches the main role's distance and sends a pickup request when the role is in range.
 * Integer yields act as pauses, with longer pauses when the role is far away.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
  private IEnumerator _UpdateItem()
  {
    ItemAppearData appear = _data.appear as ItemAppearData;
    // Items of type 3 pause first (yielded value 500) before anything is shown.
    if (appear != null && appear.item_type == 3)
      yield return (object) 500;
    // Head info and appearance stay hidden until the start position is known, so the item does not
    // flash at its final spot.
    HeadInfoVisibleLogic = false;
    AppearVisibleLogic = false;
    Vector3? start_pos = new Vector3?();
    if (appear.droper_aoi_id != 0)
    {
      ObjBehaviour droper = PluginMM.obj.GetObject(appear.droper_aoi_id, false);
      if ((UnityEngine.Object) droper == (UnityEngine.Object) null)
      {
        // Polls each frame for up to 3000 game ms in case the dropper has not arrived yet. If it
        // is still missing, no start position is set and no drop animation plays.
        long wait_end_time = TimeUtils.GetGameTimeMs() + 3000L;
        while (TimeUtils.GetGameTimeMs() < wait_end_time)
        {
          yield return (object) null;
          droper = PluginMM.obj.GetObject(appear.droper_aoi_id, false);
          if ((UnityEngine.Object) droper != (UnityEngine.Object) null)
            break;
        }
      }
      if (PluginMM.scene.model.scene_base.scene_sort_id == 60)
      {
        // Animates from the dropper only if more than 59 s of life remain. For example,
        // disappear_time = now + 70000 gives now + 60000 < now + 71000, so it animates.
        if ((UnityEngine.Object) droper != (UnityEngine.Object) null && !droper.IsUIDead && TimeUtils.GetServerTimeMs() + 60000L < appear.disappear_time + 1000L)
          start_pos = new Vector3?(droper.Data.pos + Vector3.up * 0.3f);
      }
      else if ((UnityEngine.Object) droper != (UnityEngine.Object) null && !droper.IsUIDead)
      {
        long die_time = droper.DieTime;
        if (die_time > 0L)
        {
          // Waits until the dropper's death time, clamped at zero, so the item appears as the
          // dropper dies.
          long wait_ms = die_time - TimeUtils.GetGameTimeMs();
          if (wait_ms < 0L)
            wait_ms = 0L;
          start_pos = new Vector3?(droper.Data.pos + Vector3.up * 0.3f);
          yield return (object) wait_ms;
        }
      }
    }
    HeadInfoVisibleLogic = true;
    AppearVisibleLogic = appear.res_id != 0;
    if (PluginMM.scene.model.scene_base.scene_sort_id == 26)
    {
      // life_time is in seconds. With life_time 30, drop start is disappear_time − 30000. Only
      // items at most 2 ms past that play the sky drop; older ones are snapped to the ground and
      // laid flat.
      long drop_start_time = appear.disappear_time - appear.life_time * 1000;
      if (TimeUtils.GetServerTimeMs() - drop_start_time <= 2L)
      {
        yield return (object) Task.Call(_PlayDropFromSky());
      }
      else
      {
        Vector3 pos = Data.pos;
        pos.y = PluginMM.scene.GetHeight(pos.x, pos.z) + 0.2f;
        SetPosAll(pos);
        Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.x = 90f;
        transform.eulerAngles = eulerAngles;
      }
    }
    else if (start_pos.HasValue)
    {
      yield return (object) Task.Call(_PlayDropItemAnim(start_pos.Value));
    }
    ObjData main_role_data = PluginMM.mainRole.GetMainRoleData();
    Transform self_transform = transform;
    while (true)
    {
      if (_is_local_ai)
      {
        ObjBehaviour target = PluginMM.obj.FindPlayOrRobot(this, 2f, true);
        if ((UnityEngine.Object) target != (UnityEngine.Object) null)
        {
          ItemAppearData item_appear = Data.appear as ItemAppearData;
          if (item_appear.item_type == 3)
          {
            // Each id in buffer_ids is parsed through its string form and applied to the target,
            // expiring at now plus the buffer's duration. The item is then removed.
            entity.SceneBufferBase sceneBufferBase = DB.SceneBufferBaseMap[item_appear.base_id];
            if (sceneBufferBase.buffer_ids != null)
            {
              IEnumerator enumerator = sceneBufferBase.buffer_ids.GetEnumerator();
              try
              {
                while (enumerator.MoveNext())
                {
                  object current = enumerator.Current;
                  int buffer_id = ConvertUtils.ToInt(current.ToString());
                  entity.BufferBase bufferBase = DB.BufferBaseMap[buffer_id];
                  target.RecvAddBuffer(buffer_id, TimeUtils.GetGameTimeMs() + bufferBase.duration, 0, false);
                }
              }
              finally
              {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                  disposable.Dispose();
              }
            }
            PluginMM.obj.RemoveObject(Data.aoi_id);
          }
        }
        else
        {
          ItemAppearData item_appear = Data.appear as ItemAppearData;
          if (item_appear.item_type == 3)
          {
            entity.SceneBufferBase sceneBufferBase = DB.SceneBufferBaseMap[item_appear.base_id];
            // With no target nearby, a type 3 item removes itself once life_mtime ms have passed
            // since _birth_time, which ends the coroutine.
            if (TimeUtils.GetGameTimeMs() - _birth_time > sceneBufferBase.life_mtime)
            {
              PluginMM.obj.RemoveObject(Data.aoi_id);
              yield break;
            }
          }
        }
        yield return (object) null;
      }
      else if (PluginMM.mainRole.GetMainRole().IsDead)
      {
        yield return (object) 1000;
      }
      else
      {
        Vector3 role_pos = main_role_data.pos;
        Vector3 vector3 = role_pos - self_transform.position;
        Vector2 vector = new Vector2(vector3.x, vector3.z);
        float sqrMagnitude = vector.sqrMagnitude;
        // Compares squared horizontal distance: 2.25 is 1.5 units, 9 is 3 units. Likewise 100 and
        // 25 stand for 10 and 5 units.
        float pickup_range = 2.25f;
        if (PluginMM.scene.model.scene_base.scene_sort_id == 48)
          pickup_range = 9f;
        if (sqrMagnitude <= pickup_range)
        {
          // A null own_gcids lets anyone pick the item up.
          if (appear.own_gcids == null || appear.own_gcids.Contains(PluginMM.role.model.role.gcid))
          {
            if (!PluginMM.packageControl.model.check2CengBagSize())
              PluginMM.obj.model.SendPickupItem(_data.aoi_id);
            else
              BaseMM.notice.ShowTip(Lang.GetString("obj_big_package_will_full"), false, false);
          }
          else
            BaseMM.notice.ShowTip(Lang.GetString("obj_drop_pickup_tip"), false, false);
          // After a pickup attempt or tip, waits, then waits until the main role moves, so
          // requests and tips do not repeat while the role stands still.
          yield return (object) 3000;
          while (role_pos.Equals((object) main_role_data.pos))
            yield return (object) 0;
        }
        else if (sqrMagnitude >= 100f)
          yield return (object) 1000;
        else if (sqrMagnitude >= 25f)
          yield return (object) 200;
        else
          yield return (object) 0;
      }
    }
  }
}
