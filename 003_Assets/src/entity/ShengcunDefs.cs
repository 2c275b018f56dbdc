/*
 * Status codes, two scene ids, four prof codes, camp sizes, two buji status codes and an untyped
 * prof_2_speed field.
 */
namespace entity
{
    public class ShengcunDefs
    {
        public const int STATUS_COMMON = 1;
        public const int STATUS_MATCHING = 2;
        public const int STATUS_FIGHTING = 3;
        public const int scene_pre = 0xEA73;
        public const int scene_war = 0xEA72;
        public const int SHENGCUN_PROF_SHIYAOYUAN = 1;
        public const int SHENGCUN_PROF_YAOJISHI = 2;
        public const int SHENGCUN_PROF_YANJIUYUAN = 3;
        public const int SHENGCUN_PROF_ZOMBIE = 4;
        /// <summary>
        /// Three members per camp across four camps gives 3 × 4 = 12 members in total.
        /// </summary>
        public const int CAMP_MEMBER_NUM = 3;
        public const int CAMP_NUM = 4;
        public const int BUJI_STATUS_EMPTY = 1;
        public const int BUJI_STATUS_ZHANLING = 2;
        public object prof_2_speed;
    }
}
