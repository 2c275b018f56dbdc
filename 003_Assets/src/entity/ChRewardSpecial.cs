/*
 * Special reward state keyed by id, holding status, expiry and fetch counters, with equality and
 * hashing on id alone.
 */
using System;


namespace entity
{
	public class ChRewardSpecial
	{
		public int id;
		public int status;
		public int period_expire;
		public int fetched_time;
		public int en_fetch_stime;
		public int en_fetch_num;
		public int fetched_num;

		#region implemented abstract members of Object

		/// <summary>
		/// Null or another type yields false; two rewards with the same id but different counters
		/// compare equal.
		/// </summary>
		public override bool Equals (object other)
		{
			ChRewardSpecial reward = other as ChRewardSpecial;
			return reward != null && id == reward.id;
		}

		public override int GetHashCode ()
		{
			return id;
		}
		#endregion
	}
}
