/*
 * Ties a path guide to the scene lifecycle: after each scene load it registers every block under
 * scene_root as extra ground, and on leaving a scene it clears the guide at once. The guide is
 * created on the first ShowGuide and then reused, because its root survives scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using scenario;


class PathGuideControl : Control
{
    PathGuideBehaviour _path_guide;

    public override void OnAppInit()
    {
        PluginMM.scene.PostLoadSceneEvent += OnPostLoadScene;
        PluginMM.scene.LeaveSceneEvent += OnLeaveScene;
    }

    //ブロック歩行の場合ブロックを登録する必要がある。
    void OnPostLoadScene()
    {
        GameObject scene_root = PluginMM.scene.FindGo("scene_root", false);

        if (scene_root == null)
            return;

        var list = new List<BlockBehaviour>();
        scene_root.GetComponentsInChildren<BlockBehaviour>(list);


        foreach (var it in list)
        {
            PluginMM.scene.AddExtraPassable("添加:" + it.name, it.GetBlockRect(), (uint)(0
                | (int)SceneData.ExtraPassable.Type.Ground
                ));
        }
    }

    void OnLeaveScene()
    {
        HideGuide(true);
    }


    public void ShowGuide(Transform start, Transform end)
    {
        PathGuideBehaviour pg = GetPathGuide(true);
        pg.ShowGuide(start, end);
    }

    /// <summary>
    /// 表示を消す
    /// </summary>
    public void HideGuide(bool hide_now)
    {
        PathGuideBehaviour pg = GetPathGuide(false);

        if (pg == null)
            return;

        pg.Clear(hide_now);
    }

    PathGuideBehaviour GetPathGuide(bool create)
    {
        GameObject root;
        PathGuideBehaviour ret;

        // Hiding passes create as false, so it never builds a guide just to clear it and gets null
        // instead.
        if (_path_guide == null)
        {
            if (create == false)
                return null;

            root = new GameObject("PathGuideRoot1");
            {
                root.AddComponent<MakeAlwaysVisible>();
            }

            _path_guide = root.AddComponent<PathGuideBehaviour>();
            _path_guide.Init(0x100);

            // Because the root outlives scene loads, the one cached guide stays valid after
            // OnLeaveScene.
            UnityEngine.Object.DontDestroyOnLoad(root);
        }

        ret = _path_guide;
        return ret;
    }

}
