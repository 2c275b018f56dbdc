/*
 * Preloads scene resource packs and temporarily swaps the materials on an object and its children.
 * preload_csv_tables builds a SceneResPack for each scene that is not out of preview, lets that
 * scene's behaviour add its dependencies, and waits for each load. apply_special_mat stores the
 * original shared materials and fetches a named material, caching it in _special_mat. If the
 * material's shader is supported, it applies that material and then keeps running until the
 * callback passed to Task.SetLeave restores the originals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal partial class SceneControl : Control
{
    private IEnumerator preload_csv_tables(List<int> scene_ids)
    {
        List<SceneResPack> packs = new List<SceneResPack>();
        // The field points at the list before any load, so packs appear in it as each one
        // finishes.
        this._preload_csv_packs = packs;
        foreach(int preload_scene_id in scene_ids)
        {
            entity.SceneBase test_scene = DB.SceneBaseMap[preload_scene_id];
            if(PluginAppLoader.pv_IsOutOfPreview(test_scene)) continue;
            var resPack = new SceneResPack(test_scene, false, false);
            packs.Add(resPack);
            var behavior = this.GetBehaviour(test_scene.scene_sort_id);
            behavior.CollectDepends(resPack);
            yield return Task.Call(resPack.LoadAll());
            // The check runs after each add and load, so at most three packs are kept; skipped
            // scenes do not count.
            if(packs.Count >= 0x3)
            {
                break;
            }
        }
    }

    private IEnumerator apply_special_mat(GameObject go, string name)
    {
        Dictionary<GameObject, Material> dict;
        bool changed;
        if(go == null)
        {
            Log.LogError("", new object[0]);
            yield break;
        }
        dict = new Dictionary<GameObject, Material>();
        dict[go] = go.GetComponent<MeshRenderer>().sharedMaterial;
        int child_count = go.transform.childCount;
        // Only direct children are covered, and each one needs a MeshRenderer.
        for(int index = 0; index < child_count; index++)
        {
            GameObject child = go.transform.GetChild(index).gameObject;
            dict[child] = child.GetComponent<MeshRenderer>().sharedMaterial;
        }
        changed = false;
        Task.SetLeave(() =>
        {
            // Nothing is restored unless the special material was actually applied.
            if(!changed) return;
            foreach(KeyValuePair<GameObject, Material> current in dict)
            {
                current.Key.GetComponent<MeshRenderer>().sharedMaterial = current.Value;
            }
        });

        resource.DownloadItem item = null;
        if(_special_mat.ContainsKey(name))
        {
            item = _special_mat[name];
        }
        else
        {
            item = resource.DownloadManager.GetDownload(name, true);
            while(!item.IsDone)
            {
                yield return null;
            }
            if(!string.IsNullOrEmpty(item.Error))
            {
                // Failed downloads are not cached, so a later call tries again.
                item = null;
            }
            else
            {
                _special_mat[name] = item;
            }
        }

        if(item != null)
        {
            Material mat = item.MainObj as Material;
            if(mat.shader.isSupported)
            {
                changed = true;
                foreach(KeyValuePair<GameObject, Material> current in dict)
                {
                    current.Key.GetComponent<MeshRenderer>().sharedMaterial = mat;
                }
            }
        }

        if(!changed) yield break;
        // Once applied, the swap lasts until the leave callback runs.
        while(true)
        {
            yield return null;
        }
    }
}
