namespace ProtectedRuntime
{
	// 保护运行时的初始化 (与 mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt 同一件事)
	public static class RuntimeInitializer
	{
		public static void Initialize()
		{
			mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}
	}
}
