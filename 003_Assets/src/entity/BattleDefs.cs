using System.Collections;

namespace entity
{
    public class BattleDefs
    {
        /// <summary>
        /// 新手战斗房间
        /// </summary>
        public const int BATTLE_SCENE_ID = 20012;

        /// <summary>
        /// 准备时间
        /// </summary>
        public const int BATTLE_WAIT_TIME = 5;

        /// <summary>
        /// 战斗是时间
        /// </summary>
        public const int BATTLE_FIGHT_TIME = 90;

        /// <summary>
        /// 玩家个数
        /// </summary>
        public const int BATTLE_PLAYER_NUM = 2;

        /// <summary>
        /// 匹配cd
        /// </summary>
        public const int BATTLE_MATCH_CD = 30;

        /// <summary>
        /// 匹配状态
        /// </summary>
        public const int BATTLE_STATUS_MATCH_CANCEL = 0;//匹配取消        
        public const int BATTLE_STATUS_IS_MATCHING = 1;//匹配中        
        public const int BATTLE_STATUS_MATCH_FAIL = 2;//匹配失败        
        public const int BATTLE_STATUS_MATCH_SUCCESS = 3;//匹配成功

        /// <summary>
        /// 房间位置X
        /// </summary>
        public static ArrayList BATTLE_POS_X = new ArrayList { 18, 42, };

        /// <summary>
        /// 房间位置Y
        /// </summary>
        public static ArrayList BATTLE_POS_Y = new ArrayList { 42, 18, };
    }
}
