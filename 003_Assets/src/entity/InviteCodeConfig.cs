/*
 * Builds a fixed table once in the static constructor, mapping keys 1 to 14 to invitee_num and
 * invitee_gold values. Entries are added out of key order, which does not matter because Hashtable
 * lookup ignores insertion order. Keys are boxed ints, so a lookup must use an int key; a long or
 * string key of the same number finds nothing.
 */
using System.Collections;

namespace entity
{
	public class InviteCodeConfig
	{
		/// <summary>
		/// Runs before any outside read of invitee_num_limit_conf, so the table is filled by the
		/// time other code first uses the field.
		/// </summary>
		static InviteCodeConfig()
		{
			Hashtable hashtable = new Hashtable();
			// hashtable2 is a second reference to the same table, so entries added through it end
			// up in invitee_num_limit_conf.
			Hashtable hashtable2 = hashtable;

			{
				// Hashtable.Add throws on a duplicate key, so each key from 1 to 14 may be added
				// only once in this constructor.
				object key = 13;
				Hashtable hashtable3 = new Hashtable();
				// Inner keys are the strings invitee_num and invitee_gold, and their values are
				// boxed ints that readers must cast.
				hashtable3.Add("invitee_num", 50);
				hashtable3.Add("invitee_gold", 110);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 12;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 45);
				hashtable3.Add("invitee_gold", 105);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 8;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 25);
				hashtable3.Add("invitee_gold", 85);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 3;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 6);
				hashtable3.Add("invitee_gold", 60);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 11;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 40);
				hashtable3.Add("invitee_gold", 100);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 10;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 35);
				hashtable3.Add("invitee_gold", 95);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 4;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 8);
				hashtable3.Add("invitee_gold", 65);
				hashtable2.Add(key, hashtable3);
			}

			{
				// Key 14 breaks the pattern: invitee_num stays at 50 as for key 13, but
				// invitee_gold jumps from 110 to 300.
				object key = 14;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 50);
				hashtable3.Add("invitee_gold", 300);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 7;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 20);
				hashtable3.Add("invitee_gold", 80);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 6;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 15);
				hashtable3.Add("invitee_gold", 75);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 9;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 30);
				hashtable3.Add("invitee_gold", 90);
				hashtable2.Add(key, hashtable3);
			}

			{
				// For keys 1 to 13, invitee_gold rises by 5 per key from 50 to 110; for example,
				// key 5 gives 50 + 4×5 = 70.
				object key = 1;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 2);
				hashtable3.Add("invitee_gold", 50);
				hashtable2.Add(key, hashtable3);
			}

			{
				// invitee_num is 2×key for keys 1 to 5 and then rises by 5 per key, so key 6 gives
				// 15 and key 13 gives 50.
				object key = 5;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 10);
				hashtable3.Add("invitee_gold", 70);
				hashtable2.Add(key, hashtable3);
			}

			{
				object key = 2;
				Hashtable hashtable3 = new Hashtable();
				hashtable3.Add("invitee_num", 4);
				hashtable3.Add("invitee_gold", 55);
				hashtable2.Add(key, hashtable3);
			}

			// Assigned only after every entry is added, so the field refers to the complete table
			// from the moment it is set.
			invitee_num_limit_conf = hashtable;
		}

		public static Hashtable invitee_num_limit_conf;
	}
}
