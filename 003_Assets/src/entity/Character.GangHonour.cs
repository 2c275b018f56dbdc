/*
 * Each of these Character integer properties stores its value XORed with DataEncoder.KEY across
 * two backing slots, plus a flag that says which slot holds the current value. The setter writes
 * to the slot the flag does not point at and then moves the flag, so successive writes alternate
 * between slot 1 and slot 2. The getter reads the slot the flag names and XORs again, which
 * restores the assigned value because (v ^ K) ^ K equals v. While a flag is still 0, its property
 * reads as 0. All twelve properties repeat this pattern, each with its own fields.
 */
namespace entity
{
	public partial class Character 
	{
		public int cost_vit
		{
			get
			{
				int result = 0;
				// Case order does not matter in a C# switch: flag 0 yields 0, flag 1 reads slot 1,
				// and any other flag reads slot 2. The setter only ever leaves 1 or 2.
				switch (_cost_vit_flag)
				{
				case 1:
					result = _cost_vit_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _cost_vit_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				// A flag other than 1 sends the write to slot 1, and a flag of 1 sends it to slot
				// 2. On a fresh property, setting 5 stores 5 ^ KEY in slot 1 with flag 1. Setting
				// 7 then stores 7 ^ KEY in slot 2 with flag 2, the getter returns 7, and a third
				// set goes back to slot 1.
				if (!(_cost_vit_flag == 1))
				{
					_cost_vit_flag = 1;
					_cost_vit_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					// Slot 1 keeps the previous encoded value, which is ignored until a later
					// write replaces it.
					_cost_vit_flag = 2;
					_cost_vit_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int cost_endurance
		{
			get
			{
				int result = 0;
				// The slot choice matches cost_vit: 0 reads as 0, 1 reads slot 1, and anything
				// else reads slot 2.
				switch (_cost_endurance_flag)
				{
				case 1:
					result = _cost_endurance_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _cost_endurance_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				if (!(_cost_endurance_flag == 1))
				{
					_cost_endurance_flag = 1;
					_cost_endurance_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_cost_endurance_flag = 2;
					_cost_endurance_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int gang_id
		{
			get
			{
				int result = 0;
				switch (_gang_id_flag)
				{
				case 1:
					result = _gang_id_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _gang_id_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				// Writes alternate slots exactly as in cost_vit, so gang_id reads back the last
				// value assigned.
				if (!(_gang_id_flag == 1))
				{
					_gang_id_flag = 1;
					_gang_id_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_gang_id_flag = 2;
					_gang_id_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int contribute
		{
			get
			{
				int result = 0;
				switch (_contribute_flag)
				{
				case 1:
					result = _contribute_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _contribute_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				// Each assignment lands in the slot the getter does not currently read, then
				// switches the flag to it.
				if (!(_contribute_flag == 1))
				{
					_contribute_flag = 1;
					_contribute_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_contribute_flag = 2;
					_contribute_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int rob_mianzhan_expire
		{
			get
			{
				int result = 0;
				switch (_rob_mianzhan_expire_flag)
				{
				case 1:
					result = _rob_mianzhan_expire_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _rob_mianzhan_expire_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				// Assigning 0 still sets the flag to 1 or 2, so the getter then decodes 0 from a
				// slot instead of taking the flag-0 case.
				if (!(_rob_mianzhan_expire_flag == 1))
				{
					_rob_mianzhan_expire_flag = 1;
					_rob_mianzhan_expire_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_rob_mianzhan_expire_flag = 2;
					_rob_mianzhan_expire_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int shouhun
		{
			get
			{
				int result = 0;
				switch (_shouhun_flag)
				{
				case 1:
					result = _shouhun_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _shouhun_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				if (!(_shouhun_flag == 1))
				{
					_shouhun_flag = 1;
					_shouhun_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_shouhun_flag = 2;
					_shouhun_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int need_sync
		{
			get
			{
				int result = 0;
				// need_sync reads as 0 until its first assignment, the same as if 0 had been
				// assigned.
				switch (_need_sync_flag)
				{
				case 1:
					result = _need_sync_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _need_sync_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				if (!(_need_sync_flag == 1))
				{
					_need_sync_flag = 1;
					_need_sync_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_need_sync_flag = 2;
					_need_sync_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int honour
		{
			get
			{
				int result = 0;
				switch (_honour_flag)
				{
				case 1:
					result = _honour_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _honour_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				if (!(_honour_flag == 1))
				{
					_honour_flag = 1;
					_honour_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_honour_flag = 2;
					_honour_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int top_arena_rank
		{
			get
			{
				int result = 0;
				// Before any assignment this returns 0 through the flag-0 case, so a never-set
				// rank and a rank set to 0 read the same.
				switch (_top_arena_rank_flag)
				{
				case 1:
					result = _top_arena_rank_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _top_arena_rank_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				if (!(_top_arena_rank_flag == 1))
				{
					_top_arena_rank_flag = 1;
					_top_arena_rank_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_top_arena_rank_flag = 2;
					_top_arena_rank_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int invite_score
		{
			get
			{
				int result = 0;
				switch (_invite_score_flag)
				{
				case 1:
					result = _invite_score_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _invite_score_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				// After the first write, the flag only ever switches between 1 and 2, so it never
				// returns to 0.
				if (!(_invite_score_flag == 1))
				{
					_invite_score_flag = 1;
					_invite_score_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_invite_score_flag = 2;
					_invite_score_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int kill_player_num
		{
			get
			{
				int result = 0;
				switch (_kill_player_num_flag)
				{
				case 1:
					result = _kill_player_num_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _kill_player_num_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				if (!(_kill_player_num_flag == 1))
				{
					_kill_player_num_flag = 1;
					_kill_player_num_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_kill_player_num_flag = 2;
					_kill_player_num_2 = value ^ DataEncoder.KEY;
				}
			}
		}

		public int kill_player_ltime
		{
			get
			{
				int result = 0;
				// Like the other properties, the value is decoded on every read, and nothing is
				// cached between calls.
				switch (_kill_player_ltime_flag)
				{
				case 1:
					result = _kill_player_ltime_1 ^ DataEncoder.KEY;
					break;
				default:
					result = _kill_player_ltime_2 ^ DataEncoder.KEY;
					break;
				case 0:
					result = 0;
					break;
				}
				return result;
			}
			set
			{
				// Whichever slot the flag does not name holds a stale encoded value that the
				// getter never reads.
				if (!(_kill_player_ltime_flag == 1))
				{
					_kill_player_ltime_flag = 1;
					_kill_player_ltime_1 = value ^ DataEncoder.KEY;
				}
				else
				{
					_kill_player_ltime_flag = 2;
					_kill_player_ltime_2 = value ^ DataEncoder.KEY;
				}
			}
		}
	}
}
