/*
 * Handles the scene's loading and ground queries: it starts scene-bundle loads, works out which
 * destination scenes to preload table data for, and answers height, click and walkability
 * questions from raycasts and a grid mask. InitMapMask builds the MapMask and AStar grid and sets
 * the map size, then raises MapMaskChangeEvent. GetMaskValue and GetAStar apply pending temporary
 * blocks before they read the grid. ClearMap resets the size to 100 by 100 and drops the grid, so
 * mask queries return their empty results until a mask is loaded again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using entity;
using System.Collections;

internal partial class SceneControl : Control
{
    public void LoadScene(int scene_id, bool is_fastest)
    {
        // A new load starts only when no pack is loaded or the loaded pack belongs to a different
        // scene, so asking again for the current scene does nothing.
        if (_load_pack == null || _load_pack.scene_id != scene_id)
            _load_task.Start(LoadOtherSceneBundle(scene_id, is_fastest));
    }

    #region 预加载
    void PreloadCsv()
    {
        if (QualityUtils.IsLowMem)
            return;

        if (model.is_local_ai)
            return;

        if (model.is_local_scene)
            return;

        if (!model.is_ready)
            return;

        if (BaseApp.IsPreview)
            return;

        var role = PluginMM.role.model.role;
        if (role == null)
            return;

        // Collects destination scenes from every preload entry that lists the current scene,
        // passes the level filter and passes the task filter. An empty filter array or a null one
        // lets every case through. Ids are appended as they are, so they can repeat.
        var scene_ids = new List<int>();
        foreach (var scene in DB.ScenePreLoadList)
        {
            if (!ArrayUtils.Contains(scene.scene_ids, model.scene_id))
                continue;
            if (scene.levels != null && scene.levels.Length > 0)
            {
                if (Array.IndexOf(scene.levels, role.level) < 0)
                    continue;
            }
            if (scene.task_ids != null && scene.task_ids.Length > 0)
            {
                if (!PluginMM.task.model.HasUnfinishedTasks(scene.task_ids))
                    continue;
            }
            scene_ids.AddRange(scene.dst_scene_ids);
        }

        Log.LogInfo("预加载 %s的场景数据", StringUtils.FormatList(scene_ids));
        if (scene_ids.Count == 0)
        {
            // No destination scenes means nothing to preload, so the earlier preload state is
            // cleared.
            ClearPreload(false, true);
            return;
        }
        _preload_csv_task.Start(preload_csv_tables(scene_ids));
    }

    public IEnumerator ChangeMat(GameObject go,string name)
    {
        var shader = Shader.Find(name);
        var renders = go.GetComponentsInChildren<UnityEngine.Renderer>();
        foreach (var render in renders)
        {
            if (render.material != null)
                render.material.shader = shader;
            
            // Yields after each renderer, so the shader swap is spread over frames rather than
            // done in one.
            yield return null;
        }
    }

    #endregion

    #region 地图寻路
    private Action guq;
    public event Action MapMaskChangeEvent
    {
        add
        {
            Action __ms, ms0, ms1;
            __ms = guq;
            // Lock-free add: if another thread replaced guq between the read and the exchange, the
            // loop retries with the new value.
            do
            {
                ms0 = __ms;
                ms1 = (Action)Delegate.Combine(ms0, value);
                __ms = System.Threading.Interlocked.CompareExchange(ref guq, ms1, ms0);
            } while (!ReferenceEquals(__ms, ms0));
        }
        remove
        {
            Action __ms, ms0, ms1;
            __ms = guq;
            do
            {
                ms0 = __ms;
                ms1 = (Action)Delegate.Remove(ms0, value);
                __ms = System.Threading.Interlocked.CompareExchange(ref guq, ms1, ms0);
            } while (!ReferenceEquals(__ms, ms0));
        }
    }
    void ClearMap()
    {
        _map_height = 100;
        _map_width = 100;
        _astar = null;
        _mm = null;
        _tmp_block = null;
        _tmp_block_changed = false;
    }

    void InitScenePicture()
    {
    }

    // 获取地面点击的位置
    public Vector3? Screen2Terrain(Vector2 spos) {
        var pCamera = CameraUtils.main;
        if (pCamera == null) {
            return null;
        }

        RaycastHit hit;
        // Screen.height - spos.y flips a top-origin y into Unity's bottom-origin screen space,
        // e.g. height 1080 and spos.y 80 give 1000.
        Ray ray = pCamera.ScreenPointToRay(new Vector3(spos.x, Screen.height - spos.y, 0));
        // 射线只与地面发生碰撞 3584=512+3072
        if (Physics.Raycast(ray, out hit, 1000f, 3584)) {
            // 点击任何碰撞体都是该碰撞体的碰撞面
            return hit.point;
        }

        return null;
    }

    /// <summary> 根据xy坐标获取坐标对应的高度 </summary>
    public float GetHeight(float x, float y) {
        float delta_y = 0.01f;
        // The ray starts at height 500 and runs 1000 units downward, so it only finds ground
        // between y 500 and -500. The y argument is the world z.
        var ray = new Ray(new Vector3(x, 500, y), Vector3.down);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000f, 3584))
        {
            return hit.point.y + delta_y;
        }

        // A miss gives height 0, not an error.
        return 0;
    }

    /// <summary> 根据xy坐标获取坐标对应的法线 </summary>
    public Vector3 GetNormal(float x, float y)
    {
        return Vector3.up;
    }

    /// <summary> 根据xy坐标获取坐标 </summary>
    public Vector3 GetPos(float x, float y)
    {
        var height = GetHeight(x, y);
        var temp = new Vector3(x, height, y);
        return temp;
    }

    /// <summary>
    /// 根据xyz 获取地面坐标 y轴为地面坐标
    /// Raycast 返回 的是地面坐标 而非法线交点
    /// </summary>
    public Vector3 GetPos(Vector3 pos)
    {
        var height = GetHeight(pos.x, pos.z);
        pos.y = height;
        return pos;
    }

    public bool IsValidPos(float x,float y)
    {
        // Half-open bounds: with a width of 100, x of 99.9 is valid and x of 100 is not.
        return x < _map_width && x >= 0 && y >= 0 && y < _map_height;
    }

    void InitMapMask(byte[] data)
    {
        Log.LogGameState("map mask resource not exist, use default");
        _tmp_block = null;
        _mm = new MapMask();
        _mm.Load(data);

        _map_width = _mm.width;
        _map_height = _mm.height;
        _map_border = new Rect(0, 0, _map_width, _map_height);


        _astar = new findpath.AStar();
        _astar.LoadMask(_mm.width, _mm.height, _mm.masks);

        // Raised only after the grid and the size are set, so listeners see the new mask.
        if (guq != null)
            guq.Invoke();
    }

    public bool HasMapMask
    {
        get
        {
            return _mm != null;
        }
    }

    public bool IsPosFallOff(Vector3 pos)
    {
        return GetMaskValue(pos) == -100;
    }

    int GetMaskValue(Vector3 pos)
    {
        // Truncation toward zero maps a world position to its grid cell, e.g. 3.7 gives cell 3.
        int x = (int)pos.x, y = (int)pos.z;

        if (_astar == null || x < 0 || x >= _map_width || y < 0 || y >= _map_height)
            return 0;

        // Pending temporary blocks are applied before the cell is read, so the value includes
        // them.
        ApplyTempBlock();

        findpath.AStarCell cell = _astar.GetCell(x, y);
        return MapMask.GetStaticValue(cell.mask);
    }

    public findpath.AStarCell GetAstarCell(int x, int y)
    {
        if (_astar == null || x < 0 || x >= _map_width || y < 0 || y >= _map_height)
            return null;

        return _astar.GetCell(x, y);
    }

    public findpath.AStar GetAStar()
    {
        ApplyTempBlock();
        return _astar;
    }

    public float[] FindSecondPath(float x0, float y0, float x1, float y1)
    {
        float[] xys;
        if (_astar == null)
        {
            // With no grid, the straight segment from start to end is returned unchecked.
            xys = new float[4];
            xys[0] = x0;
            xys[1] = y0;
            xys[2] = x1;
            xys[3] = y1;
            return xys;
        }

        if (!IsValidPos(x1, y1))
            return null;

        int EAR = 30;
        // The start is truncated to a cell. Only a result below EAR (30) returns the direct
        // endpoints. Otherwise, or when the target is off the map, the result is null.
        int r = _astar.GetRange((int)x0, (int)y0, EAR);

        if (r < EAR) // 在搜索范围内
        {
            xys = new float[4];
            xys[0] = x0;
            xys[1] = y0;
            xys[2] = x1;
            xys[3] = y1;
            return xys;
        }
        return null;
    }
    #endregion
}
