/*
 * Holds a character's numeric fields so that no backing field ever stores the plain value. Each
 * value is XORed with a DataEncoder key on write and XORed again on read, which restores it
 * because XOR with the same key cancels out. Every property owns two encoded slots and a flag
 * byte; writes alternate between the slots, and the flag says which slot is current. The ulong
 * properties use UKEY, while the int and long properties use KEY.
 */
using System.Runtime.CompilerServices;

namespace entity
{
    public partial class Character
	{
		/// <summary>
		/// First encoded slot for each property; it holds value XOR key and is current only while
		/// the matching flag is 1.
		/// </summary>
		private ulong _gcid_1;
        private ulong _gpid_1;
		private long _now_state_expire_1;
		private int _game_type_id_1;
		private int _child_game_type_id_1;
		private int _id_1;
        private long _player_id_1;
		private int _channel_id_1;
		private int _gender_1;
		private int _hair_color_1;
		private int _hairstyle_1;
		private int _cloth_color_1;
		/// <summary>
		/// Second encoded slot for each property, current while the flag is 2; the slot not in use
		/// keeps its previous encoded value rather than being cleared.
		/// </summary>
		private ulong _gcid_2;
        private ulong _gpid_2;
		private long _now_state_expire_2;
		private int _game_type_id_2;
		private int _child_game_type_id_2;
		private int _id_2;
        private long _player_id_2;
		private int _channel_id_2;
		private int _gender_2;
		private int _hair_color_2;
		private int _hairstyle_2;
		private int _cloth_color_2;
		/// <summary>
		/// Flags default to 0 on a new Character, meaning never written; after the first write they
		/// only ever hold 1 or 2.
		/// </summary>
		private byte _gcid_flag;
        private byte _gpid_flag;
		private byte _now_state_expire_flag;
		private byte _game_type_id_flag;
		private byte _child_game_type_id_flag;
		private byte _id_flag;
        private byte _player_id_flag;
		private byte _channel_id_flag;
		private byte _gender_flag;
		private byte _hair_color_flag;
		private byte _hairstyle_flag;
		private byte _cloth_color_flag;
		/// <summary>
		/// Inlining is disabled for both accessors, so every read and write of this property stays
		/// a separate method call.
		/// </summary>
		public ulong gcid {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        // This 0 is returned as-is while the flag is still 0, so an unwritten gcid reads
		        // the same as one explicitly set to 0.
		        ulong v = 0;
				// Worked example: after setting 7, the flag is 1 and _gcid_1 holds 7 ^ UKEY, so
				// this reads (7 ^ UKEY) ^ UKEY and gets back 7.
				if (_gcid_flag == 1)
				    v = _gcid_1 ^ DataEncoder.UKEY;
				else if (_gcid_flag == 2)
				    v = _gcid_2 ^ DataEncoder.UKEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                // A flag of 0 or 2 sends the write to slot 1, and a flag of 1 sends it to slot 2,
                // so successive writes go to slots 1, 2, 1, 2 and so on.
                if (_gcid_flag != 1) {
                    _gcid_flag = 1;
                    _gcid_1 = value ^ DataEncoder.UKEY;
                } else {
                    // The flag is switched together with the slot so the getter reads the value
                    // just written, not the older one left in slot 1.
                    _gcid_flag = 2;
                    _gcid_2 = value ^ DataEncoder.UKEY;
                }
		    }
		}
        /// <summary>
        /// Uses the same two-slot scheme as gcid and is also keyed with UKEY, since the field is
        /// unsigned.
        /// </summary>
        public ulong gpid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                ulong v = 0;
                if (_gpid_flag == 1)
                    v = _gpid_1 ^ DataEncoder.UKEY;
                else if (_gpid_flag == 2)
                    v = _gpid_2 ^ DataEncoder.UKEY;
                return v;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_gpid_flag != 1)
                {
                    _gpid_flag = 1;
                    _gpid_1 = value ^ DataEncoder.UKEY;
                }
                else
                {
                    _gpid_flag = 2;
                    _gpid_2 = value ^ DataEncoder.UKEY;
                }
            }
        }
		/// <summary>
		/// Signed 64-bit value keyed with KEY, the same key the int properties below use.
		/// </summary>
		public long now_state_expire {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        // Default for a never-written value, which cannot be told apart from a stored 0L.
		        long v = 0L;
				if (_now_state_expire_flag == 1)
				    v = _now_state_expire_1 ^ DataEncoder.KEY;
				else if (_now_state_expire_flag == 2)
				    v = _now_state_expire_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                // Setting the same value twice still moves it to the other slot; both slots then
                // hold the same encoded bits.
                if (_now_state_expire_flag != 1)
                {
                    _now_state_expire_flag = 1;
                    _now_state_expire_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _now_state_expire_flag = 2;
                    _now_state_expire_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
		/// <summary>
		/// Encoded with KEY through the same flag-selected slot pair; the getter's 0 fallback
		/// applies until the first set.
		/// </summary>
		public int game_type_id {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        int v = 0;
				if (_game_type_id_flag == 1)
				    v = _game_type_id_1 ^ DataEncoder.KEY;
				else if (_game_type_id_flag == 2)
				    v = _game_type_id_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                if (_game_type_id_flag != 1)
                {
                    _game_type_id_flag = 1;
                    _game_type_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _game_type_id_flag = 2;
                    _game_type_id_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
		/// <summary>
		/// Independent of game_type_id: it has its own slots and flag, so writing one never changes
		/// what the other reads.
		/// </summary>
		public int child_game_type_id {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        int v = 0;
				if (_child_game_type_id_flag == 1)
				    v = _child_game_type_id_1 ^ DataEncoder.KEY;
				else if (_child_game_type_id_flag == 2)
				    v = _child_game_type_id_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                if (_child_game_type_id_flag != 1)
                {
                    _child_game_type_id_flag = 1;
                    _child_game_type_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _child_game_type_id_flag = 2;
                    _child_game_type_id_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
		/// <summary>
		/// Follows the same pattern; reading id before any write returns 0 rather than failing.
		/// </summary>
		public int id {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        int v = 0;
				if (_id_flag == 1)
				    v = _id_1 ^ DataEncoder.KEY;
				else if (_id_flag == 2)
				    v = _id_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                if (_id_flag != 1)
                {
                    _id_flag = 1;
                    _id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _id_flag = 2;
                    _id_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
		/// <summary>
		/// 64-bit counterpart stored with KEY; the read-side XOR with the same key restores the
		/// full value.
		/// </summary>
		public long player_id {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        long v = 0L;
				if (_player_id_flag == 1)
				    v = _player_id_1 ^ DataEncoder.KEY;
				else if (_player_id_flag == 2)
				    v = _player_id_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                if (_player_id_flag != 1)
                {
                    _player_id_flag = 1;
                    _player_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _player_id_flag = 2;
                    _player_id_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
		/// <summary>
		/// Uses the same alternating-slot storage as the other int properties.
		/// </summary>
		public int channel_id {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        int v = 0;
				if (_channel_id_flag == 1)
				    v = _channel_id_1 ^ DataEncoder.KEY;
				else if (_channel_id_flag == 2)
				    v = _channel_id_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                if (_channel_id_flag != 1)
                {
                    _channel_id_flag = 1;
                    _channel_id_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _channel_id_flag = 2;
                    _channel_id_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
		/// <summary>
		/// Any int value, negative ones included, round-trips unchanged, because XOR works bit by
		/// bit.
		/// </summary>
		public int gender {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        int v = 0;
				if (_gender_flag == 1)
				    v = _gender_1 ^ DataEncoder.KEY;
				else if (_gender_flag == 2)
				    v = _gender_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                if (_gender_flag != 1)
                {
                    _gender_flag = 1;
                    _gender_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _gender_flag = 2;
                    _gender_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
		/// <summary>
		/// Uses the same two-slot storage, keyed with KEY.
		/// </summary>
		public int hair_color {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        int v = 0;
				if (_hair_color_flag == 1)
				    v = _hair_color_1 ^ DataEncoder.KEY;
				else if (_hair_color_flag == 2)
				    v = _hair_color_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                if (_hair_color_flag != 1)
                {
                    _hair_color_flag = 1;
                    _hair_color_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _hair_color_flag = 2;
                    _hair_color_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
		/// <summary>
		/// Same pattern; each accessor checks only its own flag, _hairstyle_flag.
		/// </summary>
		public int hairstyle {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        int v = 0;
				if (_hairstyle_flag == 1)
				    v = _hairstyle_1 ^ DataEncoder.KEY;
				else if (_hairstyle_flag == 2)
				    v = _hairstyle_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                if (_hairstyle_flag != 1)
                {
                    _hairstyle_flag = 1;
                    _hairstyle_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _hairstyle_flag = 2;
                    _hairstyle_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
		/// <summary>
		/// Last property with the same layout; its current slot is chosen by _cloth_color_flag.
		/// </summary>
		public int cloth_color {
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    get {
		        int v = 0;
				if (_cloth_color_flag == 1)
				    v = _cloth_color_1 ^ DataEncoder.KEY;
				else if (_cloth_color_flag == 2)
				    v = _cloth_color_2 ^ DataEncoder.KEY;
		        return v;
		    }
		    [MethodImpl (MethodImplOptions.NoInlining)]
		    set {
                // Over three writes the flag goes from 0 to 1 on the first set, 1 to 2 on the
                // second, and 2 back to 1 on the third, which overwrites slot 1's older encoded
                // value.
                if (_cloth_color_flag != 1)
                {
                    _cloth_color_flag = 1;
                    _cloth_color_1 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _cloth_color_flag = 2;
                    _cloth_color_2 = value ^ DataEncoder.KEY;
                }
		    }
		}
	}
}
