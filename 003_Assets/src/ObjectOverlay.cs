/*
 * Draws chosen layers through two child cameras that copy the host camera every frame. Init must
 * run first to create them and look up the occluder shader. Neither sub-camera clears the screen:
 * _c1 renders _layer_mask with that shader at the given depth, then _c2 renders both masks
 * normally one depth later.
 */
using UnityEngine;
using System.Collections.Generic;

// ReSharper disable InconsistentNaming

internal class ObjectOverlay : MonoBehaviour
{       
    Camera _camera;
    Camera _c1;
    Camera _c2;
    Shader _rep;
    int _layer_mask;
    int _layer_mask2;
    int _depth;
    Shader _dbg_rep_shader;

    public void Init(int depth)
    {
        _camera = camera;
        _c1 = CreateSubCamera("ObjectOverlay.c1");
        _c2 = CreateSubCamera("ObjectOverlay.c2");

        _rep = Shader.Find("CWhy/OccluderShader");

        Shader.SetGlobalColor("cfgAlways", new Color(0.5f, 1f, 1f, 1f));
        _depth = depth;
    }

    public void GetCameras(List<Camera> list)
    {
        list.Add(_c1);
        list.Add(_c2);
    }

    public void UpdateLayerMask(int layer_mask, int layer_mask2)
    {
        _layer_mask = layer_mask;
        // _c2 covers both masks: for example, masks 0b01 and 0b10 give _c2 0b11.
        _layer_mask2 = layer_mask2 | _layer_mask;
        // This only clears bits, so layers removed by an earlier call stay hidden from the host
        // camera.
        _camera.cullingMask &= ~_layer_mask2;
    }

    Camera CreateSubCamera(string name)
    {
        var go = new GameObject(name);
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        var c = go.AddComponent<Camera>();
        PluginMM.camera.SetLayerCullDistances(c);

        return c;
    }
    
    void LateUpdate()
    {        
        // CopyFrom overwrites clear flags, mask and depth, so the settings below are reapplied
        // after it every frame.
        _c1.CopyFrom(_camera);
        _c2.CopyFrom(_camera);

        _c1.clearFlags = CameraClearFlags.Nothing;
        _c2.clearFlags = CameraClearFlags.Nothing;
        _c1.cullingMask = _layer_mask;
        _c2.cullingMask = _layer_mask2;

        _c1.SetReplacementShader(_rep, null);
        _c2.depth = _depth + 1;
        _c1.depth = _depth;

        // When set, the debug shader also replaces the occluder shader on _c1.
        if (_dbg_rep_shader != null)
            _c1.SetReplacementShader(_dbg_rep_shader, null);
    }

    public void SetDebugReplacementShader(Shader sdr)
    {
        if (sdr == null)
            _c2.ResetReplacementShader();
        else
            _c2.SetReplacementShader(sdr, null);
        _dbg_rep_shader = sdr;
    }
}
