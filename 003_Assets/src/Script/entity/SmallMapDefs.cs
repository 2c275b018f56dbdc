/*
 * Defines int codes for small-map marker sorts and a two-value alive/dead state, plus
 * SmallMapItem, a mutable record for one marker. All codes are const, so they are read through the
 * class name, while SmallMapDefs' single instance field needs an object. SmallMapItem's sort_id
 * and state are plain ints, so nothing at compile time ties them to these constants and any int is
 * accepted. Sort codes run from 1 to 46, and the planning comment above the list splits them into
 * bands of twenty.
 */
using UnityEngine;

namespace entity
{
    public class SmallMapDefs
    {
        // sort_id 规划
        //   0 ~ 20   大地图、小地图本身需要的id
        //   21 ~ 40 天魔战终极pk 专用id
        //   41 ~ 60  gs.pb的aoi_thing_sort
        public const int SMALL_MAP_SORT_ID_TEAM = 1;    // 队伍成员
        public const int SMALL_MAP_SORT_ID_LOVER = 2;   // 情侣
        public const int SMALL_MAP_SORT_ID_BOSS = 3;    // BOSS
        public const int SMALL_MAP_SORT_ID_CHOU_DI = 4; // 抽底牌
        public const int SMALL_MAP_SORT_ID_JEWEL_BOX = 5; // 珠宝箱
        public const int SMALL_MAP_SORT_ID_FLAG = 6; // 旗帜
        public const int SMALL_MAP_SORT_ID_LINWEI_TASK    = 7; // 临微任务
        public const int SMALL_MAP_SORT_ID_LINWEI_BOSS    = 8; // 临微boss
        public const int SMALL_MAP_SORT_ID_LINWEI_BOSS_SURP = 9; // 已杀临微boss
        public const int SMALL_MAP_SORT_ID_LINWEI_NPC     = 10; // 临微NPC
        public const int SMALL_MAP_SORT_ID_LINWEI_NPC_SURP  = 11; // 已杀临微NPC
        public const int SMALL_MAP_SORT_ID_LINWEI_MONSTER = 12; // 临微怪
        public const int SMALL_MAP_SORT_ID_LINWEI_MONSTER_SUR   = 13; // 已杀临微怪
        public const int SMALL_MAP_SORT_ID_TOWER_LASER = 14;    // 飞塔激光
        public const int SMALL_MAP_SORT_ID_TOWE = 15;           // 飞塔
        public const int SMALL_MAP_SORT_ID_MONSTER_NORMAL = 16; // 怪物
        public const int SMALL_MAP_SORT_ID_SHANSHUO = 17;       // 已挑战
        public const int SMALL_MAP_SORT_ID_GODDESS_POS = 18;    // 女神的位置
        public const int SMALL_MAP_SORT_ID_JOIN_SHOU = 19;  // 守卫方
        public const int SMALL_MAP_SORT_ID_JOIN_GONG = 20;  // 攻击方
        public const int SMALL_MAP_SORT_ID_FINALWAR_GOD = 21;  // 决赛女神战自己
        public const int SMALL_MAP_SORT_ID_FINALWAR_HG = 22;  // 决赛女神战 敌方
        public const int SMALL_MAP_SORT_ID_YAOSHIGUAI = 23;
        // 私用 出口
        public const int SMALL_MAP_SORT_ID_EXIT_POINT = 24;  // 出口
        public const int SMALL_MAP_SORT_ID_BUJIZHAN = 25;
        // 藏宝图
        public const int SMALL_MAP_SORT_ID_BAOTU = 26;
        // 帮战结束点
        public const int SMALL_MAP_SORT_ID_GANGWAR_ENDPOS = 27;
        public const int SMALL_MAP_SORT_ID_RED_GUANGQUAN = 28;
        // 神域
        public const int SMALL_MAP_SORT_ID_SHENYU_NOTACTIVE = 29;
        public const int SMALL_MAP_SORT_ID_SHENYU_ACTIVE = 30;
        public const int SMALL_MAP_SORT_ID_SHENYU_FIRE = 31;
        // 不显示
        public const int SMALL_MAP_SORT_ID_NO_SHOW = 32;
        // 神北
        public const int SMALL_MAP_SORT_ID_SHENBEI = 33;
        public const int SMALL_MAP_SORT_ID_SHENBEI_BORN1 = 34;
        public const int SMALL_MAP_SORT_ID_SHENBEI_BORN2 = 35;
        public const int SMALL_MAP_SORT_ID_SHENBEI_BORN = 36;
        public const int SMALL_MAP_SORT_ID_SHENBEI_WIN1 = 37;
        public const int SMALL_MAP_SORT_ID_SHENBEI_WIN2 = 38;
        // 军备竞赛
        public const int SMALL_MAP_SORT_ID_JUNBEI = 39;
        public const int SMALL_MAP_SORT_ID_JUNBEI_BORN = 40;
        // 复战的
        public const int SMALL_MAP_SORT_ID_FUZHAN_BIRTH = 41;
        /// <summary>
        /// The birth code is 41 and the colour codes start at 43, so no sort code here takes 42,
        /// and anything keyed on these values gets no entry for it.
        /// </summary>
        public const int SMALL_MAP_SORT_ID_FUZHAN_RED = 43;
        public const int SMALL_MAP_SORT_ID_FUZHAN_PURPLE = 44;
        public const int SMALL_MAP_SORT_ID_FUZHAN_GREEN = 45;
        // 天魔战boss战
        public const int SMALL_MAP_SORT_ID_TIANMO_BOSS_WAR = 46;

        /// <summary>
        /// Only two states exist here. A new SmallMapItem starts with state 0, which equals IDLE,
        /// so an item nobody has set reads as alive.
        /// </summary>
        public const int SMALL_MAP_STATE_IDLE = 0;  // 正常活
        public const int SMALL_MAP_STATE_DEAD = 1;  // 死

        /// <summary>
        /// Typed as object and null until assigned, so any reader must cast it and handle null.
        /// </summary>
        public object sort2item_bc_interval = null;
    }

    /// <summary>
    /// Every field is a public value type, so a new item is all zeros. Its sort_id of 0 matches no
    /// sort code above.
    /// </summary>
    public class SmallMapItem
    {
        public int aoi_id;      // 实例化的aoi_id
        public int sort_id;     // 优先从sort
        public float x;
        public float y;

        public int zhenying_id; // 用于semi
        public int state;       // 死活
        public int team_id;     // team_id
    }
}
