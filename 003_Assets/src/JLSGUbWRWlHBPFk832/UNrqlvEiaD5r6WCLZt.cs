namespace mVjiDBJbRPt2wl7USA
{
	// 混淆器运行时初始化：构造函数里调用，先把字符串表准备好
	public class UNrqlvEiaD5r6WCLZt
	{
		private static bool _inited;

		public static void gUitOZHzgl7Lt()
		{
			if (_inited)
				return;
			_inited = true;
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0);
		}
	}
}
