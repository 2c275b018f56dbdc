namespace entity
{
	/// <summary>
    /// 装备物品
	/// </summary>
	public class EquipItem
	{
		// 唯一ID    
		public int   equip_id;
		// 数量", stack_num)
		public int   stack_num;
		// 神装ID  & 战灵ID", ch_equip_id)
		public int   ch_equip_id;
		
		
	}
}
