/*
 * Client-side state and requests for dragon stamps. Request methods send protobuf messages, and
 * the two callbacks registered in OnAppInit handle the server's replies. The full-state reply
 * rebuilds the owned-stamp map and the equipped list, removes filtered ids from the received list,
 * copies that list into the role's effects, and then raises EventDragonUpdate. The fetch reply
 * only forwards a stamp id to EventDragonFetch. OnRestart clears the per-session state, but the
 * level-up lookup cache survives it.
 */
using System;
using System.Collections.Generic;


public class DragonStampModel : Model
{
    public DragonStampControl control;

    /// <summary>
    /// Maps each owned stamp's stamp_id to the id of its current level-up row, rebuilt on every
    /// full-state reply.
    /// </summary>
    public Dictionary<int, int> DragonStampDict = new Dictionary<int, int>();

    public PackDragonStamp.M2C_DRAGON_STAMPS DragonInfo;

    public event Action EventDragonUpdate;

    public event Action<int> EventDragonFetch;

    public List<int> EquipedStamp = new List<int>();

    

    /// <summary>
    /// Cache of stamp_id, then level, to level-up row, filled once from DB and not cleared by
    /// OnRestart.
    /// </summary>
    Dictionary<int, Dictionary<int, entity.DragonStampLvup>> DragonLvupInfo = new Dictionary<int, Dictionary<int, entity.DragonStampLvup>>();

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackDragonStamp.M2C_DRAGON_STAMPS), ON_M2C_DRAGON_STAMPS);
        OpcodeMap.AddCallback(typeof(PackDragonStamp.M2C_DRAGON_STAMPS_GET), ON_M2C_DRAGON_STAMPS_GET);
    }

    public override void OnRestart()
    {
        DragonStampDict.Clear();
        DragonInfo = null;
        EquipedStamp.Clear();
    }

    public entity.DragonStampLvup GetStampLevelupInfo(int stamp_id, int level)
    {
        // The cache is built lazily on first use. If the DB list is empty, it stays empty and the
        // build is retried on each call. A duplicate (stamp_id, level) pair keeps the last row.
        if (DragonLvupInfo.Count == 0)
        {
            foreach (var item in DB.DragonStampLvupList)
            {
                if (!DragonLvupInfo.ContainsKey(item.stamp_id))
                {
                    DragonLvupInfo[item.stamp_id] = new Dictionary<int, entity.DragonStampLvup>();
                }
                DragonLvupInfo[item.stamp_id][item.level] = item;
            }
        }

        if (DragonLvupInfo.ContainsKey(stamp_id))
        {
            if (DragonLvupInfo[stamp_id].ContainsKey(level))
            {
                return DragonLvupInfo[stamp_id][level];
            }
        }
        // Returns null when either the stamp or that level is unknown.
        return null;
    }

    public void GetDragonStampInfo()
    {
        PackDragonStamp.C2M_DRAGON_STAMPS data = new PackDragonStamp.C2M_DRAGON_STAMPS();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DRAGON_STAMPS, data);
    }


    private void ON_M2C_DRAGON_STAMPS_GET(object obj)
    {
        PackDragonStamp.M2C_DRAGON_STAMPS_GET data = obj as PackDragonStamp.M2C_DRAGON_STAMPS_GET;

        // With no subscribers, the fetch reply is dropped.
        if (EventDragonFetch == null)
            return;

        EventDragonFetch(data.stamp_id);
    }

    private void ON_M2C_DRAGON_STAMPS(object obj)
    {
        PackDragonStamp.M2C_DRAGON_STAMPS data = obj as PackDragonStamp.M2C_DRAGON_STAMPS;

        DragonInfo = data;

        DragonStampDict.Clear();
        List<int> emptyStamps = new List<int>(); 
        if (DragonInfo.stamp_ids != null)
        {
            foreach (var e in DragonInfo.stamp_ids)
            {
                // Each received id must be a key of DragonStampLvupMap, and its stamp_id a key of
                // DragonStampMap, or the indexer throws.
                entity.DragonStampLvup StampLvupInfo = DB.DragonStampLvupMap[e];
                entity.DragonStamp StampInfo = DB.DragonStampMap[StampLvupInfo.stamp_id];
                // Rank-4 stamps and level-0 entries are left out of the map and queued for removal
                // from the received list.
                if (StampInfo.stamp_rank == 4 || StampLvupInfo.level == 0)
                {
                    emptyStamps.Add(e);
                    continue;
                }

                DragonStampDict[StampLvupInfo.stamp_id] = StampLvupInfo.id;
            }
        }

        //移除领悟之前的魂石
        foreach (var stamp in emptyStamps)
        {
            // Removal happens after the loop because changing the list while enumerating it would
            // throw. Each Remove deletes only the first matching occurrence.
            DragonInfo.stamp_ids.Remove(stamp);
        }



        // Returning here skips the equipped-list rebuild, the effects copy and the update event,
        // so EquipedStamp keeps its previous contents.
        if (DragonInfo.slots == null)
            return;

        EquipedStamp.Clear();
        foreach (var e in DragonInfo.slots)
        {
            if (e.details != null)
            {
                foreach (var slot in e.details)
                {
                    // Slots with a null or non-positive stamp_id hold nothing and are skipped.
                    if (slot.stamp_id == null || slot.stamp_id <= 0)
                    {
                        continue;
                    }
                    EquipedStamp.Add(slot.stamp_id.Value);
                }
            }
        }

        var dragonStamp = PluginMM.role.model.role.effects_ex;
        if (dragonStamp == null)
        {
            dragonStamp = new entity.EffectsEx();
        }
        if (dragonStamp.dragon_stamp == null)
        {
            dragonStamp.dragon_stamp = new entity.EffectsDragonStamp();
        }

        if(DragonInfo.stamp_ids == null)
        {
            DragonInfo.stamp_ids = new List<int>();
        }
        // Copies the filtered id list into an array on the effects object.
        dragonStamp.dragon_stamp.stamp_ids = DragonInfo.stamp_ids.ToArray();

        // Subscribers run only after the map, the equipped list and the effects have all been
        // refreshed.
        if (EventDragonUpdate != null)
            EventDragonUpdate();
    }

    /// <summary>
    /// The reply arrives through ON_M2C_DRAGON_STAMPS_GET and EventDragonFetch.
    /// </summary>
    public void FetchDragonStamp(int stamp_id)
    {
        PackDragonStamp.C2M_DRAGON_STAMPS_GET data = new PackDragonStamp.C2M_DRAGON_STAMPS_GET();
        data.stamp_id = stamp_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DRAGON_STAMPS_GET, data);
    }

    /// <summary>
    /// This class registers no callback for the level-up reply.
    /// </summary>
    public void LevelupStamp(int stamp_id)
    {
        PackDragonStamp.C2M_DRAGON_STAMPS_LVUP data = new PackDragonStamp.C2M_DRAGON_STAMPS_LVUP();
        data.stamp_id = stamp_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DRAGON_STAMPS_LVUP, data);
    }

    /// <summary>
    /// Sends the stamp, skill and slot index together for the server to place.
    /// </summary>
    public void EquipStamp(int stamp_id, int skill_id, int slot_pos)
    {
        PackDragonStamp.C2M_DRAGON_STAMPS_PUTSLOT data = new PackDragonStamp.C2M_DRAGON_STAMPS_PUTSLOT();
        data.stamp_id = stamp_id;
        data.slot_index = slot_pos;
        data.skill_id = skill_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DRAGON_STAMPS_PUTSLOT, data);
    }

    public void OpenSlot(int slot, int skill_id)
    {
        PackDragonStamp.C2M_DRAGON_STAMPS_OPEN data = new PackDragonStamp.C2M_DRAGON_STAMPS_OPEN();
        data.slot_index = slot;
        data.skill_id = skill_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DRAGON_STAMPS_OPEN, data);
    }
}
