/*
 * Declares message types in the PackTeam namespace that implement PBBase.IPBData, and each one
 * describes itself through a static GetPBMsgInfo. Five of the classes carry no data, so their
 * descriptor holds only a package name, a message name and the class type. appear_base also
 * registers fourteen numbered field descriptors with matching backing fields: eight uint values
 * read through .Value and six nullable values passed through as they are. Each descriptor is built
 * on the first GetPBMsgInfo call, cached in a private static field and returned as the same object
 * on every later call.
 */
using PBBase;
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;


namespace PackTeam
{
    /// <summary>
    /// Has no fields of its own, so its descriptor lists no fields and only names the message and
    /// its type.
    /// </summary>
    public class M2C_TEAM_REQ_ROBOT : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TEAM_REQ_ROBOT()
        {
        }

        /// <summary>
        /// Caches the descriptor for this class. It stays null until the first GetPBMsgInfo call
        /// and is never reset afterwards.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Builds the descriptor only on the first call. Later calls skip this block and return
            // the cached instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Every class here passes the same key, 175348, so all six descriptors report the
                // same package name.
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                // Each class passes a different key here (175876, 175916, 175958, 176000, 176048,
                // 176096), and that key is the only thing that tells the descriptors' message
                // names apart.
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175876);
                // Records the concrete class on the descriptor, so the descriptor is tied to this
                // class and not to the shared interface.
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TEAM_REQ_ROBOT);
                // Called once all fields are added; with no fields, it follows straight after the
                // type is set.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Same descriptor pattern as the class above. Only the message-name key (175916) and the
    /// stored type differ.
    /// </summary>
    public class C2M_TEAM_ENTRY_GAME : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_TEAM_ENTRY_GAME()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                // Uses key 175916, which differs from M2C_TEAM_ENTRY_GAME's key of 175958 even
                // though the two class names differ only in prefix.
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175916);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TEAM_ENTRY_GAME);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Pairs by name with C2M_TEAM_ENTRY_GAME but shares no state with it. Each class keeps its own
    /// static descriptor.
    /// </summary>
    public class M2C_TEAM_ENTRY_GAME : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TEAM_ENTRY_GAME()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175958);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TEAM_ENTRY_GAME);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// An empty message like the others. Its descriptor differs only in key 176000 and its type.
    /// </summary>
    public class C2M_TEAM_REFRESH_ROBOT : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_TEAM_REFRESH_ROBOT()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(176000);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TEAM_REFRESH_ROBOT);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// The last of the five empty messages, with key 176048 and its own cached descriptor.
    /// </summary>
    public class M2C_TEAM_REFRESH_ROBOT : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TEAM_REFRESH_ROBOT()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(176048);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TEAM_REFRESH_ROBOT);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Unlike the classes above, this one carries data: fourteen private nullable fields, each
    /// backing one public property and matched by position to field numbers 1 to 14 in the
    /// descriptor.
    /// </summary>
    public class appear_base : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public appear_base()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// All fourteen backing fields are nullable and start as null, so a new instance holds no
        /// values until the setters are called.
        /// </summary>
        private uint? _prof;
        private uint? _gender;
        private uint? _weaponid;
        private uint? _avatar;
        private uint? _ride_horse_id;
        private uint? _wing_base_id;
        private uint? _qihun_wuqi;
        private uint? _qihun_yifu;
        /// <summary>
        /// From this field on, the properties expose the nullable type directly instead of
        /// unwrapping it with .Value.
        /// </summary>
        private int? _shenbing;
        private int? _head_id;
        private byte? _hair_color;
        private byte? _cloth_color;
        private byte? _hairstyle;
        private int? _head_frame_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                // Reused for each of the fourteen descriptors. Each one is passed to AddFldInfo
                // before the variable is overwritten by the next.
                CPBFieldInfo item;
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(176096);
                gs_PBMsgInfo.tpCreateMsg = typeof(appear_base);

                // Field number 1, typed uint. The two flags after the name are false, and it gets
                // type code 16; the same arguments are used for fields 1 to 8, which match the
                // eight uint properties.
                item = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22938), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19036), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18610), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18630), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18646), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(6, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18708), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(7, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18774), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(8, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18798), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Field 9 is the first with the second flag set to true. The same holds for fields
                // 9 to 14, which are exactly the six properties exposed as nullable. The int
                // fields use code 12.
                item = new CPBFieldInfo(9, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(10, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19416), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Fields 11 to 13 are byte-typed and use code 14. This is the only byte pairing in
                // the file.
                item = new CPBFieldInfo(11, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19344), false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(12, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19390), false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(13, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19368), false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Field 14 closes the list. It is int-typed with code 12, like fields 9 and 10, so
                // the numbers 1 to 14 run without gaps.
                item = new CPBFieldInfo(14, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37534), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);

                // Runs only after all fourteen AddFldInfo calls, the same order the empty messages
                // use with zero fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint prof
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Nullable .Value throws InvalidOperationException if _prof was never set. For
                // example, reading prof on a new appear_base throws, while after prof = 3 it
                // returns 3. The other seven uint getters behave the same way.
                return this._prof.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Once assigned, the field can no longer go back to null through this property,
                // because the setter takes a plain uint.
                this._prof = value;
            }
        }

        public uint gender
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gender.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gender = value;
            }
        }

        public uint weaponid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._weaponid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._weaponid = value;
            }
        }

        public uint avatar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._avatar.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._avatar = value;
            }
        }

        public uint ride_horse_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ride_horse_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ride_horse_id = value;
            }
        }

        public uint wing_base_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._wing_base_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._wing_base_id = value;
            }
        }

        public uint qihun_wuqi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._qihun_wuqi.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._qihun_wuqi = value;
            }
        }

        public uint qihun_yifu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._qihun_yifu.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._qihun_yifu = value;
            }
        }

        /// <summary>
        /// Returns the nullable value unchanged, so a new instance yields null here and never
        /// throws. For example, setting shenbing = 5 makes it return 5, and setting it to null
        /// clears it again.
        /// </summary>
        public int? shenbing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._shenbing;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._shenbing = value;
            }
        }

        public int? head_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._head_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._head_id = value;
            }
        }

        /// <summary>
        /// Byte-typed like cloth_color and hairstyle, which line up with descriptor fields 11 to 13
        /// in declaration order.
        /// </summary>
        public byte? hair_color
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._hair_color;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._hair_color = value;
            }
        }

        public byte? cloth_color
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._cloth_color;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cloth_color = value;
            }
        }

        public byte? hairstyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._hairstyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._hairstyle = value;
            }
        }

        /// <summary>
        /// The last property, backed by the field registered as number 14. Like the other nullable
        /// properties, it can be read before it is set and accepts null to clear it.
        /// </summary>
        public int? head_frame_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._head_frame_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._head_frame_id = value;
            }
        }
    }
}
