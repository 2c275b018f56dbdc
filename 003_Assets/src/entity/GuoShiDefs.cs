/*
 * Constant codes for the GUOSHI types, numbered 1 to 8 with no gaps.
 */
namespace entity
{
	public class GuoShiDefs
	{
		public const int GUOSHI_TYPE_DONGJIE = 1;
		public const int GUOSHI_TYPE_RANSHAO = 2;
		public const int GUOSHI_TYPE_CHENMO = 3;
		public const int GUOSHI_TYPE_JIEFANG = 4;
		public const int GUOSHI_TYPE_ZHAOHUANG = 5;
		public const int GUOSHI_TYPE_KANGDU = 6;
		public const int GUOSHI_TYPE_WUDI = 7;
		public const int GUOSHI_TYPE_SHENSU = 8;
		/// <summary>
		/// START and END equal the lowest and highest codes, so an inclusive loop from START to END
		/// covers all eight types.
		/// </summary>
		public const int GUOSHI_TYPE_START = 1;
		public const int GUOSHI_TYPE_END = 8;
	}
}
