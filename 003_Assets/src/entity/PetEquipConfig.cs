/*
 * Builds, once in the static constructor, a fixed table of auto-selectable set items for the six
 * pet equipment bars, published through the static auto_sel_set_items. The outer table maps each
 * bar number from 1 to 6 to an inner Hashtable. Each inner table has a slot_id that repeats its
 * outer key, a set_need_num, an effect_values string and a nested int-to-int table. The finished
 * table is assigned only after all six entries are built, so no reader sees it part-filled.
 */
using System.Collections;

namespace entity
{
    public class PetEquipConfig
    {
        /// <summary>
        /// Matches the six outer keys added in the static constructor.
        /// </summary>
        public const int pet_equip_baowu_bars_num = 6;
        public static Hashtable auto_sel_set_items;
        static PetEquipConfig()
        {
            Hashtable _local_2; 
            Hashtable _local_3; 
            Hashtable _local_4; 
            Hashtable _local_5; 
            Hashtable _local_6; 
            Hashtable _local_7; 
            Hashtable _local_8; 
            Hashtable _local_9; 
            Hashtable _local_18; 
            Hashtable _local_21; 
            Hashtable _local_22; 
            Hashtable _local_25; 
            // Outer table keyed by int bar numbers 1 to 6, so lookups must pass int values.
            Hashtable _local_1 = new Hashtable();
            _local_18 = new Hashtable();
            _local_18.Add("slot_id", 1);
            // _local_19 refers to the same table as _local_18, so the key added through it lands
            // in slot 1's entry.
            Hashtable _local_19 = _local_18;
            string _local_20 = "unreadable_set_key";
            // Slot 1's nested table maps 1, 2 and 3 to 10300001, 10300002 and 10300003. It is
            // stored under the key held in _local_20, while slots 2 to 6 use set_lev2effect_id.
            _local_21 = new Hashtable();
            _local_21.Add(1, 10300001);
            _local_21.Add(2, 10300002);
            _local_21.Add(3, 10300003);
            _local_19.Add(_local_20, _local_21);
            _local_18.Add("set_need_num", 1);
            _local_18.Add("effect_values", "unreadable_effect_values_1");
            _local_1.Add(1, _local_18);
            // Slots 2 to 4 each map keys 1 and 2 to consecutive ids: 1 and 2 here, then 3 and 4,
            // then 5 and 6.
            _local_22 = new Hashtable();
            _local_22.Add("slot_id", 2);
            Hashtable _local_23 = _local_22;
            string _local_24 = "set_lev2effect_id";
            _local_25 = new Hashtable();
            _local_25.Add(1, 1);
            _local_25.Add(2, 2);
            _local_23.Add(_local_24, _local_25);
            _local_22.Add("set_need_num", 1);
            _local_22.Add("effect_values", "unreadable_effect_values_2");
            _local_1.Add(2, _local_22);
            _local_2 = new Hashtable();
            _local_2.Add("slot_id", 3);
            Hashtable _local_10 = _local_2;
            string _local_11 = "set_lev2effect_id";
            _local_3 = new Hashtable();
            _local_3.Add(1, 3);
            _local_3.Add(2, 4);
            _local_10.Add(_local_11, _local_3);
            _local_2.Add("set_need_num", 1);
            // effect_values holds name,value pairs separated by semicolons; this entry has two
            // pairs, and slots 4 to 6 have one each.
            _local_2.Add("effect_values", "attk_multi_resave,2;attk_plus_resave,50");
            _local_1.Add(3, _local_2);
            _local_4 = new Hashtable();
            _local_4.Add("slot_id", 4);
            Hashtable _local_12 = _local_4;
            string _local_13 = "set_lev2effect_id";
            _local_5 = new Hashtable();
            _local_5.Add(1, 5);
            _local_5.Add(2, 6);
            _local_12.Add(_local_13, _local_5);
            // From slot 4 on, set_need_num is 0, while slots 1 to 3 use 1.
            _local_4.Add("set_need_num", 0);
            _local_4.Add("effect_values", "attk_multi_improvable,2");
            _local_1.Add(4, _local_4);
            _local_8 = new Hashtable();
            _local_8.Add("slot_id", 5);
            Hashtable _local_16 = _local_8;
            string _local_17 = "set_lev2effect_id";
            // Slots 5 and 6 have only key 1, mapped to 7 and 8, so looking up key 2 for them
            // returns null.
            _local_9 = new Hashtable();
            _local_9.Add(1, 7);
            _local_16.Add(_local_17, _local_9);
            _local_8.Add("set_need_num", 0);
            _local_8.Add("effect_values", "hit_bind_max_odds_multi_improvable,2");
            _local_1.Add(5, _local_8);
            _local_6 = new Hashtable();
            _local_6.Add("slot_id", 6);
            Hashtable _local_14 = _local_6;
            string _local_15 = "set_lev2effect_id";
            _local_7 = new Hashtable();
            _local_7.Add(1, 8);
            _local_14.Add(_local_15, _local_7);
            _local_6.Add("set_need_num", 0);
            _local_6.Add("effect_values", "ihp_multi_improvable,2");
            _local_1.Add(6, _local_6);
            // Published last, after every entry is complete.
            auto_sel_set_items = _local_1;
        }
    }
}
