/*
 * Holds three bool flags: pets, goddesses and buyed_list.
 */
namespace entity
{
	public class ChShouhunShopQiyue
	{
		//契约 宠物，女神，购买列表
		public bool pets;
		public bool goddesses;
		public bool buyed_list;
		
	}
}
