/*
 * Shows and hides edge effects on a block. SetEffectType takes a '|'-separated list of edge names.
 * The first time it gets a non-empty list, it works out the block's four corners with GetCorners
 * and caches them. For each name not yet seen, it uses GetLineEnd to turn the name into two end
 * points and adds one WallEffectBehaviour. Effects not named in the current call are hidden, not
 * destroyed. GetAStarDir separately maps a rotation to one of four direction codes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace scenario
{
    [RequireComponent(typeof(BlockBehaviour))]
    public class BlockEffectControl : MonoBehaviour
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEffectType(string types, string res_id)
        {
            WallEffectBehaviour wallEffectBehaviour;
            List<WallEffectBehaviour>.Enumerator enumerator;
            if (res_id == null)
            {
                // Only null is replaced by the default resource id; an empty string is passed on
                // unchanged.
                res_id = "AppleDot.Texture2D";
            }
            // An empty list hides every existing effect but keeps it for later reuse; if no effect
            // was ever created, nothing happens.
            if (string.IsNullOrEmpty(types))
            {
                if (this._eff_list == null)
                {
                    return;
                }
                enumerator = this._eff_list.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        wallEffectBehaviour = enumerator.Current;
                        wallEffectBehaviour.Visible = false;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                return;
            }
            if (this._eff_list == null)
            {
                this._eff_list = new List<WallEffectBehaviour>();
            }
            if (this._corners_list == null)
            {
                // Corners are computed once from the rect, rotation and position at this moment
                // and then reused; later transform changes do not update them.
                Rect blockRect = base.GetComponent<BlockBehaviour>().GetBlockRect();
                float eulerAngles_y = base.transform.eulerAngles.y;
                this._corners_list = BlockEffectControl.GetCorners(base.transform.position, blockRect, eulerAngles_y);
            }
            string[] array = types.Split(new char[]
            {
                '|'
            });
            for (int j = 0; j < array.Length; j++)
            {
                string type = array[j];
                // A name repeated in the list finds the component added earlier in this loop, so
                // each type gets at most one component.
                WallEffectBehaviour wallEffectBehaviour2 = this._eff_list.Find((WallEffectBehaviour x) => x.type == type);
                if (wallEffectBehaviour2 == null)
                {
                    Vector3 pos;
                    Vector3 pos2;
                    // Names that GetLineEnd does not recognise are skipped, and no component is
                    // created for them.
                    if (!BlockEffectControl.GetLineEnd(this._corners_list, type, out pos, out pos2))
                    {
                        continue;
                    }
                    wallEffectBehaviour2 = base.gameObject.AddComponent<WallEffectBehaviour>();
                    wallEffectBehaviour2.Init(type, pos, pos2, res_id);
                    this._eff_list.Add(wallEffectBehaviour2);
                }
                wallEffectBehaviour2.Visible = true;
            }
            enumerator = this._eff_list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    wallEffectBehaviour = enumerator.Current;
                    // Any effect whose type is absent from this call's list is hidden, including
                    // ones made visible by earlier calls.
                    if (Array.IndexOf<string>(array, wallEffectBehaviour.type) < 0)
                    {
                        wallEffectBehaviour.Visible = false;
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetAStarDir(float euler_y, bool reverse)
        {
            // The angle step is used as an index into four-entry tables. The reverse table is the
            // forward one shifted by two places, so step 0 gives 6 forward and 1 reversed.
            int angleStep = MathUtils.GetAngleStep(euler_y, 4);
            if (reverse)
            {
                return BlockEffectControl.s_dir_arr2[angleStep];
            }
            return BlockEffectControl.s_dir_arr[angleStep];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Vector3> GetCorners(Vector3 pos, Rect rc, float euler_y)
        {
            // Rect y is used as world z, and all four corners share the terrain height sampled at
            // the block's position.
            List<Vector3> list = new List<Vector3>();
            float height = PluginMM.scene.GetHeight(pos.x, pos.z);
            list.Add(new Vector3(rc.xMin, height, rc.yMax));
            list.Add(new Vector3(rc.xMax, height, rc.yMax));
            list.Add(new Vector3(rc.xMax, height, rc.yMin));
            list.Add(new Vector3(rc.xMin, height, rc.yMin));
            List<Vector3> list2 = list;
            int angleStep = MathUtils.GetAngleStep(euler_y, 4);
            // Rotating the list left by the step count changes which corner counts as first
            // without moving any corner. With step 1 the order becomes (xMax,yMax), (xMax,yMin),
            // (xMin,yMin), (xMin,yMax).
            for (int i = 0; i < angleStep; i++)
            {
                Vector3 item = list2[0];
                list2.RemoveAt(0);
                list2.Add(item);
            }
            return list2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetLineEnd(List<Vector3> list, string type, out Vector3 pos1, out Vector3 pos2)
        {
            // Expects at least four corners. Unrotated, "up" runs along yMax from xMin to xMax.
            // "LR" joins the midpoint of the xMin side, which is the average of corners 0 and 3,
            // to the midpoint of the xMax side.
            switch (type)
            {
                case "wallTrans_up":
                    pos1 = list[0];
                    pos2 = list[1];
                    return true;
                case "wallTrans_down":
                    pos1 = list[2];
                    pos2 = list[3];
                    return true;
                case "wallTrans_left":
                    pos1 = list[3];
                    pos2 = list[0];
                    return true;
                case "wallTrans_right":
                    pos1 = list[1];
                    pos2 = list[2];
                    return true;
                case "wallTrans_LR":
                    pos1 = (list[0] + list[3]) / 2f;
                    pos2 = (list[1] + list[2]) / 2f;
                    return true;
                case "wallTrans_UD":
                    pos1 = (list[0] + list[1]) / 2f;
                    pos2 = (list[2] + list[3]) / 2f;
                    return true;
            }
            // For an unknown type, both outputs are zeroed and false tells the caller to skip it.
            pos2 = (pos1 = Vector3.zero);
            return false;
        }

        /// <summary>
        /// Holds one effect per type created so far, whether visible or hidden.
        /// </summary>
        private List<WallEffectBehaviour> _eff_list;

        private List<Vector3> _corners_list;

        /// <summary>
        /// Indexed by the angle step returned from MathUtils.GetAngleStep.
        /// </summary>
        private static int[] s_dir_arr = new int[]
        {
            6,
            4,
            1,
            3
        };

        private static int[] s_dir_arr2 = new int[]
        {
            1,
            3,
            6,
            4
        };
    }
}
