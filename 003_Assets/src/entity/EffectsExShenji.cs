/*
 * Holds three float values whose names match EffectType codes 335 to 337.
 */
namespace entity
{
	public class EffectsExShenji
	{
		public float shenji_lianji_add_harm_perc;

		public float shenji_bt_unit_add_harm_perc;

		public float shenji_good_buf_add_harm_perc;
	}
}
