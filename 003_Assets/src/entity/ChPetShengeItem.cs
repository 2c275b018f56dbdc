/*
 * Pet shenge entry whose identity is order_by alone; Equals and GetHashCode both ignore level.
 */
using System;

namespace entity
{
	public class ChPetShengeItem
	{
		public int order_by;
		public int level;
		#region implemented abstract members of Object
		/// <summary>
		/// Items with equal order_by but different level compare equal, so a HashSet or Hashtable
		/// keeps only one of them.
		/// </summary>
		public override bool Equals(object other)
		{
			ChPetShengeItem item = other as ChPetShengeItem;
			return item != null && order_by == item.order_by;
		}
		public override int GetHashCode ()
		{
			return order_by;
		}
		#endregion
	}
}
