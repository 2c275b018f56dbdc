using System.Collections.Generic;

public class CharacterSkill
{
    public entity.SkillBase skill_base;
    public entity.SkillDetail skill_detail;
}

public class ObjSkillData
{
    public Dictionary<int, int> skills;

    public void AddSkill(int skill_id, int level)
    {
        skills[skill_id] = level;
    }

    public bool HasSkill(int skill_id)
    {
        return skills.ContainsKey(skill_id);
    }

    public int GetLevel(int skill_id)
    {
        int level = 1;
        if (HasSkill(skill_id))
        {
            level = skills[skill_id];
        }

        return level;
    }
}
