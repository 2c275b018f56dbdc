/*
 * Backend activity sort ids 1 to 10, bounded by the BEGIN and END markers, plus one instance map
 * field.
 */
namespace entity
{
    public class BackendActivityDefs
    {
        /// <summary>
        /// BEGIN equals the first id and END equals the last id, 10, so a loop from BEGIN to END
        /// inclusive visits every sort id. Adding a sort id means raising END too.
        /// </summary>
        public const int BACKEND_ACTIVITY_SORT_ID_BEGIN = 1;
        public const int BACKEND_ACTIVITY_SORT_ID_YAOZHU = 1; //系统公告        
        public const int BACKEND_ACTIVITY_SORT_ID_ACT_POPUP = 2; //客户端弹出窗口        
        public const int BACKEND_ACTIVITY_SORT_ID_THIRDPARTY_VOUCHER_POPUP = 3; //第三方平台币使用提示        
        public const int BACKEND_ACTIVITY_SORT_ID_ACT_FOOD = 4; //吃喝玩乐        
        public const int BACKEND_ACTIVITY_SORT_ID_MONSTER_EVENT = 5; //园游会狩猎活动        
        public const int BACKEND_ACTIVITY_SORT_ID_ACT_EVENT_WANFA = 6; //玩法推荐         
        public const int BACKEND_ACTIVITY_SORT_ID_QUESTIONNAIRE = 7; //调查问卷        
        public const int BACKEND_ACTIVITY_SORT_ID_ACT_TOLLGATE = 8; //付论副本        
        public const int BACKEND_ACTIVITY_SORT_ID_LIANXU_VOUCHER = 9; //连续充值        
        public const int BACKEND_ACTIVITY_SORT_ID_LIANXU_CONSUME = 10; //连续消费        
        public const int BACKEND_ACTIVITY_SORT_ID_END = 10;
        /// <summary>
        /// An instance field typed object, unlike the constants, so it is null on a new instance
        /// until assigned.
        /// </summary>
        public object sort_id_to_map; //对应活动类型ID对应的map label    
    }
}
