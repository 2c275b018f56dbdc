namespace PackGlobalArena
{
	public partial class global_arena
	{
		// 字段编号 (按字段声明的顺序)
		public enum enumFld
		{
			id = 1,
			rank = 2,
			score = 3,
			ch_detail = 4,
		}
	}
}
