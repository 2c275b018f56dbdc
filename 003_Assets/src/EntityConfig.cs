using System.Collections.Generic;
using entity;

// 技能和魔法的配置
public class EntityConfig
{
    public Dictionary<string, MagicInfo> magic_infos = new Dictionary<string, MagicInfo>();

    public SkillBase GetSkill(int skill_id)
    {
        return DB.SkillBaseMap[skill_id];
    }

    public MagicInfo GetMagicInfo(string magic_id)
    {
        MagicInfo info;
        if (magic_id != null && magic_infos.TryGetValue(magic_id, out info))
            return info;
        return null;
    }
}
