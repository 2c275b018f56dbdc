#region Auto generate code ! DO NOT EDIT!
using System.Runtime.CompilerServices;

namespace entity
{
    public partial class Character 
    {	
		public float speed  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_speed_flag  == 1)
					return _speed_1 * DataEncoder.SCALE;
				else  if (_speed_flag  == 0)
					return 0;
				else
					return _speed_2 * DataEncoder.SCALE;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_speed_flag  != 1)
				{
					_speed_flag  = 1; 
					_speed_1 = value / DataEncoder.SCALE;
				}
				else 
				{	
					if (_speed_flag == 1)
						_speed_flag  = 2;
					_speed_2 = value / DataEncoder.SCALE;
				}
			}
		}
		public float base_speed  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_base_speed_flag  == 1)
					return _base_speed_1 * DataEncoder.SCALE;
				else  if (_base_speed_flag  == 0)
					return 0;
				else
					return _base_speed_2 * DataEncoder.SCALE;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_base_speed_flag  != 1)
				{
					_base_speed_flag  = 1; 
					_base_speed_1 = value / DataEncoder.SCALE;
				}
				else 
				{	
					if (_base_speed_flag == 1)
						_base_speed_flag  = 2;
					_base_speed_2 = value / DataEncoder.SCALE;
				}
			}
		}
		public ulong lover_cid  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_lover_cid_flag  == 1)
					return _lover_cid_1 ^ DataEncoder.UKEY;
				else  if (_lover_cid_flag  == 0)
					return 0;
				else
					return _lover_cid_2 ^ DataEncoder.UKEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_lover_cid_flag  != 1)
				{
					_lover_cid_flag  = 1; 
					_lover_cid_1 = value ^ DataEncoder.UKEY;
				}
				else 
				{	
					if (_lover_cid_flag == 1)
						_lover_cid_flag  = 2;
					_lover_cid_2 = value ^ DataEncoder.UKEY;
				}
			}
		}
		public int tollgate_star_total  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_tollgate_star_total_flag  == 1)
					return _tollgate_star_total_1 ^ DataEncoder.KEY;
				else  if (_tollgate_star_total_flag  == 0)
					return 0;
				else
					return _tollgate_star_total_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_tollgate_star_total_flag  != 1)
				{
					_tollgate_star_total_flag  = 1; 
					_tollgate_star_total_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_tollgate_star_total_flag == 1)
						_tollgate_star_total_flag  = 2;
					_tollgate_star_total_2 = value ^ DataEncoder.KEY;
				}
			}
		}
		public int rotary_jifen_left  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_rotary_jifen_left_flag  == 1)
					return _rotary_jifen_left_1 ^ DataEncoder.KEY;
				else  if (_rotary_jifen_left_flag  == 0)
					return 0;
				else
					return _rotary_jifen_left_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_rotary_jifen_left_flag  != 1)
				{
					_rotary_jifen_left_flag  = 1; 
					_rotary_jifen_left_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_rotary_jifen_left_flag == 1)
						_rotary_jifen_left_flag  = 2;
					_rotary_jifen_left_2 = value ^ DataEncoder.KEY;
				}
			}
		}
		public long hp  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_hp_flag  == 1)
					return _hp_1 ^ DataEncoder.KEY;
				else  if (_hp_flag  == 0)
					return 0;
				else
					return _hp_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_hp_flag  != 1)
				{
					_hp_flag  = 1; 
					_hp_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_hp_flag == 1)
						_hp_flag  = 2;
					_hp_2 = value ^ DataEncoder.KEY;
				}
			}
		}
		public long max_hp  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_max_hp_flag  == 1)
					return _max_hp_1 ^ DataEncoder.KEY;
				else  if (_max_hp_flag  == 0)
					return 0;
				else
					return _max_hp_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_max_hp_flag  != 1)
				{
					_max_hp_flag  = 1; 
					_max_hp_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_max_hp_flag == 1)
						_max_hp_flag  = 2;
					_max_hp_2 = value ^ DataEncoder.KEY;
				}
			}
		}
		public long base_max_hp  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_base_max_hp_flag  == 1)
					return _base_max_hp_1 ^ DataEncoder.KEY;
				else  if (_base_max_hp_flag  == 0)
					return 0;
				else
					return _base_max_hp_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_base_max_hp_flag  != 1)
				{
					_base_max_hp_flag  = 1; 
					_base_max_hp_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_base_max_hp_flag == 1)
						_base_max_hp_flag  = 2;
					_base_max_hp_2 = value ^ DataEncoder.KEY;
				}
			}
		}
		public long hp2  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_hp2_flag  == 1)
					return _hp2_1 ^ DataEncoder.KEY;
				else  if (_hp2_flag  == 0)
					return 0;
				else
					return _hp2_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_hp2_flag  != 1)
				{
					_hp2_flag  = 1; 
					_hp2_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_hp2_flag == 1)
						_hp2_flag  = 2;
					_hp2_2 = value ^ DataEncoder.KEY;
				}
			}
		}
		public long max_hp2  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_max_hp2_flag  == 1)
					return _max_hp2_1 ^ DataEncoder.KEY;
				else  if (_max_hp2_flag  == 0)
					return 0;
				else
					return _max_hp2_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_max_hp2_flag  != 1)
				{
					_max_hp2_flag  = 1; 
					_max_hp2_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_max_hp2_flag == 1)
						_max_hp2_flag  = 2;
					_max_hp2_2 = value ^ DataEncoder.KEY;
				}
			}
		}
		public long hp3  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_hp3_flag  == 1)
					return _hp3_1 ^ DataEncoder.KEY;
				else  if (_hp3_flag  == 0)
					return 0;
				else
					return _hp3_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_hp3_flag  != 1)
				{
					_hp3_flag  = 1; 
					_hp3_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_hp3_flag == 1)
						_hp3_flag  = 2;
					_hp3_2 = value ^ DataEncoder.KEY;
				}
			}
		}
		public long max_hp3  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_max_hp3_flag  == 1)
					return _max_hp3_1 ^ DataEncoder.KEY;
				else  if (_max_hp3_flag  == 0)
					return 0;
				else
					return _max_hp3_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_max_hp3_flag  != 1)
				{
					_max_hp3_flag  = 1; 
					_max_hp3_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_max_hp3_flag == 1)
						_max_hp3_flag  = 2;
					_max_hp3_2 = value ^ DataEncoder.KEY;
				}
			}
		}
		public int min_attack  {
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { 
				if (_min_attack_flag  == 1)
					return _min_attack_1 ^ DataEncoder.KEY;
				else  if (_min_attack_flag  == 0)
					return 0;
				else
					return _min_attack_2 ^ DataEncoder.KEY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
		    set {
				if (_min_attack_flag  != 1)
				{
					_min_attack_flag  = 1; 
					_min_attack_1 = value ^ DataEncoder.KEY;
				}
				else 
				{	
					if (_min_attack_flag == 1)
						_min_attack_flag  = 2;
					_min_attack_2 = value ^ DataEncoder.KEY;
				}
			}
		}
	}
}
#endregion
