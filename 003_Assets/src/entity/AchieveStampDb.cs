/*
 * Stored record of one character's achievement at one level, with its score, reward-claimed flag
 * and time value.
 */
namespace entity
{
    public class AchieveStampDb
    {
        public int cid;
        public int achieve_id;//对应的成就ID     
        public int achieve_lv;//具体成就ID的成就等级    
        public int score;//改成就达成时的分数    
        public int has_get_reward;//标记有没奖励领取过    
        public int tomax_sec;//当假装假成就的时候,通过db查找的    
    }
}
