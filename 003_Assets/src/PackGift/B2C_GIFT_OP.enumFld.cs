namespace PackGift
{
	public partial class B2C_GIFT_OP
	{
		// 字段编号 (按字段声明的顺序)
		public enum enumFld
		{
			gift_id = 1,
			sort_id = 2,
			op_type = 3,
		}
	}
}
