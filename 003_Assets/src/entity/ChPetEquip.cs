/*
 * Holds pet equipment as one untyped Hashtable, so keys and values need casts when read.
 */
using System.Collections;

namespace entity
{
	public class ChPetEquip
	{
		
		public Hashtable pet_equip_bawowu;
		public ChPetEquip ()
		{
		}
	}
}
