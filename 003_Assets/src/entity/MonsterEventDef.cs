/*
 * Defines award-type codes 1 and 2, plus one untyped field, lay_conf.
 */
namespace entity
{
    public class MonsterEventDef
    {
        /* 奖励类型 */
        public const int MONSTER_EVENT_AWARD_TYPE_MONSTER = 1; //怪物通用奖励
        public const int MONSTER_EVENT_AWARD_TYPE_MONSTER_BOSS = 2; // BOSS专有奖励

        public object lay_conf;
    }
}
