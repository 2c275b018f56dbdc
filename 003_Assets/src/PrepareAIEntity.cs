using UnityEngine;
using PackMonsterSkillAi;

// 服务端发来的怪物AI前摇 -> AIEntity
public static class PrepareAIEntity
{
    // 按配置建一个 AIEntity, 带上前摇的位置和预计结束时间
    public static AIEntity RecvNet(M2C_FIGHT_MONSTER_SKILL_AI_PREPARE ai, ObjBehaviour obj)
    {
        AIEntity entity = new AIEntity();
        if (DB.MonsterSkillAiMap.HasKey(ai.ai_id))
            ConvertUtils.CopyProbufFields(DB.MonsterSkillAiMap[ai.ai_id], entity);
        entity.prepare_pos = new Vector3(ai.prepare_x, PluginMM.scene.GetHeight(ai.prepare_x, ai.prepare_y), ai.prepare_y);
        entity.simulate_end_time = (long)ai.play_time + entity.prepare_msec + entity.play_skill_msec;
        return entity;
    }
}
