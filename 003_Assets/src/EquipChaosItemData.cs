/*
 * Holds one equipment effect for the chaos view: its source position, display position, computed
 * quality and effect key/value pair.
 */
using System.Collections.Generic;

class EquipChaosItemData
{
	public int order_by = 0;
	public int show_order_by = 0;
	public int chaos_quality = 0;
	public KeyValuePair<string, int> effect_type_value;
	
	public EquipChaosItemData(int order_by_in, int chaos_quality_in, KeyValuePair<string, int> effect_type_value_in)
	{
		order_by = order_by_in;
		chaos_quality = chaos_quality_in;
		effect_type_value = effect_type_value_in;
	}
}
