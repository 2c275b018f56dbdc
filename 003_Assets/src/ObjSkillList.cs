using System.Collections.Generic;

// 对象各技能的数据, 按技能id
public class ObjSkillList
{
    public Dictionary<int, ObjSkillData> datas = new Dictionary<int, ObjSkillData>();

    public ObjSkillData Get(int skill_id)
    {
        ObjSkillData data;
        datas.TryGetValue(skill_id, out data);
        return data;
    }
}
