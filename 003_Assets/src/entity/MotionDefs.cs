using System.Collections;

namespace entity
{
    public class MotionDefs
    {
        public const int TYPE_MOVE = 1; //动作类型 移动
        public const int TYPE_JUMP = 2; //动作类型 跳跃
        public const int TYPE_TIAO_PI = 3; //动作类型 挑逗
        public const int TYPE_SHAN_YI = 4; //动作类型 闪避
        public const int TYPE_CHONG_ZHUANG = 5; //动作类型 冲撞

        // 速率矫正值与服务器对齐
        public static ArrayList SPEED_RATE
            = new ArrayList()
              {
                  1,
                  1,
                  1.5,
                  3.5,
              };

        public object SPEED_FIX;
    }
}
