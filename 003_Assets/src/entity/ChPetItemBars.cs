/*
 * Holds a bar size and two untyped ArrayLists, items and item_strongs, whose elements need casts.
 */
using System.Collections;

namespace entity
{
	public class ChPetItemBars
	{
		public int size;
		public ArrayList items;
		public ArrayList item_strongs;
	}
}
