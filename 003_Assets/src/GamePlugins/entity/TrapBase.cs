/*
 * Holds one trap's settings: ten int properties, each kept in memory only as its value XORed with
 * DataEncoder.KEY, plus an ArrayList of buffer ids and a title. Every property works the same way,
 * with two masked slots and a byte flag that names the live slot. The accessors are marked
 * NoInlining, so the JIT keeps each one as a separate call. Reads and writes may come in any
 * order, and a property that was never written reads as 0.
 */
using System.Collections;
using System.Runtime.CompilerServices;

namespace entity
{
	public class TrapBase
	{
		/// <summary>
		/// A read decodes the slot chosen by the flag with a second XOR. XOR with the same key
		/// undoes itself, so every int value round-trips without overflow, negatives included.
		/// Example: setting id to 5 stores 5 ^ KEY in _id_1 and sets the flag to 1, and the getter
		/// then returns (5 ^ KEY) ^ KEY, which is 5.
		/// </summary>
		public int id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Flag 0 means no value was ever assigned. The slots still hold their default 0,
				// and decoding them would give KEY rather than 0, so this branch returns 0 without
				// the XOR.
				if (this._id_flag == 0)
				{
					return 0;
				}
				return ((this._id_flag == 1) ? this._id_1 : this._id_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Each write goes to the slot that is not live and then makes it live. From flag 0
				// or 2 it writes slot 1, and from flag 1 it writes slot 2. Setting 5 and then 7
				// leaves _id_1 = 5 ^ KEY, _id_2 = 7 ^ KEY and the flag at 2, while the older slot
				// keeps its stale masked value.
				if (this._id_flag != 1)
				{
					this._id_flag = 1;
					this._id_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._id_flag = 2;
					this._id_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		/// <summary>
		/// Uses the same masked two-slot scheme as id, with its own _sort_id slots and flag.
		/// </summary>
		public int sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._sort_id_flag == 0)
				{
					return 0;
				}
				return ((this._sort_id_flag == 1) ? this._sort_id_1 : this._sort_id_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this._sort_id_flag != 1)
				{
					this._sort_id_flag = 1;
					this._sort_id_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._sort_id_flag = 2;
					this._sort_id_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		public int res_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._res_id_flag == 0)
				{
					return 0;
				}
				return ((this._res_id_flag == 1) ? this._res_id_1 : this._res_id_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this._res_id_flag != 1)
				{
					this._res_id_flag = 1;
					this._res_id_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._res_id_flag = 2;
					this._res_id_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		public int radius
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._radius_flag == 0)
				{
					return 0;
				}
				return ((this._radius_flag == 1) ? this._radius_1 : this._radius_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this._radius_flag != 1)
				{
					this._radius_flag = 1;
					this._radius_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._radius_flag = 2;
					this._radius_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		public int param
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._param_flag == 0)
				{
					return 0;
				}
				return ((this._param_flag == 1) ? this._param_1 : this._param_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this._param_flag != 1)
				{
					this._param_flag = 1;
					this._param_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._param_flag = 2;
					this._param_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		public int perpare_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._perpare_time_flag == 0)
				{
					return 0;
				}
				return ((this._perpare_time_flag == 1) ? this._perpare_time_1 : this._perpare_time_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this._perpare_time_flag != 1)
				{
					this._perpare_time_flag = 1;
					this._perpare_time_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._perpare_time_flag = 2;
					this._perpare_time_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		public int duration
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._duration_flag == 0)
				{
					return 0;
				}
				return ((this._duration_flag == 1) ? this._duration_1 : this._duration_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this._duration_flag != 1)
				{
					this._duration_flag = 1;
					this._duration_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._duration_flag = 2;
					this._duration_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		public int interval
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._interval_flag == 0)
				{
					return 0;
				}
				return ((this._interval_flag == 1) ? this._interval_1 : this._interval_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this._interval_flag != 1)
				{
					this._interval_flag = 1;
					this._interval_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._interval_flag = 2;
					this._interval_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		public int repeat_times
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._repeat_times_flag == 0)
				{
					return 0;
				}
				return ((this._repeat_times_flag == 1) ? this._repeat_times_1 : this._repeat_times_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this._repeat_times_flag != 1)
				{
					this._repeat_times_flag = 1;
					this._repeat_times_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._repeat_times_flag = 2;
					this._repeat_times_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		public int repeat_interval
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._repeat_interval_flag == 0)
				{
					return 0;
				}
				return ((this._repeat_interval_flag == 1) ? this._repeat_interval_1 : this._repeat_interval_2) ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this._repeat_interval_flag != 1)
				{
					this._repeat_interval_flag = 1;
					this._repeat_interval_1 = (value ^ DataEncoder.KEY);
				}
				else
				{
					this._repeat_interval_flag = 2;
					this._repeat_interval_2 = (value ^ DataEncoder.KEY);
				}
			}
		}

		/// <summary>
		/// These are the first slots of each property, written when the flag is not 1. Each holds
		/// value ^ DataEncoder.KEY and never the plain value.
		/// </summary>
		private int _id_1;

		private int _sort_id_1;

		private int _res_id_1;

		private int _radius_1;

		private int _param_1;

		private int _perpare_time_1;

		private int _duration_1;

		private int _interval_1;

		private int _repeat_times_1;

		private int _repeat_interval_1;

		/// <summary>
		/// These are the second slots, written only when the flag was 1 at the time of the set.
		/// </summary>
		private int _id_2;

		private int _sort_id_2;

		private int _res_id_2;

		private int _radius_2;

		private int _param_2;

		private int _perpare_time_2;

		private int _duration_2;

		private int _interval_2;

		private int _repeat_times_2;

		private int _repeat_interval_2;

		/// <summary>
		/// These are the per-property slot selectors: 0 means unset, 1 means slot one is live and 2
		/// means slot two is live. No other value is ever assigned.
		/// </summary>
		private byte _id_flag;

		private byte _sort_id_flag;

		private byte _res_id_flag;

		private byte _radius_flag;

		private byte _param_flag;

		private byte _perpare_time_flag;

		private byte _duration_flag;

		private byte _interval_flag;

		private byte _repeat_times_flag;

		private byte _repeat_interval_flag;

		/// <summary>
		/// Unlike the properties above, the buffer id list and the title are stored unmasked and
		/// stay null until assigned.
		/// </summary>
		public ArrayList buffer_ids;

		public string title;
	}
}
