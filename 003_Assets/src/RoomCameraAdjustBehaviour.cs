/*
 * Rotates a given transform locally by the inspector angles, then pulls it back along its new
 * forward axis by the set distance.
 */
using UnityEngine;

public class RoomCameraAdjustBehaviour : MonoBehaviour
{
    public float distance;
    public float angle_x;
    public float angle_y;
    [HideInInspector]
    public bool changed;

    void OnValidate()
    {
        // Flags editor edits, which nothing here clears.
        changed = true;
    }

    public void Adjust(Transform t)
    {
        if (angle_x != 0 || angle_y != 0)
            t.Rotate(angle_x, angle_y, 0, Space.Self);
        if (distance != 0)
            t.Translate(0, 0, -distance, Space.Self);
    }
}
