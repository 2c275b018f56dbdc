/*
 * Plain achievement definition record: id, external string id, sort id, threshold value, score,
 * type and description.
 */
namespace entity
{
    public class AchieveBase
    {
        public int id; //成就唯一ID
        public string google_id;
        public int sort_id; //成就ID，相同ID的成就数据需要一起判断
        public int value; //def中定义的判断阀值，如等级，金钱
        public int score; //成就分值
        public int type; //成就种类，如等级类，包括手机分享等非游戏动作种类
        public string desc;
    }
}
