/*
 * Applies a material effect chosen by id to a monster, cloning the materials from one shared
 * prefab that is loaded once and kept inactive across scene loads. SetEffect stores the id and
 * then either applies the effect at once, if the prefab is ready, or adds the apply step to a
 * shared static callback. WaitLoaded polls the bundle each frame until it finishes, and OnLoaded
 * then builds the prefab and runs every queued apply once.
 */
using resource;
using System;
using UnityEngine;

internal class MonsterEffect : MaterialEffectBase {
    private int _eft_id;

    private static PrefabBundle s_cfg;
    private static Transform s_trans;
    /// <summary>
    /// Collects OnSetEffect from every instance that asked before the prefab was ready; it is
    /// invoked once after loading and then cleared.
    /// </summary>
    private static Action s_load_callback;

    public void SetEffect(int eft_id) {
        _eft_id = eft_id;
        LoadEffect(this);
    }

    private void OnSetEffect() {
        Clear();

        if (!IsEnabled)
            return;

        // An id of 0 means no effect; OnStop resets the id to 0.
        if (0 == _eft_id)
            return;

        Material[] mats = CreateMaterials(_eft_id);
        if (null == mats)
            return;

        // Only the first cloned material gets the default texture.
        mats[0].mainTexture = GetDefaultTexture();
        SetMaterials(1, mats, true, true);
    }

    protected override void OnStop() {
        _eft_id = 0;
    }

    private static void OnLoaded(object bundle, object param) {
        GameObject root = s_cfg.Build() as GameObject;
        root.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202474);
        // Kept inactive so the template children are never rendered, only read for their
        // materials.
        root.SetActive(false);

        DontDestroyOnLoad(root);
        s_trans = root.transform;

        if (null == s_load_callback)
            return;

        s_load_callback();
        s_load_callback = null;
    }

    private const string EFFECT_RES_NAME = "MonsterEffect"; // 怪物材质特效的 prefab // value not fixed by the code

    // 特效配置加载完后设置特效；未加载则先加载，加载完一起设置
    private static void LoadEffect(MonsterEffect eft) {
        if (null != s_trans) {
            eft.OnSetEffect();
            return;
        }

        s_load_callback += eft.OnSetEffect;
        // A non-null s_cfg means loading has already started, so a later request only queues its
        // callback and does not start a second load.
        if (null != s_cfg)
            return;

        s_cfg = BundleManager.GetBundle<PrefabBundle>(EFFECT_RES_NAME, false);
        Task.Run(WaitLoaded());
    }

    private static System.Collections.IEnumerator WaitLoaded() {
        while (!s_cfg.IsDone)
            yield return null;

        OnLoaded(s_cfg, null);
    }

    private static Material[] CreateMaterials(int eft_id) {
        Transform trans = s_trans.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202506) + eft_id);
        if (null == trans) {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202524), eft_id);
            return null;
        }

        MeshRenderer mesh = trans.GetComponent<MeshRenderer>();
        Material[] mats = mesh.sharedMaterials;
        // Each shared material is cloned, so setting a texture on a clone leaves the prefab's own
        // material unchanged.
        return Array.ConvertAll<Material, Material>(mats, CreateMaterial);
    }

    private static Material CreateMaterial(object mat) {
        mat = new Material((Material)mat);
        ((Material)mat).hideFlags = HideFlags.DontSave;

        return (Material)mat;
    }
}
