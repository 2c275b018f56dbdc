/*
 * Each frame, after updates, places this object distance units ahead of the assigned camera, or of
 * CameraUtils.main when none is set.
 */
using UnityEngine;

// ReSharper disable InconsistentNaming

internal class MakeAlwaysVisible : MonoBehaviour
{
    public Camera camera;
    public float distance;

    void LateUpdate()
    {
        var cam = camera;
        if (cam == null)
            cam = CameraUtils.main;

        if (cam == null)
            return;

        var trans = cam.transform;
        var target_pos = trans.position + trans.forward * distance;

        transform.position = target_pos;
    }
}
