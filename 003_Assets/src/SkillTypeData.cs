// 技能类型的配置: 可放的次数上限
public class SkillTypeData
{
    public int ignore_count;
}
