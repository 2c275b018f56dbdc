/*
 * Numbers notice sorts 1 to 5 and chat types in bands of a hundred, and adds two untyped fields.
 */
namespace entity
{
    public class NoticeDefs
    {

        // 消息类型
        /// {"id":1,"desp":"默认"},
        public const int NOTICE_SORT_ID_COMMON = 1;// {"id":1,"desp":"默认"},
        public const int NOTICE_SORT_ID_CHAT = 2;
        public const int NOTICE_SORT_ID_ACTIVE = 3;
        public const int NOTICE_SORT_ID_FLOWER = 4;
        public const int NOTICE_SORT_ID_GANG = 5;

		// 小喇叭 100-200
		public const int CHAT_TYPE_BEGIN = 100;
		public const int CHAT_TYPE_SECRET = 101;
		public const int CHAT_TYPE_TEAM = 102;
		public const int CHAT_TYPE_GANG = 103;
		public const int CHAT_TYPE_SCENE = 104;
		public const int CHAT_TYPE_WORLD = 105;
		public const int CHAT_TYPE_FORBID = 106;
		public const int CHAT_TYPE_PIGEON = 107;
        // 200-300 一条广播信息两个人物名字
        public const int CHAT_TYPE_KILLNOTICE_BEGIN = 200;
        /// <summary>
        /// Kill notices skip 201 and 202 and keep the last digit of the matching chat type: gang 3,
        /// scene 4 and world 5.
        /// </summary>
        public const int CHAT_TYPE_KILLNOTICE_GANG = 203;
        public const int CHAT_TYPE_KILLNOTICE_SCENE = 204;
        public const int CHAT_TYPE_KILLNOTICE_WORLD = 205;
		public object need_notice_lvs;
		public object need_notice_fcs;

    }
}
