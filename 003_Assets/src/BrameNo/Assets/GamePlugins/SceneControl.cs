/*
 * Pathfinding and placement queries for the scene, built on the grid search object _astar. World
 * coordinates are truncated to integer cells, and the scene's world z axis is used as the grid's
 * second axis. Before a search, each grid query runs ApplyTempBlock, which works together with
 * _tmp_block_changed, the flag that the add and remove methods set. Named temporary regions
 * (blocks, one-way areas and extra-passable areas) are kept in _tmp_block, keyed by name. When
 * _astar is null, FindPath and GetMoveForward fall back to straight-line results, and most other
 * queries return empty or unchanged values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using findpath;

internal partial class SceneControl : Control
{
    /// <summary>
    /// Backing field for HasBlock. Only GetFarestPassable writes it, storing the bool that
    /// GetFarest returns.
    /// </summary>
    private bool gus;
    public bool HasBlock
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return gus; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { gus = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float[] FindPath(float x0, float y0, float x1, float y1, float error = 0, uint extra_mask = 0, bool cut_extra = false)
    {
        float[] array = null;
        if (_astar != null)
        {
            if (IsValidPos(x1, y1))
            {
                ApplyTempBlock();
                int length;
                // s_pos_list is passed to Search as the buffer that receives the cell path.
                // Floyd.Smooth is then run on it with _astar.HasBlock as its block test.
                List<int> list = s_pos_list;
                Result result = _astar.Search((int)x0, (int)y0, (int)x1, (int)y1, Mathf.CeilToInt(error), 0, list, out length, false, extra_mask, cut_extra);
                if (result == Result.Ok)
                {
                    list = findpath.Floyd.Smooth(list, _astar.HasBlock);
                    array = findpath.Floyd.MakeFloat(list, 1f, x0, y0, x1, y1);
                }
            }
        }
        else
        {
            // With no grid loaded, the path is the straight segment laid out as [x0, y0, x1, y1].
            float[] array2 = new float[4];
            array2[0] = x0;
            array2[1] = y0;
            array2[2] = x1;
            array2[3] = y1;
            array = array2;
        }
        return array;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsPassable(float x0, float y0, float x1, float y1)
    {
        bool flag = false;
        if (_astar != null)
        {
            if (IsValidPos(x1, y1))
            {
                ApplyTempBlock();
                int length;
                Result result = _astar.Search((int)x0, (int)y0, (int)x1, (int)y1, 0, 0, null, out length, true, 0, false);
                flag = result == Result.Ok;
            }
        }
        return flag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector2 GetRandomPos(float x, float y, float max_dist, float min_dist)
    {
        int num2 = 0;
        // The number of random attempts is ceil(max_dist²): max_dist 3 gives 9 tries, 0.5 gives 1,
        // and 0 gives none, so the origin is returned.
        int num = Mathf.CeilToInt(max_dist * max_dist);
        float max_sq = max_dist * max_dist;
        float min_sq = min_dist * min_dist;
        float x_f = 0f;
        float y_f = 0f;
        while (num2 < num)
        {
            // Samples uniformly in the square around the origin. A sample is kept only if it falls
            // in the ring between min_dist and max_dist and IsPassable reaches it from the origin.
            x_f = UnityEngine.Random.Range((float) (x - max_dist), (float) (x + max_dist));
            y_f = UnityEngine.Random.Range((float) (y - max_dist), (float) (y + max_dist));
            Vector2 vector = new Vector2(x_f - x, y_f - y);
            float sqrMagnitude = vector.sqrMagnitude;
            if ((sqrMagnitude >= min_sq) && (sqrMagnitude <= max_sq) && IsPassable(x, y, x_f, y_f))
            {
                return new Vector2(x_f, y_f);
            }
            num2++;
        }
        // Once all attempts fail, the origin itself is returned.
        return new Vector2(x, y);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector2 GetRandomPos(float x, float y, float max_dist)
    {
        return this.GetRandomPos(x, y, max_dist, 0f);
    }

    // 身边的随机位置 (同主角放宠物的距离: 2~3 米)
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector2 GetRandomPos(float x, float y)
    {
        // Uses at most ceil(3²) = 9 sampling attempts.
        return this.GetRandomPos(x, y, 3f, 2f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector2 GetMoveForward(float x0, float y0, float angle, float distance)
    {
        // Projects the point distance away along angle, then clips it to the farthest reachable
        // cell.
        float x_f = 0f;
        float y_f = 0f;
        MathUtils.GetPosition(x0, y0, angle, distance, ref x_f, ref y_f);
        if (_astar != null)
        {
            int num3;
            int num;
            ApplyTempBlock();
            _astar.GetFarest((int)x0, (int)y0, (int)x_f, (int)y_f, out num3, out num, false);
            // If the farthest reachable cell is the start cell, movement straight ahead is
            // blocked. The loop then tries candidate points 5 units out from
            // MathUtils.ForeachPosByAngle and takes the first one Search reaches with a limit of
            // 10 (search_dist * 2). If none is reached, the start cell is kept.
            if ((num3 == ((int)x0)) && (num == ((int)y0)))
            {
                int search_dist = 5;
                foreach (Vector2 current in MathUtils.ForeachPosByAngle(x0, y0, (float)search_dist, angle, 10f, 70f))
                {
                    Result result = _astar.Search((int)x0, (int)y0, (int)current.x, (int)current.y, 0, search_dist * 2);
                    if (result == Result.Ok)
                    {
                        num3 = (int)current.x;
                        num = (int)current.y;
                        break;
                    }
                }
            }
            // The chosen cell is converted to its center, so cell (12, 7) becomes (12.5, 7.5).
            x_f = num3 + 0.5f;
            y_f = num + 0.5f;
        }
        return new Vector2(x_f, y_f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool TestBlock(float x0, float y0, float x1, float y1)
    {
        return this._astar.HasBlock((int)x0, (int)y0, (int)x1, (int)y1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TestMask(Vector3 pos)
    {
        // The cell is looked up with pos.x and pos.z, because the grid's second axis is world z.
        object[] args = new object[] { pos.ToString(), this._astar.GetCell((int) pos.x, (int) pos.z).mask.ToString() };
        Log.LogInfo("pos:{0} mask:{1}", args);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool TestGetFarest(float x0, float y0, float x1, float y1, out int x, out int y)
    {
        return this._astar.GetFarest((int) x0, (int) y0, (int) x1, (int) y1, out x, out y, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector3 GetForwardDistancePostion(Vector3 postion, Vector3 forward, float distance)
    {
        int num;
        int num2;
        Vector3 vector3 = postion;
        if (_astar != null)
        {
            // Forward is flattened to the horizontal plane before normalizing, so height has no
            // effect on the projected distance.
            forward.y = 0f;
            vector3 = postion + (forward.normalized * distance);
            ApplyTempBlock();
            // When GetFarest returns true, the result is the cell's integer corner with y set to
            // 0, not its center. Otherwise the projected point is returned unchanged.
            if (_astar.GetFarest((int)postion.x, (int)postion.z, (int)vector3.x, (int)vector3.z, out num, out num2, false))
            {
                return new Vector3((float)num, 0f, (float)num2);
            }
        }
        return vector3;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector2 GetFarestPassable(float x0, float y0, float x1, float y1, bool dump = false)
    {
        int num;
        int num2;
        if (_astar != null)
        {
            ApplyTempBlock();
            // The GetFarest result is stored in HasBlock, so callers read it after this call.
            // Without a grid, HasBlock keeps its last value and the target is returned unchanged.
            this.HasBlock = this._astar.GetFarest((int) x0, (int) y0, (int) x1, (int) y1, out num, out num2, dump);
            x1 = num + 0.5f;
            y1 = num2 + 0.5f;
        }
        return new Vector2(x1, y1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindNearest(ObjBehaviour self, List<ObjBehaviour> list)
    {
        if (this._astar == null)
        {
            return null;
        }
        if ((list == null) || (list.Count == 0))
        {
            return null;
        }
        Vector3 pos = self.Data.pos;
        int num = (int) pos.x;
        int num2 = (int) pos.z;
        // Candidate cells are packed as a flat list of x, z pairs in list order, for
        // _astar.FindNearest.
        List<int> pos_list = new List<int>();
        using (List<ObjBehaviour>.Enumerator enumerator = list.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                ObjBehaviour current = enumerator.Current;
                pos = current.Data.pos;
                int item = (int) pos.x;
                int num4 = (int) pos.z;
                pos_list.Add(item);
                pos_list.Add(num4);
            }
        }
        int out_x = 0;
        int out_y = 0;
        if (this._astar.FindNearest(num, num2, pos_list, out out_x, out out_y) == false)
        {
            return null;
        }
        // The cell found is mapped back to the first object whose truncated position matches it.
        // If several objects share that cell, the earliest in the list wins.
        using (List<ObjBehaviour>.Enumerator enumerator2 = list.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                ObjBehaviour current2 = enumerator2.Current;
                pos = current2.Data.pos;
                int num5 = (int) pos.x;
                int num6 = (int) pos.z;
                if ((num5 == out_x) && (num6 == out_y))
                {
                    return current2;
                }
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddTempBlock(string name, float x, float y, float radius, int value)
    {
        // Builds the circle's bounding box in whole cells: x 5.5 with radius 1 gives xMin 4 and
        // xMax 7.
        Rect rc = new Rect();
        rc.xMin = Mathf.FloorToInt(x - radius);
        rc.yMin = Mathf.FloorToInt(y - radius);
        rc.xMax = Mathf.CeilToInt(x + radius);
        rc.yMax = Mathf.CeilToInt(y + radius);
        this.AddTempBlock(name, rc, value, 0, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddTempBlock(string name, Rect rc, int value, int order, bool set_all)
    {
        TmpBlockInfo info = new TmpBlockInfo();
        info.rc = rc;
        info.is_block = true;
        info.value = value;
        info.order = order;
        info.set_all = set_all;
        this.AddTempBlock(name, info);
        // After a block registered with value -100, LocalAI_CheckFallOff is triggered.
        if (value == -100)
        {
            PluginMM.obj.LocalAI_CheckFallOff();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddTempBlock(string name, List<int> pos_list, int value, int order, bool set_all)
    {
        TmpBlockInfo info = new TmpBlockInfo();
        info.pos_list = pos_list;
        info.is_block = true;
        info.value = value;
        info.order = order;
        info.set_all = set_all;
        this.AddTempBlock(name, info);
        if (value == -100)
        {
            PluginMM.obj.LocalAI_CheckFallOff();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddOneWay(string name, Rect rc, uint mask)
    {
        TmpBlockInfo info = new TmpBlockInfo();
        info.rc = rc;
        info.is_one_way = true;
        info.one_way_mask = mask;
        this.AddTempBlock(name, info);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddOneWay(string name, List<int> pos_list, uint mask)
    {
        TmpBlockInfo info = new TmpBlockInfo();
        info.pos_list = pos_list;
        info.is_one_way = true;
        info.one_way_mask = mask;
        this.AddTempBlock(name, info);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddExtraPassable(string name, Rect rc, uint extra_mask)
    {
        TmpBlockInfo info = new TmpBlockInfo();
        info.rc = rc;
        info.is_extra_passable = true;
        info.extra_passable = extra_mask;
        this.AddTempBlock(name, info);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void AddTempBlock(string name, TmpBlockInfo info)
    {
        bool flag;
        // Rect regions are clipped to _map_border and dropped if ClipRect returns false.
        // Position-list regions are always stored.
        if (info.pos_list == null)
        {
            flag = RectUtils.ClipRect(ref info.rc, _map_border);
        }
        else
        {
            flag = true;
        }
        if (flag)
        {
            info.name = name;
            if (_tmp_block == null)
            {
                _tmp_block = new Dictionary<string, TmpBlockInfo>();
            }
            // Registering an existing name replaces the earlier region.
            _tmp_block[name] = info;
            _tmp_block_changed = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveTempBlock(string name)
    {
        // The change flag is raised only when an entry was actually removed, so removing an
        // unknown name does nothing.
        if ((_tmp_block != null) && _tmp_block.Remove(name))
        {
            _tmp_block_changed = true;
        }
    }
}
