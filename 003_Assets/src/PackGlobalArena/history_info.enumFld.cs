namespace PackGlobalArena
{
	public partial class history_info
	{
		// 字段编号 (按字段声明的顺序)
		public enum enumFld
		{
			rank = 1,
			score = 2,
		}
	}
}
