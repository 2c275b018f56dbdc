namespace entity
{
	public class Target
	{
		// 临时的，目前服务端是这么做的
		public int id;
		public int status; // 0:未完成 1:完成
		public int value; // 当前进度
	}
}
