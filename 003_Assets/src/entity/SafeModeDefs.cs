/************************************************************
 *  PK防范模式标记
 ************************************************************/
namespace entity {
    public class SafeModeDefs
    {
		/**
		 * 枚举 开始, 用于校验
		 */
		public const int SAFE_MODE_START = 0;
		
		/**
		 * 枚举 安全区
		 */
		public const int SAFE_MODE_SPACE = 0;
		
		/**
		 * 枚举 一般区域
		 */
		public const int SAFE_MODE_PK = 1;
		
		/**
		 * 枚举 自由切磋
		 */
		public const int SAFE_MODE_FREE_PK = 2;
		
		/**
		 * 枚举 结束, 用于校验
		 */
		public const int SAFE_MODE_END = 2;
		
		/**
		 * 单位: sec
		 */
		public const int SAFE_MODE_PK_COOL_SEC = 180;
		
		/**
		 * 临时仇人有效时间
		 */
		public const int TMP_ENEMY_EXPIRE_SEC = 180;
    }
}
