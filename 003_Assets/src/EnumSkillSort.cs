// 技能的 sort_id
public enum EnumSkillSort
{
    ChangCheng_Ride_Skill = 101, // 长城坐骑技能; value not fixed by the code
    YRXB_Ride_Skill = 102, // 坐骑技能; value not fixed by the code
}
