namespace obj
{
    /// <summary>
    /// 顿帧: 动作放慢的速度和恢复的时间 (随 ObjNotice.SlowAttackAnim 发给外观)
    /// </summary>
    public class SlowAnimParam
    {
        public float slow_speed;
        public float revert_time;
    }
}
