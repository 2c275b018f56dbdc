/*
 * Holds the maximum length, 30, of a barrage message's text.
 */
namespace entity
{
    public class BarrageDef
    {
        /// <summary>
        /// 弹幕消息文字最大长度
        /// </summary>
        public const int BARRAGE_MAX_LENGTH = 30;
    }
}
