/*
 * Pairs an equip_id with a num count for one shop purchase entry.
 */
namespace entity
{	
	public class ChShopBuyCntObj
	{		
		public int equip_id;
		public int num;
	}
}
