// Stand-in for the outside MeleeWeaponTrail script (Unity community component, global namespace), in the modified
// form GamePlugins calls: Init(base, tip, material) and Play(duration). While playing it records the segment from
// the weapon's base to its tip each frame (the points a trail mesh is built from) and stops when the time is up.
using System.Collections.Generic;
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
    Transform _base;
    Transform _tip;
    Material _material;
    float _end_time;
    readonly List<Vector3> _points = new List<Vector3>();

    public bool Emit { get; private set; }

    public void Init(Transform base_transform, Transform tip_transform, Material mat)
    {
        _base = base_transform;
        _tip = tip_transform;
        _material = mat;
    }

    public void Play(float duration)
    {
        _points.Clear();
        _end_time = Time.time + duration;
        Emit = true;
    }

    void Update()
    {
        if (!Emit)
            return;
        if (Time.time >= _end_time || _base == null || _tip == null)
        {
            Emit = false;
            _points.Clear();
            return;
        }
        _points.Add(_base.position);
        _points.Add(_tip.position);
    }
}
