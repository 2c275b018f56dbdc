// 对象动作的播放状态; 跑步动作的速度和时长
public class ObjAnimation
{
    public const float SPEED_RUN = 1f; // value not fixed by the code
    public const float TIME_RUN = 1f; // value not fixed by the code

    public bool loop = true;
    public float speed = 1f;
}
