using resource;
using System;
using UnityEngine;

internal class MonsterEffect : MaterialEffectBase {
    private int _eft_id;

    private static PrefabBundle s_cfg;
    private static Transform s_trans;
    private static Action s_load_callback;

    public void SetEffect(int eft_id) {
        _eft_id = eft_id;
        LoadEffect(this);
    }

    private void OnSetEffect() {
        Clear();

        if (!IsEnabled)
            return;

        if (0 == _eft_id)
            return;

        Material[] mats = CreateMaterials(_eft_id);
        if (null == mats)
            return;

        mats[0].mainTexture = GetDefaultTexture();
        SetMaterials(1, mats, true, true);
    }

    protected override void OnStop() {
        _eft_id = 0;
    }

    private static void OnLoaded(object bundle, object param) {
        GameObject root = s_cfg.Build() as GameObject;
        root.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202474);
        root.SetActive(false);

        DontDestroyOnLoad(root);
        s_trans = root.transform;

        if (null == s_load_callback)
            return;

        s_load_callback();
        s_load_callback = null;
    }

    private static Material[] CreateMaterials(int eft_id) {
        Transform trans = s_trans.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202506) + eft_id);
        if (null == trans) {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202524), eft_id);
            return null;
        }

        MeshRenderer mesh = trans.GetComponent<MeshRenderer>();
        Material[] mats = mesh.sharedMaterials;
        return Array.ConvertAll<Material, Material>(mats, CreateMaterial);
    }

    private static Material CreateMaterial(object mat) {
        mat = new Material((Material)mat);
        ((Material)mat).hideFlags = HideFlags.DontSave;

        return (Material)mat;
    }
}
