/*
 * Keeps a set of combat figures of a Character in memory only in XOR-encoded form with
 * DataEncoder.KEY, never as the plain int: critical hit base, parry, luck, harm bonuses and
 * reductions, kill force, and fight capacity with its top value. Each property owns two encoded
 * slots and a flag field. The setter writes into the slot the flag does not name and then moves
 * the flag, and the getter reads the slot the flag names and XORs it back. A flag of 0 means the
 * property has never been set, so reads return 0. Every accessor is marked NoInlining, which keeps
 * the JIT from inlining it into callers.
 */
using System.Runtime.CompilerServices;
using entity;

namespace entity
{
	public partial class Character
	{
		/// <summary>
		/// Worked trace of the scheme shared by every property here: setting 5 on a fresh object
		/// stores 5^KEY in slot 1 with flag 1, and the getter's second XOR gives back 5, because
		/// XOR with the same key undoes itself.
		/// </summary>
		public int base_critical_hit
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				// Flag 1 selects slot 1, and any other nonzero flag, which the setters only ever
				// make 2, selects slot 2.
				if (this._base_critical_hit_flag == 1)
				{
					result = (this._base_critical_hit_1 ^ DataEncoder.KEY);
				}
				else if (this._base_critical_hit_flag != 0)
				{
					result = (this._base_critical_hit_2 ^ DataEncoder.KEY);
				}
				else
				{
					// Flag 0 is the state before any set, so an unset property reads as 0 instead
					// of decoding an untouched slot.
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// Writes go to the slot the flag does not name, so the flag runs 0, 1, 2, 1, 2 and
				// so on. Continuing the trace, setting 7 after 5 puts 7^KEY in slot 2 with flag 2,
				// while slot 1 still holds the older encoded 5.
				if (this._base_critical_hit_flag == 1)
				{
					this._base_critical_hit_2 = (value ^ DataEncoder.KEY);
					// Moving the flag after the write makes the freshly written slot the one the
					// getter reads next.
					this._base_critical_hit_flag = 2;
				}
				else
				{
					this._base_critical_hit_1 = (value ^ DataEncoder.KEY);
					this._base_critical_hit_flag = 1;
				}
			}
		}

		/// <summary>
		/// Same two-slot scheme as base_critical_hit, with its own flag and slots.
		/// </summary>
		public int parry
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._parry_flag == 1)
				{
					result = (this._parry_1 ^ DataEncoder.KEY);
				}
				else if (this._parry_flag != 0)
				{
					result = (this._parry_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// This tests != 1 where base_critical_hit tests == 1. Both forms pick slot 1 for
				// flags 0 and 2 and slot 2 for flag 1, so the slots alternate in the same way.
				if (this._parry_flag != 1)
				{
					this._parry_1 = (value ^ DataEncoder.KEY);
					this._parry_flag = 1;
				}
				else
				{
					this._parry_2 = (value ^ DataEncoder.KEY);
					this._parry_flag = 2;
				}
			}
		}

		/// <summary>
		/// Independent of parry: each has its own slots and flag, and neither accessor reads the
		/// other.
		/// </summary>
		public int base_parry
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._base_parry_flag == 1)
				{
					result = (this._base_parry_1 ^ DataEncoder.KEY);
				}
				else if (this._base_parry_flag != 0)
				{
					result = (this._base_parry_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (this._base_parry_flag == 1)
				{
					this._base_parry_2 = (value ^ DataEncoder.KEY);
					this._base_parry_flag = 2;
				}
				else
				{
					this._base_parry_1 = (value ^ DataEncoder.KEY);
					this._base_parry_flag = 1;
				}
			}
		}

		public int luck
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._luck_flag == 1)
				{
					result = (this._luck_1 ^ DataEncoder.KEY);
				}
				else if (this._luck_flag != 0)
				{
					result = (this._luck_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// From flag 2, the next set goes to slot 1 with flag 1, overwriting the value
				// stored two sets earlier.
				if (this._luck_flag == 1)
				{
					this._luck_2 = (value ^ DataEncoder.KEY);
					this._luck_flag = 2;
				}
				else
				{
					this._luck_1 = (value ^ DataEncoder.KEY);
					this._luck_flag = 1;
				}
			}
		}

		/// <summary>
		/// Stored apart from luck; setting one never changes what the other returns.
		/// </summary>
		public int base_luck
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._base_luck_flag == 1)
				{
					result = (this._base_luck_1 ^ DataEncoder.KEY);
				}
				else if (this._base_luck_flag != 0)
				{
					result = (this._base_luck_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (this._base_luck_flag != 1)
				{
					this._base_luck_1 = (value ^ DataEncoder.KEY);
					this._base_luck_flag = 1;
				}
				else
				{
					this._base_luck_2 = (value ^ DataEncoder.KEY);
					this._base_luck_flag = 2;
				}
			}
		}

		public int addi_harm
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._addi_harm_flag == 1)
				{
					result = (this._addi_harm_1 ^ DataEncoder.KEY);
				}
				else if (this._addi_harm_flag != 0)
				{
					result = (this._addi_harm_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// A negative value encodes and decodes the same way, because XOR acts on all 32
				// bits, including the sign bit.
				if (this._addi_harm_flag != 1)
				{
					this._addi_harm_1 = (value ^ DataEncoder.KEY);
					this._addi_harm_flag = 1;
				}
				else
				{
					this._addi_harm_2 = (value ^ DataEncoder.KEY);
					this._addi_harm_flag = 2;
				}
			}
		}

		/// <summary>
		/// The getter returns the stored int unchanged; no percentage scaling or range limit is
		/// applied in these accessors.
		/// </summary>
		public int addi_harm_perc
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._addi_harm_perc_flag == 1)
				{
					result = (this._addi_harm_perc_1 ^ DataEncoder.KEY);
				}
				else if (this._addi_harm_perc_flag != 0)
				{
					result = (this._addi_harm_perc_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (this._addi_harm_perc_flag != 1)
				{
					this._addi_harm_perc_1 = (value ^ DataEncoder.KEY);
					this._addi_harm_perc_flag = 1;
				}
				else
				{
					this._addi_harm_perc_2 = (value ^ DataEncoder.KEY);
					this._addi_harm_perc_flag = 2;
				}
			}
		}

		/// <summary>
		/// Encoded exactly like addi_harm, and the value comes back as set, with no clamping to
		/// zero or any bound.
		/// </summary>
		public int reduce_harm
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._reduce_harm_flag == 1)
				{
					result = (this._reduce_harm_1 ^ DataEncoder.KEY);
				}
				else if (this._reduce_harm_flag != 0)
				{
					result = (this._reduce_harm_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (this._reduce_harm_flag != 1)
				{
					this._reduce_harm_1 = (value ^ DataEncoder.KEY);
					this._reduce_harm_flag = 1;
				}
				else
				{
					this._reduce_harm_2 = (value ^ DataEncoder.KEY);
					this._reduce_harm_flag = 2;
				}
			}
		}

		/// <summary>
		/// Same alternating-slot scheme; only the flag value decides which of the two encoded
		/// fields is current.
		/// </summary>
		public int reduce_harm_perc
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._reduce_harm_perc_flag == 1)
				{
					result = (this._reduce_harm_perc_1 ^ DataEncoder.KEY);
				}
				else if (this._reduce_harm_perc_flag != 0)
				{
					result = (this._reduce_harm_perc_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (this._reduce_harm_perc_flag != 1)
				{
					this._reduce_harm_perc_1 = (value ^ DataEncoder.KEY);
					this._reduce_harm_perc_flag = 1;
				}
				else
				{
					this._reduce_harm_perc_2 = (value ^ DataEncoder.KEY);
					this._reduce_harm_perc_flag = 2;
				}
			}
		}

		/// <summary>
		/// Any int, including int.MinValue and int.MaxValue, round-trips unchanged, since no range
		/// check is made on set.
		/// </summary>
		public int kill_force
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._kill_force_flag == 1)
				{
					result = (this._kill_force_1 ^ DataEncoder.KEY);
				}
				else if (this._kill_force_flag != 0)
				{
					result = (this._kill_force_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (this._kill_force_flag != 1)
				{
					this._kill_force_1 = (value ^ DataEncoder.KEY);
					this._kill_force_flag = 1;
				}
				else
				{
					this._kill_force_2 = (value ^ DataEncoder.KEY);
					this._kill_force_flag = 2;
				}
			}
		}

		/// <summary>
		/// Reads cost one flag test and one XOR; nothing here recomputes the value from the other
		/// figures in this class.
		/// </summary>
		public int fight_capacity
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._fight_capacity_flag == 1)
				{
					result = (this._fight_capacity_1 ^ DataEncoder.KEY);
				}
				else if (this._fight_capacity_flag != 0)
				{
					result = (this._fight_capacity_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (this._fight_capacity_flag != 1)
				{
					this._fight_capacity_1 = (value ^ DataEncoder.KEY);
					this._fight_capacity_flag = 1;
				}
				else
				{
					this._fight_capacity_2 = (value ^ DataEncoder.KEY);
					this._fight_capacity_flag = 2;
				}
			}
		}

		/// <summary>
		/// Stored independently of fight_capacity, and nothing in these accessors keeps it at or
		/// above fight_capacity.
		/// </summary>
		public int top_fight_capacity
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				int result;
				if (this._top_fight_capacity_flag == 1)
				{
					result = (this._top_fight_capacity_1 ^ DataEncoder.KEY);
				}
				else if (this._top_fight_capacity_flag != 0)
				{
					result = (this._top_fight_capacity_2 ^ DataEncoder.KEY);
				}
				else
				{
					result = 0;
				}
				return result;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (this._top_fight_capacity_flag != 1)
				{
                    this._top_fight_capacity_1 = (value ^ DataEncoder.KEY);
					this._top_fight_capacity_flag = 1;
				}
				else
				{
					this._top_fight_capacity_2 = (value ^ DataEncoder.KEY);
					// 0x2 is the same flag value 2 that the other setters use.
					this._top_fight_capacity_flag = 0x2;
				}
			}
		}
	}
}
