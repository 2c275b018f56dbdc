using System.Collections;

// 灵兽的魔法技能的表现: 在目标身上播技能特效 (skin 为特效资源id)
public static class PerformZauberSkill
{
    public static IEnumerator Create(int aoi_id, float x, float y, int entity_id, uint skin)
    {
        ObjBehaviour target = PluginMM.obj.GetObject(aoi_id, false);
        if (target != null && skin > 0)
        {
            SceneEffect.PlayPosEffect(skin.ToString(), target.Data.pos);
        }
        yield return 1000; // value not fixed by the code
    }
}
