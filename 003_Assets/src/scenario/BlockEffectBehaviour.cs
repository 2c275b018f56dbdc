/*
 * Shows and hides line-shaped wall effects along the edges or centre lines of the terrain block
 * this component sits on, and registers or removes a one-way blocker for that block in the scene.
 * SetEffectType reads the block's four ground-level corners once, turns each requested type name
 * into two endpoints with GetLineEnd, and creates one FireWallBehaviour per type. Effects are only
 * hidden, never removed, so asking for a type again shows the same component. Every instance that
 * has shown an effect is kept in a static list, and ClearAllEffects hides the effects of all of
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace scenario
{
    /// <summary>
    /// 地形块特殊效果
    /// </summary>
    [RequireComponent(typeof(BlockBehaviour))]
    public class BlockEffectBehaviour : MonoBehaviour
    {
        /// <summary>
        /// 启用一个或多个效果。
        /// </summary>
        /// <param name="types">效果类型名称列表, 用|相连。null 为隐藏所有。</param>
        /// <param name="res_id">资源id, 传入null时使用默认资源ID。</param>
        public void SetEffectType(string types, string res_id)
        {
            // The resource id is only passed to Init for newly created effects; an effect that
            // already exists keeps the id it was created with.
            if (res_id == null)
            {
                res_id = "effect_m";
            }

            // Null or empty hides existing effects but keeps them in the list, and returns before
            // AddToGlobalList, so ClearAllEffects can call this while looping over the global
            // list.
            if (string.IsNullOrEmpty(types))
            {
                if (_eff_list != null)  // 之前有添加过
                {
                    foreach (var eff in _eff_list)
                    {
                        eff.Visible = false;
                    }
                }
                return;
            }

            AddToGlobalList();

            if (_eff_list == null)
            {
                _eff_list = new List<FireWallBehaviour>();
            }

            // Corners are computed on the first non-empty call and cached, so later calls use the
            // block's position and rotation from that moment.
            if (_corners_list == null)
            {
                var block = GetBlock();
                _corners_list = GetCorners(block);
            }

            var arr = types.Split('|');
            for (int i = 0; i < arr.Length; ++i)
            {
                var type = arr[i];

                // A type repeated in the string, such as "door|door", matches the effect created
                // for its first occurrence, so no duplicate is added.
                var eff = _eff_list.Find(match => match.type == type);
                if (eff != null)  // 已有可用的, 直接显示
                {
                    eff.Visible = true;
                    continue;
                }

                Vector3 pos1, pos2;
                var ret = GetLineEnd(_corners_list, type, out pos1, out pos2);
                // Names GetLineEnd does not know are skipped without creating anything.
                if (!ret)
                    continue;

                eff = gameObject.AddComponent<FireWallBehaviour>();

                eff.Init(type, pos1, pos2, res_id);

                _eff_list.Add(eff);
                eff.Visible = true;
            }

            // 隐藏未指定的效果
            foreach (var eff in _eff_list)
            {
                // Example: after "win1|door", calling with "door" keeps door visible and hides
                // win1.
                if (Array.IndexOf(arr, eff.type) < 0)
                {
                    eff.Visible = false;
                }
            }
        }

        /// <summary>
        /// 清除所有效果
        /// </summary>
        public void ClearEffects()
        {
            SetEffectType(null, null);
        }

        /// <summary>
        /// 添加一个单向阻挡。
        /// </summary>
        /// <param name="is_reverse">是否反向</param>
        public void SetOneWay(bool is_reverse)
        {
            // The blocker is keyed by the GameObject name, so ClearOneWay must build the same
            // string; renaming the object in between leaves the old blocker in place.
            var name = "__effect__oneway__" + this.name;

            var block = GetBlock();
            var euler_y = this.transform.eulerAngles.y;
            var mask = GetOneWayMask(euler_y, is_reverse);
            // Precise blocks register their position list; other blocks register their rectangle.
            // Both use the same mask.
            if (block.is_precise)  // 是否为精细模式？
            {
                var lst = block.GetPosList();
                PluginMM.scene.AddOneWay(name, lst, mask);
            }
            else
            {
                var rc = block.GetBlockRect();
                PluginMM.scene.AddOneWay(name, rc, mask);
            }
        }

        /// <summary>
        /// 清除单向阻挡
        /// </summary>
        public void ClearOneWay()
        {
            var name = "__effect__oneway__" + this.name;
            PluginMM.scene.RemoveTempBlock(name);
        }

        /// <summary>
        /// Cached by GetBlock; RequireComponent makes sure a BlockBehaviour exists on the same
        /// object.
        /// </summary>
        private BlockBehaviour _block;

        /// <summary>
        /// 智能获取BlockBehaviour对象。
        /// </summary>
        private BlockBehaviour GetBlock()
        {
            if (_block == null)
            {
                _block = GetComponent<BlockBehaviour>();
            }
            return _block;
        }

        private List<FireWallBehaviour> _eff_list;      // 效果物件列表
        private List<Vector3> _corners_list;            // 之前转换的结果

        /// <summary>
        /// 获取元素的（考虑了朝向）四个角点，高度取地表高度。
        /// 角点编号规则：1-2-3-4顺时针转。
        /// </summary>
        public static List<Vector3> GetCorners(BlockBehaviour block)
        {
            var t = block.transform;

            var sp = t.position;
            float h = PluginMM.scene.GetHeight(sp.x, sp.z);

            List<Vector3> arr = null;

            // All four corners take the single terrain height sampled at the block's position.
            if (block.is_precise)  // 精细模式
            {
                var corners = ScenarioHelper.GetTempWorldCorners(t);
                arr = new List<Vector3>(4);
                for (int i = 0; i < 4; ++i)
                {
                    var pt = corners[i];
                    pt.y = h;
                    arr.Add(pt);
                }
            }
            else  // 粗糙模式
            {
                var rc = block.GetBlockRect();
                arr = new List<Vector3>(4);
                // The unrotated order is (xMin,yMin), (xMin,yMax), (xMax,yMax), (xMax,yMin).
                arr.Add(new Vector3(rc.xMin, h, rc.yMin));
                arr.Add(new Vector3(rc.xMin, h, rc.yMax));
                arr.Add(new Vector3(rc.xMax, h, rc.yMax));
                arr.Add(new Vector3(rc.xMax, h, rc.yMin));

                // 要按朝向先后调整顺序
                var angle = t.eulerAngles.y;
                var count = MathUtils.GetAngleStep(angle, 4);  // 逆时针转几次
                // Each pass moves the first corner to the end. With count 1 the order becomes
                // (xMin,yMax), (xMax,yMax), (xMax,yMin), (xMin,yMin).
                for (int i = 0; i < count; ++i)
                {
                    var pos = arr[0];
                    arr.RemoveAt(0);
                    arr.Add(pos);
                }
            }

            return arr;
        }

        /// <summary>
        /// 获取方块的单向阻挡类型位掩码
        /// </summary>
        /// <param name="euler_y">方块的Y轴欧拉角</param>
        /// <param name="is_reverse">是否反向</param>
        /// <returns></returns>
        public static uint GetOneWayMask(float euler_y, bool is_reverse)
        {
            var angle_step = MathUtils.GetAngleStep(euler_y, 8); // 取8方向的值
            if (is_reverse)
            {
                // Reversing turns the direction by half of the 8 steps, so step 6 becomes 2 and
                // step 3 becomes 7.
                angle_step = (angle_step + 4) % 8;
            }
            // The step must lie in 0..7 to index the eight-entry table.
            return s_mask_arr[angle_step];
        }

        /// <summary>
        /// Sets one bit for each index given, and a repeated index changes nothing. Example:
        /// MASK(5,6,7) = 32 + 64 + 128 = 224. Each table entry below drops the first index of the
        /// previous entry and adds a new one.
        /// </summary>
        private static uint MASK(params int[] arr)
        {
            uint mask = 0;
            for (int i = 0; i < arr.Length; ++i)
            {
                var index = arr[i];
                mask |= (uint)(1 << index);
            }
            return mask;
        }

        // 8方向的单向阻挡位掩代
        private static readonly uint[] s_mask_arr = new uint[]{
            MASK(5,6,7),
            MASK(6,7,4),
            MASK(7,4,2),
            MASK(4,2,1),
            MASK(2,1,0),
            MASK(1,0,3),
            MASK(0,3,5),
            MASK(3,5,6),
        };

        /// <summary>
        /// 获取效果的两个端点坐标。
        /// 角点编号规则：1-2-3-4顺时针转。
        /// </summary>
        public static bool GetLineEnd(List<Vector3> corners, string type, out Vector3 pos1, out Vector3 pos2)
        {
            // The corners list needs at least four entries. The win types are single edges, door
            // joins the midpoints of edges 0-1 and 2-3, and stair joins the midpoints of edges 1-2
            // and 3-0.
            switch (type)
            {
                case "win1":
                    pos1 = corners[1]; pos2 = corners[2]; return true;
                case "win2":
                    pos1 = corners[3]; pos2 = corners[0]; return true;
                case "win3":
                    pos1 = corners[0]; pos2 = corners[1]; return true;
                case "win4":
                    pos1 = corners[2]; pos2 = corners[3]; return true;
                case "door":
                    pos1 = (corners[0] + corners[1]) / 2f; pos2 = (corners[2] + corners[3]) / 2f; return true;
                case "stair":
                    pos1 = (corners[1] + corners[2]) / 2f; pos2 = (corners[3] + corners[0]) / 2f; return true;
            }
            pos1 = pos2 = Vector3.zero;
            return false;
        }

        /// <summary>
        /// Static and shared by all instances; an instance is added on its first non-empty
        /// SetEffectType.
        /// </summary>
        private static List<BlockEffectBehaviour> s_global_list = new List<BlockEffectBehaviour>();   // 所有使用了效果的列表
        private bool _in_global_list;       // 是否已加入到全局列表

        /// <summary>
        /// 尝试将自己添加到global_list中去。
        /// </summary>
        private void AddToGlobalList()
        {
            // The flag keeps an instance from being added twice.
            if (!_in_global_list)
            {
                _in_global_list = true;
                s_global_list.Add(this);
            }
        }

        /// <summary>
        /// 清除所有方块的效果
        /// </summary>
        public static void ClearAllEffects()
        {
            foreach (var behv in s_global_list)
            {
                // The flag is reset so that the next SetEffectType adds the instance again after
                // the list is cleared.
                behv._in_global_list = false;
                behv.ClearEffects();  // 内部会隐藏效果对象
            }
            s_global_list.Clear();
        }
    }
}
