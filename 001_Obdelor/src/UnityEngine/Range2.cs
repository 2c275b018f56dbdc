/*
 * A mutable one-dimensional interval with overlap and containment tests, and FromRect projects a
 * Rect onto one axis.
 */
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // 一维坐标轴上的包含关系
    public class Range2
    {
        public float min;
        public float max;

        public Range2(float min, float max)
        {
            SetValue(min, max);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", min, max);
        }

        public void SetValue(float min, float max)
        {
            this.min = min;
            this.max = max;
        }

        public void Offset(float value)
        {
            this.min += value;
            this.max += value;
        }

        public Range2 Clone()
        {
            return new Range2(min, max);
        }

        public float Range
        {
            get { return max - min; }
        }

        // 是否包含目标的部分范围
        public bool ContainsAny(Range2 other)
        {
            // The comparisons are strict, so ranges that only touch, such as (0,1) and (1,2), do
            // not count as overlapping.
            return other.min < max && other.max > min;
        }

        // 是否包含了目标范围
        public bool ContainsAll(Range2 other)
        {
            // The bounds are inclusive, so equal ranges contain each other.
            return other.max <= max && other.min >= min;
        }

        public static Range2 FromRect(Rect rc, bool is_horz, bool y_down)
        {
            if (is_horz)
                return new Range2(rc.xMin, rc.xMax);
            else
            {
                // Negates and swaps the y bounds so min stays below max: yMin 10 and yMax 30
                // become (-30, -10).
                if (y_down)
                    return new Range2(-rc.yMax, -rc.yMin);
                else
                    return new Range2(rc.yMin, rc.yMax);
            }
        }
    }
}
