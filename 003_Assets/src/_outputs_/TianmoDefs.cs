/*
 * Holds the Tianmo boss war constants: schedule values, per-status durations, lay counts, team
 * caps and two separate status-code sets, plus one untyped instance field.
 */
using UnityEngine;

namespace entity
{
	public class TianmoDefs
	{
		public const int boss_war_week_day			= 0;
		public const int TIANMO_BOSS_WAR_ROOM_TEAM_NUM_MAX 	= 20;
		public const int TIANMO_BOSS_WAR_OPEN_HOUR			= 20;

		public const int TIANMO_PRE_TIME = 180; 
		public const int TIANMO_TOTAL_DURATION_TIME = 1020;
		/// <summary>
		/// Only the MATCHED, FIGHTING and LUNKONG room states get a duration constant here.
		/// </summary>
		public const int TIANMO_STATUS_DURATION_MATCHED = 3;
		public const int TIANMO_STATUS_DURATION_FIGHTING = 100;
		public const int TIANMO_STATUS_DURATION_LUNKONG = 2;
		public const int TIANMO_PASS_FAIL_TO_LOWER_ROOM_DELAY = 5;
		public const int TIANMO_END_CLEAR_DELAY = 6;
		public const int TIANMO_OPENS_TIME_INTERVAL = 2;
		public const int TIANMO_LAY_TOTAL_NUM = 7;
		public const int TIANMO_NORMAL_LAY_NUM = 6;

		/// <summary>
		/// Boss-room and room status codes reuse the same small integers, so 3 is PASS for a boss
		/// room but FIGHTING for a room; compare a status against the set for its room kind.
		/// </summary>
		public const int TIANMO_BOSS_ROOM_STATUS_OPEN = 1;
		public const int TIANMO_BOSS_ROOM_STATUS_CLOSE = 2;
		public const int TIANMO_BOSS_ROOM_STATUS_PASS = 3;

		public const int TIANMO_ROOM_STATUS_MATCHING = 1;
		public const int TIANMO_ROOM_STATUS_MATCHED = 2;
		public const int TIANMO_ROOM_STATUS_FIGHTING = 3;
		public const int TIANMO_ROOM_STATUS_PASS = 4;
		public const int TIANMO_ROOM_STATUS_LUNKONG = 5;
		public const int TIANMO_BOSS_ROOM_TEAM_NUM_MAX = 10;
		public const int TIANMO_TEAM_BUSY_EXPIRE = 5;
		public const int TIANMO_TIMER_BC_INTERVAL = 90; 
		public const int HARM_TOPLIST_UP_TIME = 4; 

		public const int GO_NEXT_LAY_BAOJI_PROBA = 10;

		public  object tianmo_status_durationmatching;
	}
}
