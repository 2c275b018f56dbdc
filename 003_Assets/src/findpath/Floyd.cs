using System;
using System.Collections.Generic;

namespace findpath
{
    /// <summary>
    /// AStar 路径的平滑 (Floyd 算法): 两点间直线无阻挡时去掉中间的点; 再把格子路径转成浮点坐标
    /// 路径为格子坐标 x0, y0, x1, y1, ...
    /// </summary>
    public static class Floyd
    {
        public static List<int> Smooth(List<int> path, Func<int, int, int, int, bool> has_block)
        {
            if (path == null || path.Count <= 4)
                return path;

            var res = new List<int>();
            int cur = 0;
            res.Add(path[0]);
            res.Add(path[1]);
            while (cur < path.Count - 2)
            {
                // 从最远的点往回找第一个能直达的点
                int next = path.Count - 2;
                while (next > cur + 2 && has_block(path[cur], path[cur + 1], path[next], path[next + 1]))
                    next -= 2;
                res.Add(path[next]);
                res.Add(path[next + 1]);
                cur = next;
            }
            return res;
        }

        // 起点终点用原坐标, 中间的格子取中心, 乘以 scale
        public static float[] MakeFloat(List<int> path, float scale, float x0, float y0, float x1, float y1)
        {
            int count = path == null ? 0 : path.Count;
            if (count < 4)
                return new float[] { x0, y0, x1, y1 };

            var res = new float[count];
            res[0] = x0;
            res[1] = y0;
            for (int i = 2; i < count - 2; i += 2)
            {
                res[i] = (path[i] + 0.5f) * scale;
                res[i + 1] = (path[i + 1] + 0.5f) * scale;
            }
            res[count - 2] = x1;
            res[count - 1] = y1;
            return res;
        }
    }
}
