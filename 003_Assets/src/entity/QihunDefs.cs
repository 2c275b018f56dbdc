/*
 * Defines two integer type codes for Qihun entries, valued 1 and 2.
 */
namespace entity
{
	public class QihunDefs{
		public const int QIHUN_WUQI = 1;
		public const int QIHUN_YIFU = 2;
	}
}
