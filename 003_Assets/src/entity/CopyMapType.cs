namespace entity
{
    // 副本玩法的场景类别 (scene sort ids of copy maps, pointed at entity.SceneDefs)
    public class CopyMapType
    {
        public const int LOVE_TASK = SceneDefs.SCENE_SORT_ID_LOVER_TEMPLE;    // 情缘任务 (the lover temple's scenes)
    }
}
