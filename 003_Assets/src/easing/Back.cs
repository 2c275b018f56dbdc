namespace easing
{
    // 回退缓动 (Penner Back): 先反向越过起点再到终点; 同 Quad 等, t: 当前时间, b: 起始值, c: 变化量, d: 总时长
    public class Back {

        private const float S = 1.70158f;

        public static float easeIn(float t, float b, float c, float d) {
            t /= d;
            return c * t * t * ((S + 1) * t - S) + b;
        }

        public static float easeOut(float t, float b, float c, float d) {
            t = t / d - 1;
            return c * (t * t * ((S + 1) * t + S) + 1) + b;
        }

    }

}
