using UnityEngine;

namespace scenario
{
    /// <summary>
    /// 剧情 (场景脚本) 的公共设置与工具: 是否绘制剧情的调试图形, 取得矩形的世界坐标四角
    /// </summary>
    public static class ScenarioHelper
    {
        public static bool EnableDrawing = true;

        static Vector3[] s_corners = new Vector3[4];

        /// <summary>
        /// t 的四角的世界坐标 (RectTransform 取矩形四角, 否则按缩放取单位方块四角); 返回的数组是共用的临时数组
        /// </summary>
        public static Vector3[] GetTempWorldCorners(Transform t)
        {
            var rt = t as RectTransform;
            if (rt != null)
            {
                rt.GetWorldCorners(s_corners);
                return s_corners;
            }
            Vector3 c = t.position;
            Vector3 s = t.lossyScale * 0.5f;
            s_corners[0] = c + new Vector3(-s.x, 0, -s.z);
            s_corners[1] = c + new Vector3(-s.x, 0, s.z);
            s_corners[2] = c + new Vector3(s.x, 0, s.z);
            s_corners[3] = c + new Vector3(s.x, 0, -s.z);
            return s_corners;
        }
    }
}
