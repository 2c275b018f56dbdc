/*
 * Plain record of one trade listing: order, sale gold, quantity, expiry and equipment JSON.
 */
namespace entity
{
	public class CharacterTradePackage
	{
		public int order_id;
		public string unique_key;
		public int sale_expire;
		public int sale_gold;
		public int sale_num;
		public int equip_id;
		public string equip_json;
		/// <summary>
		/// 已经手续费支付过
		/// </summary>
		public bool has_sale_pass;
	}
}
