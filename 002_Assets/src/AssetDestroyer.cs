/*
 * Collects Unity objects under a lock and destroys them in one batch each time Update runs.
 * Queuing is cheap, and the destruction happens at a single point per call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


// 析构型资源回收器
public static class AssetDestroyer
{
    static List<UnityEngine.Object> _list = new List<UnityEngine.Object>();

    public static void Destroy(UnityEngine.Object obj)
    {
        lock(_list) {
            _list.Add(obj);
        }
    }

    public static void Update()
    {
        UnityEngine.Object[] objs = null;

        lock(_list) {
            if (_list.Count > 0) {
                // Copying and clearing inside the lock lets the destroy loop run outside it.
                // Objects queued while that loop runs wait for the next Update.
                objs = _list.ToArray();
                _list.Clear();
            }
        }

        if (objs != null) {
            foreach(var obj in objs) {
                if(obj != null) {
                    // The true argument allows assets as well as scene instances to be destroyed.
                    GameObject.DestroyImmediate(obj, true);
                }
            }
        }
    }
}
