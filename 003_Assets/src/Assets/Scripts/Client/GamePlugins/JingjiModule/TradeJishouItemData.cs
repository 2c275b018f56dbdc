using entity;

// Token: 0x0200029F RID: 671
internal class TradeJishouItemData
{
	// Token: 0x04001EB3 RID: 7859
	public int equip_id;

	// Token: 0x04001EB4 RID: 7860
	public int stack_num;

	// Token: 0x04001EB5 RID: 7861
	public object item_data;

	// 背包里的物品上架
	public TradeJishouItemData(ChItemPackage package_item)
	{
		equip_id = package_item.equip_id;
		stack_num = package_item.stack_num;
		item_data = package_item;
	}

	// 已上架的物品 (改价 / 重新上架)
	public TradeJishouItemData(CharacterTradePackage trade_item)
	{
		equip_id = trade_item.equip_id;
		stack_num = trade_item.sale_num;
		item_data = trade_item;
	}
}
