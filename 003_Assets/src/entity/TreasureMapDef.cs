/*
 * Holds two untyped fields, so readers must cast them before use.
 */
namespace entity
{
	public class TreasureMapDef
	{
		public object drop_equip_map;

		public object lay_conf;
	}
}
