/*
 * Plain data holder pairing a skill's base record with its level and cooldown timing.
 */
using entity;

public class BianshenSlotSkillInfo
{
    public SkillBase baseinfo;
    public int skill_level;
    public SkillCoolTimeInfo.TimeInfo timeinfo;
}
