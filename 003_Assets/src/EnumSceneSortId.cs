// 场景的 scene_sort_id
public enum EnumSceneSortId
{
    SV_Moba = entity.SceneDefs.SCENE_SORT_ID_DAOJJ_WAR,
    SV_Waterfun = 65, // value not fixed by the code
}
