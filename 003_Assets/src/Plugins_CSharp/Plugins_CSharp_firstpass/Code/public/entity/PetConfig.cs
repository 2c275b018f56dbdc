/*
 * Builds two shared lookup tables once, in the static constructor. It also holds a few
 * per-instance settings typed as object. The constructor fetches string keys by numeric index. It
 * then fills fight_pet_effect_master_types with three keys, each mapped to 1, and
 * auto_sel_set_items with nineteen nested Hashtables keyed 1 to 19. Both tables are public static
 * fields, so every reader and writer shares the same objects. Values are boxed ints or strings and
 * must be cast.
 */
using System.Collections;
using System.Runtime.CompilerServices;

namespace entity
{
	public class PetConfig
	{
		/// <summary>
		/// The runtime runs this once, before the first use of any static member. A duplicate key
		/// in any Add call here would throw, and the failed type initializer would leave PetConfig
		/// unusable for the rest of the process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static PetConfig()
		{
			// The six inner-field keys are fetched once and reused for every entry. Readers must
			// look fields up with these same strings.
			string keyIndex = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122);
			string keyItemIds = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13810);
			string keySubIds = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13968);
			string keyFlag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13832);
			string keyTitle = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858);
			string keyExtra = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14076);

			Hashtable hashtable = new Hashtable();
			// Each key maps to 1, so the table acts as a set that callers can test with
			// ContainsKey.
			hashtable.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13662), 1);
			hashtable.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13718), 1);
			hashtable.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13768), 1);
			PetConfig.fight_pet_effect_master_types = hashtable;

			// Each entry stores keyIndex equal to its outer key, 1 to 19. keyFlag is 1 for entries
			// 1 to 6 and 0 for entries 7 to 19.
			Hashtable hashtable2 = new Hashtable();
			Hashtable item;
			Hashtable ids;

			// item and ids get fresh Hashtables at the start of every block. Reusing one object
			// would make every outer entry point at the same inner table.
			item = new Hashtable();
			item.Add(keyIndex, 1);
			ids = new Hashtable();
			ids.Add(1, 21010704);
			ids.Add(2, 21010705);
			ids.Add(3, 21010706);
			ids.Add(4, 21010707);
			ids.Add(5, 21010708);
			ids.Add(6, 21010941);
			ids.Add(7, 21010942);
			ids.Add(8, 21010943);
			ids.Add(9, 21010944);
			ids.Add(10, 21010945);
			ids.Add(11, 21010946);
			ids.Add(12, 21010947);
			ids.Add(13, 21010948);
			ids.Add(14, 21010949);
			// Only entries 1 to 3 carry keyItemIds. Entry 1 lists fourteen ids under inner keys 1
			// to 14, while entries 2 and 3 hold one id each.
			item.Add(keyItemIds, ids);
			item.Add(keyFlag, 1);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13880));
			hashtable2.Add(1, item);

			item = new Hashtable();
			item.Add(keyIndex, 2);
			ids = new Hashtable();
			ids.Add(1, 21010703);
			item.Add(keyItemIds, ids);
			item.Add(keyFlag, 1);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13912));
			hashtable2.Add(2, item);

			item = new Hashtable();
			item.Add(keyIndex, 3);
			ids = new Hashtable();
			ids.Add(1, 21010702);
			item.Add(keyItemIds, ids);
			item.Add(keyFlag, 1);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13940));
			hashtable2.Add(3, item);

			// From entry 4 on, keySubIds replaces keyItemIds, so a reader must check which key is
			// present. Across entries 4 to 19 the sub ids run from 0 to 17, each used once; for
			// example, entry 5 holds 1 and 2.
			item = new Hashtable();
			item.Add(keyIndex, 4);
			ids = new Hashtable();
			ids.Add(1, 0);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 1);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13988));
			hashtable2.Add(4, item);

			item = new Hashtable();
			item.Add(keyIndex, 5);
			ids = new Hashtable();
			ids.Add(1, 1);
			ids.Add(2, 2);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 1);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14010));
			hashtable2.Add(5, item);

			item = new Hashtable();
			item.Add(keyIndex, 6);
			ids = new Hashtable();
			ids.Add(1, 3);
			ids.Add(2, 4);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 1);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14032));
			hashtable2.Add(6, item);

			// Only entries 7 and 8 have keyExtra, set to 4; for other entries the Hashtable
			// indexer returns null for it. These two entries add their fields in a different
			// order, which has no effect on lookups.
			item = new Hashtable();
			ids = new Hashtable();
			ids.Add(1, 5);
			item.Add(keySubIds, ids);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14054));
			item.Add(keyIndex, 7);
			item.Add(keyFlag, 0);
			item.Add(keyExtra, 4);
			hashtable2.Add(7, item);

			item = new Hashtable();
			ids = new Hashtable();
			ids.Add(1, 6);
			item.Add(keySubIds, ids);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14086));
			item.Add(keyIndex, 8);
			item.Add(keyFlag, 0);
			item.Add(keyExtra, 4);
			hashtable2.Add(8, item);

			item = new Hashtable();
			item.Add(keyIndex, 9);
			ids = new Hashtable();
			ids.Add(1, 7);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14108));
			hashtable2.Add(9, item);

			item = new Hashtable();
			item.Add(keyIndex, 10);
			ids = new Hashtable();
			ids.Add(1, 8);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14130));
			hashtable2.Add(10, item);

			item = new Hashtable();
			item.Add(keyIndex, 11);
			ids = new Hashtable();
			ids.Add(1, 9);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14152));
			hashtable2.Add(11, item);

			item = new Hashtable();
			item.Add(keyIndex, 12);
			ids = new Hashtable();
			ids.Add(1, 10);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14174));
			hashtable2.Add(12, item);

			item = new Hashtable();
			item.Add(keyIndex, 13);
			ids = new Hashtable();
			ids.Add(1, 11);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14198));
			hashtable2.Add(13, item);

			item = new Hashtable();
			item.Add(keyIndex, 14);
			ids = new Hashtable();
			ids.Add(1, 12);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14222));
			hashtable2.Add(14, item);

			item = new Hashtable();
			item.Add(keyIndex, 15);
			ids = new Hashtable();
			ids.Add(1, 13);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14246));
			hashtable2.Add(15, item);

			item = new Hashtable();
			item.Add(keyIndex, 16);
			ids = new Hashtable();
			ids.Add(1, 14);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14270));
			hashtable2.Add(16, item);

			item = new Hashtable();
			item.Add(keyIndex, 17);
			ids = new Hashtable();
			ids.Add(1, 15);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14294));
			hashtable2.Add(17, item);

			item = new Hashtable();
			item.Add(keyIndex, 18);
			ids = new Hashtable();
			ids.Add(1, 16);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14318));
			hashtable2.Add(18, item);

			item = new Hashtable();
			item.Add(keyIndex, 19);
			ids = new Hashtable();
			ids.Add(1, 17);
			item.Add(keySubIds, ids);
			item.Add(keyFlag, 0);
			item.Add(keyTitle, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14342));
			hashtable2.Add(19, item);

			PetConfig.auto_sel_set_items = hashtable2;
		}

		/// <summary>
		/// These object-typed instance fields have no initializer, so each new PetConfig starts
		/// with them null. Callers need a null check and a cast.
		/// </summary>
		public object troop_assist_fc_conds;

		public object troop_assist_fc_tf_rates;

		public object star_limit_confs;

		/// <summary>
		/// Shared by every instance and filled by the static constructor.
		/// </summary>
		public static Hashtable fight_pet_effect_master_types;

		/// <summary>
		/// Outer keys are boxed ints 1 to 19, so a lookup must use an int key. A long or string key
		/// with the same digits will not match.
		/// </summary>
		public static Hashtable auto_sel_set_items;

		public object troop_assist_fc_tf_rates_client;

		/// <summary>
		/// Constants are copied into calling code at compile time, so changing either value
		/// requires rebuilding the callers.
		/// </summary>
		public const int tf_trigger_times_limit = 2;

		public const int x_pet_exp_2_1silver = 4;
	}
}
