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
}
