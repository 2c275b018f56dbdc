/*
 * Holds a position and an angle as plain public fields.
 */
using UnityEngine;

namespace scenario
{
    public class PosInfo
    {
        public Vector3 pos;
        public float angle;
    }
}
