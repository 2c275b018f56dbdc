// 魔法的系数: 强度, 体力, 治疗, 时间, 距离, 范围
public class MagicInfo
{
    public string id;
    public float strength;
    public float stamina;
    public float heal;
    public int time;
    public float distance;
    public float area;
}
