/*
 * Holds two bool flags, buy_cnts and mystery_shop, for a character's shop.
 */
namespace entity
{
	public class ChShop
	{
		public bool buy_cnts;
		public bool mystery_shop;
	}
}
