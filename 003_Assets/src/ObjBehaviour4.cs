/*
 * Coroutine that walks the object to up to three random nodes with random pauses, then to one
 * random end node, having first registered OnLeave so leaving stops the motion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#region Built-in AI

public partial class ObjBehaviour : MonoBehaviour
{
    protected IEnumerator MoveWander(List<Vector2> nodes, List<Vector2> end_nodes)
    {
        this.SetLeave(this.OnLeave);
        yield return UnityEngine.Random.Range(0, 8) * 1000;

        int count = nodes.Count;
        if (count > 4)
            count = 4;

        // Int Random.Range excludes its upper bound, so capping count at 4 limits visits to 1–3;
        // ten nodes give Range(1, 4).
        int n = UnityEngine.Random.Range(1, count);
        while (n > 0)
        {
            // Picks with replacement, so a node can repeat.
            var destPos = nodes[UnityEngine.Random.Range(0, nodes.Count)];
            yield return Task.Call(this._MoveToPos(destPos.x, destPos.y, 3f, null));

            yield return UnityEngine.Random.Range(5, 10) * 1000;
            n--;
        }

        var to_node = end_nodes[UnityEngine.Random.Range(0, end_nodes.Count)];
        yield return Task.Call(this._MoveToPos(to_node.x, to_node.y, 1f, null));

        yield return 1000;
    }

    // 游荡离开时停下
    protected void OnLeave()
    {
        StopMove();
    }
}
#endregion
