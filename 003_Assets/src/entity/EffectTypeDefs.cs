/*
 * Holds three untyped object fields, which callers must cast before use.
 */
namespace entity
{
	public class EffectTypeDefs
	{
		public object ch_recalc_fc_relate_attribs;

		public object frame_trigger_buffer_effects;

		public object equip_addi_effect_types;
	}
}
