/*
 * Layers material effects onto one renderer. Effects are registered with the manager, and adding,
 * removing or structurally changing an effect only sets a dirty flag, so the renderer is rebuilt
 * at most once per frame in Update. A rebuild sorts the effects by priority, joins the renderer's
 * own materials with each effect's materials, and merges the effects' colors into one property
 * block. Materials whose shader the ShaderManager flags as modified by property blocks are cloned
 * and tracked, and those clones are destroyed before the next rebuild or on disable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using System;

[RequireComponent(typeof(Material))]
partial class MaterialEffectManager : MonoBehaviour {

    Renderer _r;
    /// <summary>
    /// Snapshot of the renderer's shared materials, written back in OnDisable to undo applied
    /// effects.
    /// </summary>
    Material[] _share_mats;
    Material[] _private_mats;
    /// <summary>
    /// Clones made by Update and owned by this component. ClearTmpMaterials destroys them.
    /// </summary>
    List<Material> _tmp_mat_list;
    List<MaterialEffectBase> _eft_list;

    bool _dirty;
    /// <summary>
    /// Set once Update has applied a rebuild. It gates the restore in OnDisable and the
    /// property-only path in ChangeEffect.
    /// </summary>
    bool _has_apply_effect;
    bool _enable_trace;

    public int id;
    static int s_id = 1;

    [Conditional("UNITY_EDITOR")]
    public void Trace(string fmt, params object[] args) {
        if (!_enable_trace) return;

        var argss = new object[4];

        argss[0] = R.Words._Shader_;
        argss[1] = id;
        argss[2] = R.Words._Trace;
        argss[3] = string.Format(fmt, args);

        var str = string.Concat(argss);
        Log.LogInfo(str);
    }

    void Awake() {
        _r = renderer;
        _eft_list = new List<MaterialEffectBase>();
        _dirty = false;
        _has_apply_effect = false;
        _tmp_mat_list = new List<Material>();
    }

    void SaveRawMaterials() {
        _share_mats = _r.sharedMaterials;
        _private_mats = _r.materials;
    }

    /// <summary>
    /// Takes a fresh snapshot only when the nearest manager up the hierarchy drives this exact
    /// renderer. The argument must be a Component, or the cast throws.
    /// </summary>
    public static void UpdateRawMaterials(object r) {
        var mm = ((Component)r).GetComponentInParent<MaterialEffectManager>();

        var c = default(bool);
        do {
            c = mm == null;
            if (c) break;

            c = mm._r != (UnityEngine.Object)r;
        } while (false);
        if (c) return;

        mm.SaveRawMaterials();
    }

    void OnEnable() {
        SaveRawMaterials();
    }

    /// <summary>
    /// Without an applied rebuild this returns early, so the registered effects are kept.
    /// </summary>
    void OnDisable() {
        var c = default(bool);
        do {
            // not has effect
            c = !_has_apply_effect;
            if (c) break;

            ClearTmpMaterials();

            _r.sharedMaterials = _share_mats;
            _r.SetPropertyBlock(default(MaterialPropertyBlock));
        } while (false);
        if (c) return;

        _eft_list.Clear();
        _has_apply_effect = false;
    }

    void Update() {
        var mats = default(List<Material>);
        var prop = default(MaterialPropertyBlock);
        var c = default(bool);

        c = !_dirty;
        if (c) return;

        _dirty = false;

        do {
            ClearTmpMaterials();
            mats = GetMaterialList();

            // remake property block
            prop = GetPropBlock();

            // A null block means no effect has colors. In that case cloning is skipped, and null
            // is passed to SetPropertyBlock, which clears any existing block.
            c = prop == null;
            if (c) break;

            // remake material
            for (var i = 0; i < mats.Count; ++i) {
                var mat = mats[i];

                c = !resource.ShaderManager.IsPropertyBlockModifyMaterial(mat.shader);
                if (c) continue;

                // The clone replaces the list entry, so the renderer receives the clone and not
                // the source material.
                mat = new Material(mat);
                mats[i] = mat;
                _tmp_mat_list.Add(mat);
            }
        } while (false);

        _r.materials = mats.ToArray();
        _r.SetPropertyBlock(prop);
        _has_apply_effect = true;
    }

    List<Material> GetMaterialList() {
        var list = new List<Material>();
        // Sorts ascending by priority, so lower priorities place their materials earlier in the
        // array.
        SortUtils.InsertionSort(_eft_list, (a, b) => (a.priority - b.priority));

        do {
            // any skip ?
            var c = _eft_list.Find(x => x.skip_default_mat) != null;
            if (!c) {
                list.AddRange(_private_mats);
            }

            // range by queue
            foreach (var eft in _eft_list) {
                if (eft.mats == null) continue;

                list.AddRange(eft.mats);
            }
        } while (false);

        return list;
    }

    MaterialPropertyBlock GetPropBlock() {
        var prop = default(MaterialPropertyBlock);

        do {
            foreach (var eft in _eft_list) {
                if (eft.colors != null && eft.colors.Count > 0) {
                    // The block is created lazily, so it stays null unless some effect has colors.
                    if (prop == null) prop = new MaterialPropertyBlock();
                    foreach (var color in eft.colors) {
                        prop.AddColor(color.Key, color.Value);
                    }
                }
            }
        } while (false);

        return prop;
    }

    void ClearTmpMaterials() {
        foreach (var tmp in _tmp_mat_list) {
            Destroy(tmp);
        }
        _tmp_mat_list.Clear();
    }

    public void AddEffect(MaterialEffectBase eft) {
        var c = default(bool);
        do {
            // A duplicate add is ignored and does not trigger a rebuild.
            c = _eft_list.Contains(eft);
            if (c) break;

            _eft_list.Add(eft);
        } while (false);
        if (c) return;

        _dirty = true;
    }

    public void RemoveEffect(MaterialEffectBase eft) {
        // Removing an unregistered effect does nothing.
        var c = !_eft_list.Remove(eft);
        if (c) return;

        _dirty = true;
    }

    public void ChangeEffect(MaterialEffectBase eft, bool change_prop) {
        var prop = default(MaterialPropertyBlock);
        var c = default(bool);

        do {
            c = !_eft_list.Contains(eft);
            if (c) break;

            // not only property, remake material
            c = !change_prop;
            if (c) {
                _dirty = true;
                break;
            }

            // A property-only change is pushed immediately, but only after an applied rebuild with
            // none pending. A pending rebuild recomputes the block anyway.
            c = !_has_apply_effect || _dirty;
            if (c) break;

            prop = GetPropBlock();
            _r.SetPropertyBlock(prop);
        } while (false);
    }

    public Texture GetDefaultTexture() {
        // Returns the main texture of the first material in the snapshot. It throws if the
        // renderer had no materials.
        return _private_mats[0].mainTexture;
    }
}
