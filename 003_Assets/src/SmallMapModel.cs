/*
 * Keeps the small-map items, keyed by aoi id, from three server messages: a full list that
 * replaces everything, updates that overwrite by id, and deletes by id. In local AI scenes it also
 * adds items registered through AddLocalItem, rebuilt from scene objects on scene updates at most
 * every half second. Named items get a newly allocated local aoi id and are tracked by name so
 * they can be replaced or removed. Changes raise ItemChangeEvent, and listeners then read items.
 * Leaving the scene or restarting empties items and both local collections without raising the
 * event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class SmallMapModel : Model
{
    public SmallMapControl control;

    /// <summary>
    /// Server and local items share this map, so a later write with the same aoi_id replaces the
    /// earlier one.
    /// </summary>
    public Dictionary<int, PackSmallMap.SmallMapItem> items;

    /// <summary>
    /// Null means no local items are registered, and UpdateLocalItems then does nothing.
    /// AddLocalItem creates it.
    /// </summary>
    private List<LocalMapItem> _local_items;

    private Dictionary<string, int> _local_names;

    /// <summary>
    /// Time.time before which a refresh is skipped. It is reset to 0 when the list is created, so
    /// the next scene update refreshes at once.
    /// </summary>
    private float _time_update;

    public event Action ItemChangeEvent;

    public override void OnAppInit()
    {
        this.items = new Dictionary<int, PackSmallMap.SmallMapItem>();
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SMALL_MAP_ITEMS_ALL, this.RecvGetItems, typeof(PackSmallMap.M2C_SMALL_MAP_ITEMS_ALL));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SMALL_MAP_ITEMS_UPDATE, this.RecvUpdateItems, typeof(PackSmallMap.M2C_SMALL_MAP_ITEMS_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SMALL_MAP_ITEMS_DEL, this.RecvDelItems, typeof(PackSmallMap.M2C_SMALL_MAP_ITEMS_DEL));
        PluginMM.scene.LeaveSceneEvent += this.ClearItems;
        PluginMM.scene.SceneUpdateEvent += this.UpdateItems;
    }

    public override void OnRestart()
    {
        this.ClearItems();
    }

    private void ClearItems()
    {
        this.items.Clear();
        this.ClearLocalItems();
    }

    private void UpdateItems()
    {
        this.UpdateLocalItems();
    }

    private void FireItemChange()
    {
        if (((object)this.ItemChangeEvent) == null)
        {
            return;
        }

        this.ItemChangeEvent();
    }

    public void AddLocalItem(int aoi_id, int sort_id, bool check_exist)
    {
        // Local items are only allowed in a local AI scene.
        Assert.AssertTrue(PluginMM.scene.IsLocalAI, null);
        if (((object)this._local_items) == null)
        {
            this._local_items = new List<LocalMapItem>();
            this._time_update = 0.0f;
        }

        LocalMapItem item = new LocalMapItem();
        item.aoi_id = aoi_id;
        item.sort_id = sort_id;
        item.check_exist = check_exist;
        this._local_items.Add(item);
    }

    public void ClearLocalItems()
    {
        this._local_items = null;
        this._local_names = null;
    }

    private void UpdateLocalItems()
    {
        if (this._local_items == null)
        {
            return;
        }

        if (UnityEngine.Time.time < this._time_update)
        {
            return;
        }

        this._time_update = UnityEngine.Time.time + 0.5f;
        bool changed = false;

        for (int index = 0; index < this._local_items.Count; index++)
        {
            LocalMapItem local = this._local_items[index];
            // An item flagged check_exist is dropped from the list and from items once its scene
            // object is gone.
            if (local.check_exist && PluginMM.obj.GetObject(local.aoi_id, false) == null)
            {
                this._local_items.Remove(local);
                if (this.items.Remove(local.aoi_id))
                {
                    changed = true;
                }

                // Removing shifts later entries down one slot. Stepping back keeps the next entry
                // from being skipped.
                index--;
                continue;
            }

            if (this.items.ContainsKey(local.aoi_id))
            {
                continue;
            }

            changed = true;
            // The placeholder starts at 0,0 with state 0. The loop below fills in the real
            // position and camp in the same pass.
            PackSmallMap.SmallMapItem newItem = new PackSmallMap.SmallMapItem();
            newItem.aoi_id = local.aoi_id;
            newItem.sort_id = local.sort_id;
            newItem.x = 0f;
            newItem.y = 0f;
            newItem.state = new int?(0);
            newItem.zhenying_id = new int?(0);
            this.items.Add(local.aoi_id, newItem);
        }

        // This loop covers every entry in items, including ones sent by the server.
        foreach (PackSmallMap.SmallMapItem item in this.items.Values)
        {
            ObjBehaviour pobj = PluginMM.obj.GetObject(item.aoi_id, false);
            // State 1 means the object is missing or dead. The continue below stops pobj from
            // being read when it may be null, and the item keeps its last position.
            int state = (pobj == null || pobj.IsDead) ? 1 : 0;
            // A null state from the server compares as unequal, so it is always overwritten.
            if (item.state != state)
            {
                changed = true;
                item.state = new int?(state);
            }

            if (item.state == 1)
            {
                continue;
            }

            Vector2 pos = pobj.Data.Pos2;
            if (pos.x != item.x || pos.y != item.y)
            {
                changed = true;
                item.x = pos.x;
                item.y = pos.y;
            }

            int zhenying = pobj.Data.zhenyin;
            if (item.zhenying_id != zhenying)
            {
                changed = true;
                item.zhenying_id = new int?(zhenying);
            }
        }

        if (!changed)
        {
            return;
        }

        this.FireItemChange();
    }

    public void AddNamedLocalItem(string name, PackSmallMap.SmallMapItem item)
    {
        if (null == this._local_names)
        {
            this._local_names = new Dictionary<string, int>();
        }

        // Dropping any earlier entry for this name first keeps the Add below from throwing on a
        // duplicate key. It also removes the old item from items.
        this.RemoveLocalItem(name);
        int aoi_id = PluginMM.obj.AllocLocalAoiId();
        this._local_names.Add(name, aoi_id);
        item.aoi_id = aoi_id;
        // Add throws if this aoi_id is already in items.
        this.items.Add(aoi_id, item);
        this.FireItemChange();
    }

    public void RemoveLocalItem(string name)
    {
        int pid;

        if (null == this._local_names)
        {
            return;
        }

        if (!this._local_names.TryGetValue(name, out pid))
        {
            return;
        }

        this._local_names.Remove(name);
        // The event fires only if the item was still present. It may already have been cleared or
        // deleted by the server.
        if (this.items.Remove(pid))
        {
            this.FireItemChange();
        }
    }

    private void RecvGetItems(object obj)
    {
        PackSmallMap.M2C_SMALL_MAP_ITEMS_ALL msg = (PackSmallMap.M2C_SMALL_MAP_ITEMS_ALL)obj;
        this.items.Clear();
        foreach (PackSmallMap.SmallMapItem item in msg.arr_items)
        {
            // If the message repeats an aoi_id, the last one wins.
            this.items[item.aoi_id] = item;
        }

        this.FireItemChange();
    }

    private void RecvUpdateItems(object obj)
    {
        PackSmallMap.M2C_SMALL_MAP_ITEMS_UPDATE msg = (PackSmallMap.M2C_SMALL_MAP_ITEMS_UPDATE)obj;
        foreach (PackSmallMap.SmallMapItem item in msg.arr_items)
        {
            this.items[item.aoi_id] = item;
        }

        this.FireItemChange();
    }

    private void RecvDelItems(object obj)
    {
        PackSmallMap.M2C_SMALL_MAP_ITEMS_DEL msg = (PackSmallMap.M2C_SMALL_MAP_ITEMS_DEL)obj;
        foreach (int id in msg.aoi_ids)
        {
            this.items.Remove(id);
        }

        // The event fires even when none of the ids were present.
        this.FireItemChange();
    }

    private class LocalMapItem
    {
        public int aoi_id;
        public int sort_id;
        public bool check_exist;
    }
}
