/*
 * Finds routes between scenes by a breadth-first search over a scene graph that is built lazily: a
 * scene's edges are the destination scenes of its normal-sort transmit points. Each scene's
 * destination list is computed once from its AOI list and then cached in a static node dictionary.
 * FindPath resets the nodes' parent and used marks, searches from the source, and rebuilds the
 * route from the parent links. IsPassable wraps FindPath, while FindTransfer looks only at a
 * single scene for the transmit point and entry index that lead directly to the target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;

internal static class ScenePath
{
    /// <summary>
    /// One cached node per scene id; parent and used are scratch values that each search
    /// overwrites.
    /// </summary>
    class SceneNode
    {
        public int scene_id;
        public int[] dst_scene_ids;
        public SceneNode parent;
        public bool used;
    }

    /// <summary>
    /// Never cleared, so a scene's destination list is built at most once.
    /// </summary>
    static Dictionary<int, SceneNode> _scene_node_info;
    /// <summary>
    /// Scratch set for BuildDstSceneIds, reused between calls to avoid allocating.
    /// </summary>
    static HashSet<int> _tmp_set;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static SceneNode GetNode(int scene_id)
    {
        SceneNode node;
        if (_scene_node_info.TryGetValue(scene_id, out node) == false)
        {
            node = new SceneNode();
            node.scene_id = scene_id;
            node.dst_scene_ids = BuildDstSceneIds(scene_id);
            _scene_node_info.Add(scene_id, node);
        }
        return node;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static TransferDotBase GetTransferOut(object aoi)
    {
        // Only transmit objects whose transfer entry has the normal sort id count as edges.
        if (((SceneAoi)aoi).type != AoiObjectType.AOI_OBJECT_TYPE_ID_TRANSMIT)
        {
            return null;
        }
        TransferDotBase transfer_out = DB.TransferDotBaseMap[((SceneAoi)aoi).class_id];
        if (transfer_out.sort_id != TransferDotDefs.TRANSFER_SORT_ID_NORMAL)
        {
            return null;
        }
        return transfer_out;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static int[] BuildDstSceneIds(int scene_id)
    {
        _tmp_set.Clear();
        List<SceneAoi> all_aoi = DBUtils.GetSceneAoiListBySceneId(scene_id);
        foreach (var aoi in all_aoi)
        {
            TransferDotBase transfer_out = GetTransferOut(aoi);
            if (transfer_out != null)
            {
                foreach (var obj_dest_scene in transfer_out.dest_scenes)
                {
                    // Each dest_scenes entry is an ArrayList whose first element holds the
                    // destination scene id.
                    ArrayList dest_scene = (ArrayList)obj_dest_scene;
                    int id = Convert.ToInt32(dest_scene[0]);
                    // Removes duplicates: two points that both lead to scene 5 give a single
                    // entry.
                    if (_tmp_set.Contains(id) == false)
                    {
                        _tmp_set.Add(id);
                    }
                }
            }
        }
        // The array follows the set's enumeration order, which also sets the order in which
        // neighbours are searched.
        int[] arr = new int[_tmp_set.Count];
        _tmp_set.CopyTo(arr);
        _tmp_set.Clear();
        return arr;
    }

    // 寻找通过传送阵从 src_scene_id 到 dst_scene_id 的路径
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<int> FindPath(int src_scene_id, int dst_scene_id)
    {
        // Nodes persist between calls, so marks from the previous search must be cleared; nodes
        // created later start clear.
        foreach (var node in _scene_node_info.Values)
        {
            node.parent = null;
            node.used = false;
        }

        Queue<int> queue = new Queue<int>();
        queue.Enqueue(src_scene_id);
        // Marking the source at enqueue time stops a cycle such as A to B to A from enqueuing it
        // again.
        GetNode(src_scene_id).used = true;
        while (queue.Count > 0)
        {
            int scene_id = queue.Dequeue();
            SceneNode node = GetNode(scene_id);
            // The target is tested on dequeue, so when source equals destination the result is
            // just [src].
            if (scene_id == dst_scene_id)
            {
                List<int> path = new List<int>();
                // Walks the parent links back to the source: A to B to C gives C, B, A, which is
                // then reversed.
                while (node != null)
                {
                    path.Add(node.scene_id);
                    node = node.parent;
                }
                path.Reverse();
                return path;
            }
            foreach (var dst_scene_id2 in node.dst_scene_ids)
            {
                SceneNode node2 = GetNode(dst_scene_id2);
                if (node2.used == false)
                {
                    node2.used = true;
                    node2.parent = node;
                    queue.Enqueue(dst_scene_id2);
                }
            }
        }
        // Null means the target is unreachable, which is what IsPassable tests for.
        return null;
    }

    // 检查是否能通过传送阵从 src_scene_id 抵达 dst_scene_id
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool IsPassable(int src_scene_id, int dst_scene_id)
    {
        return FindPath(src_scene_id, dst_scene_id) != null;
    }

    // 在场景设置中找到一个能通过传送抵达目标场景传送阵，如果找到了则返回 true
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool FindTransfer(int src_scene_id, int dst_scene_id, out SceneAoi out_aoi, out int out_idx)
    {
        var aoi_list = DBUtils.GetSceneAoiListBySceneId(src_scene_id);
        foreach (var aoi in aoi_list)
        {
            TransferDotBase transfer_out = GetTransferOut(aoi);
            if (transfer_out == null)
            {
                continue;
            }
            int count = transfer_out.dest_scenes.Count;
            for (int i = 0; i < count; ++i)
            {
                // The result is the first match in list order, and out_idx indexes into
                // dest_scenes.
                ArrayList dest_scene = transfer_out.dest_scenes[i] as ArrayList;
                int id = Convert.ToInt32(dest_scene[0]);
                if (id == dst_scene_id)
                {
                    out_aoi = aoi;
                    out_idx = i;
                    return true;
                }
            }
        }
        // When nothing matches, out_aoi is null and out_idx is -1.
        out_aoi = null;
        out_idx = -1;
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ScenePath()
    {
        _scene_node_info = new Dictionary<int, SceneNode>();
        _tmp_set = new HashSet<int>();
    }
}
