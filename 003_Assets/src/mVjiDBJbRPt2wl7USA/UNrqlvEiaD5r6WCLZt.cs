namespace mVjiDBJbRPt2wl7USA
{
	// 混淆器运行时初始化：构造函数里调用。字符串取用只是返回固定占位文本的替身，这里无事可做
	public class UNrqlvEiaD5r6WCLZt
	{
		public static void gUitOZHzgl7Lt()
		{
		}
	}
}
