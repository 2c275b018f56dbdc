using System.Collections.Generic;

namespace entity
{
    // 技能的附加效果: 按等级的魔法列表, 默认魔法和目标魔法
    public class SkillAddition
    {
        public List<MagicField> magic_list_level;
        public string magic;
        public string target;
    }
}
