namespace entity
{
    // 副本玩法的场景类别 (scene sort ids of copy maps that entity.SceneDefs does not list)
    public class CopyMapType
    {
        public const int LOVE_TASK = 65;    // 情缘任务 value not fixed by the code
    }
}
