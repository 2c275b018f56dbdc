/*
 * Exposes five integer character fields whose values are held only XORed with DataEncoder.KEY,
 * across two backing slots per field. A flag per field picks the slot: 0 means never set, 1 means
 * slot 1 is current, and any other value means slot 2. Each write stores into the slot not in use
 * and flips the flag, so successive writes alternate slots. Each read XORs the current slot with
 * the key again to get back the plain value.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

namespace entity
{
	public partial class Character
	{
		public int goddess_fc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Trace: from flag 0, setting 5 stores 5^KEY in _goddess_fc_1 and sets flag 1;
				// reading XORs again and returns 5.
				if (_goddess_fc_flag == 1)
				{
					return _goddess_fc_1 ^ DataEncoder.KEY;
				}
				else if (_goddess_fc_flag == 0)
				{
					// A field never written reads as 0 without touching either slot.
					return 0;
				}
				else
				{
					return _goddess_fc_2 ^ DataEncoder.KEY;
				}
			}
	
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Setting 7 next writes _goddess_fc_2 and sets flag 2; a third write goes back to
				// slot 1, since only flag 1 selects slot 2.
				if (_goddess_fc_flag == 1)
				{
					_goddess_fc_2 = value ^ DataEncoder.KEY;
					_goddess_fc_flag = 2;
				}
				else
				{
					_goddess_fc_1 = value ^ DataEncoder.KEY;
					_goddess_fc_flag = 1;
				}
			}
		}

		public int sb_skill_level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{	
				if (_sb_skill_level_flag == 1)
				{
					return _sb_skill_level_1 ^ DataEncoder.KEY;
				}
				else if (_sb_skill_level_flag == 0)
				{
					return 0;
				}
				else
				{
					return _sb_skill_level_2 ^ DataEncoder.KEY;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (_sb_skill_level_flag == 1)
				{
					_sb_skill_level_2 = value ^ DataEncoder.KEY;
					_sb_skill_level_flag = 2;
				}
				else
				{
					_sb_skill_level_1 = value ^ DataEncoder.KEY;
					_sb_skill_level_flag = 1;
				}
			}
		}

		public int head_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_head_id_flag == 1)
				{
					return _head_id_1 ^ DataEncoder.KEY;
				}
				else if (_head_id_flag == 0)
				{
					return 0;
				}
				else
				{
					return _head_id_2 ^ DataEncoder.KEY;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (_head_id_flag == 1)
				{
					_head_id_2 = value ^ DataEncoder.KEY;
					_head_id_flag = 2;
				}
				else
				{
					_head_id_1 = value ^ DataEncoder.KEY;
					_head_id_flag = 1;
				}
			}
		}

		public int head_frame_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_head_frame_id_flag == 1)
				{
					return _head_frame_id_1 ^ DataEncoder.KEY;
				}
				else if (_head_frame_id_flag == 0)
				{
					return 0;
				}
				else
				{
					return _head_frame_id_2 ^ DataEncoder.KEY;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (_head_frame_id_flag == 1)
				{
					_head_frame_id_2 = value ^ DataEncoder.KEY;
					_head_frame_id_flag = 2;
				}
				else
				{
					_head_frame_id_1 = value ^ DataEncoder.KEY;
					_head_frame_id_flag = 1;
				}
			}
		}

		/// <summary>
		/// Same two-slot scheme: a flag other than 0 or 1 is read from slot 2, but the next write
		/// lands in slot 1.
		/// </summary>
		public int horse_win_silver
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_horse_win_silver_flag == 1)
				{
					return _horse_win_silver_1 ^ DataEncoder.KEY;
				}
				else if (_horse_win_silver_flag == 0)
				{
					return 0;
				}
				else
				{
					return _horse_win_silver_2 ^ DataEncoder.KEY;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (_horse_win_silver_flag == 1)
				{
					_horse_win_silver_2 = value ^ DataEncoder.KEY;
					_horse_win_silver_flag = 2;
				}
				else
				{
					_horse_win_silver_1 = value ^ DataEncoder.KEY;
					_horse_win_silver_flag = 1;
				}
			}
		}
	}
}
