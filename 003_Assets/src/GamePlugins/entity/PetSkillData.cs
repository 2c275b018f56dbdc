/*
 * Holds skill data for a character: CharacterSkill pairs base and detail config, while
 * ObjSkillData maps skill id to level and keeps a cast counter.
 */
using System.Collections.Generic;

public class CharacterSkill
{
    public entity.SkillBase skill_base;
    public entity.SkillDetail skill_detail;
}

public class ObjSkillData
{
    public Dictionary<int, int> skills = new Dictionary<int, int>();

    // 一个技能的调用计数: 已放的次数, 到上限后是否清零, 技能类型的配置
    public int tot;
    public bool ignore_at_times;
    public SkillTypeData type_data;

    public void AddSkill(int skill_id, int level)
    {
        // Adding the same id again replaces its level and does not throw.
        skills[skill_id] = level;
    }

    public bool HasSkill(int skill_id)
    {
        return skills.ContainsKey(skill_id);
    }

    public int GetLevel(int skill_id)
    {
        // A skill not in the map reports level 1, not 0.
        int level = 1;
        if (HasSkill(skill_id))
        {
            level = skills[skill_id];
        }

        return level;
    }
}
