/*
 * Holds the data and the field layout for a task-finish message and its per-player reward rows.
 * Each class builds one CPBMessageInfo on the first call to its static GetPBMsgInfo, caches it in
 * a static field, and returns that cached object on later calls. The layout registers each field
 * by number, name key, CLR type and type code. PKM2C_LINWEI_TASK_FINISH embeds a list of
 * linwei_reward, so building its layout first builds the linwei_reward layout and passes it in for
 * field 3. Instance values live in nullable backing fields, where null means the field was never
 * set.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLinwei
{
    /// <summary>
    /// One reward row with nine numbered fields: nick is field 1, and the CLR types registered for
    /// fields 2 to 9 follow the declaration order of the backing fields _harm through _gcid.
    /// </summary>
    public class linwei_reward : IPBData
    {
        /// <summary>
        /// Shared by all instances; it stays null until the first GetPBMsgInfo call builds it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// A null backing value means the field is unset; the property getter reads .Value, so it
        /// throws InvalidOperationException in that state.
        /// </summary>
        private long? _harm;
        private uint? _rank;
        private uint? _reward_type;
        private bool? _is_team;
        private bool? _is_killer;
        private bool? _is_first;
        private uint? _baoxiang_num;
        private ulong? _gcid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public linwei_reward()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            // The layout is built only once, so later calls skip this block and return the cached
            // object. Any edit to the field list therefore takes effect only on the first build in
            // a process.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118862);
                gs_PBMsgInfo.tpCreateMsg = typeof(linwei_reward);
                // Field 1 is the only string field here and matches the nick auto-property; it is
                // paired with type code 20, while the numeric fields use other codes.
                item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Each CLR type always carries the same code in these classes (long 13, uint 16,
                // bool 17), so a new field of a known type should reuse that code.
                item = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81052), false, false, null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(97692), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118892), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118910), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25512), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118932), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Field 9 is the only ulong field, and it uses code 19.
                item = new CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22122), false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Called once, after the last AddFldInfo; any new field must be registered above
                // this call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// A plain auto-property with no nullable wrapper: an unset nick reads as null instead of
        /// throwing.
        /// </summary>
        public string nick { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public long harm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if harm was never set, and the class exposes no
                // HasValue check for it, so callers cannot probe for absence.
                return this._harm.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Wrapping the value marks the field as present, even when the value is 0.
                this._harm = new long?(value);
            }
        }

        /// <summary>
        /// rank, reward_type, is_team, is_killer, is_first, baoxiang_num and gcid all follow the
        /// same pattern as harm. Reading an unset value throws, and any set, even to false or 0,
        /// marks the field present.
        /// </summary>
        public uint rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._rank.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._rank = new uint?(value);
            }
        }

        public uint reward_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._reward_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._reward_type = new uint?(value);
            }
        }

        public bool is_team
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_team.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_team = new bool?(value);
            }
        }

        public bool is_killer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_killer.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_killer = new bool?(value);
            }
        }

        public bool is_first
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_first.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_first = new bool?(value);
            }
        }

        public uint baoxiang_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._baoxiang_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._baoxiang_num = new uint?(value);
            }
        }

        public ulong gcid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gcid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gcid = new ulong?(value);
            }
        }
    }

    /// <summary>
    /// The finish message. Field 3 is the list of linwei_reward rows, and exp and honour are
    /// exposed as uint? so callers can test whether they were set.
    /// </summary>
    public class PKM2C_LINWEI_TASK_FINISH : IPBData
    {
        /// <summary>
        /// Cached layout, separate from the one held by linwei_reward.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private uint? _task_type;
        private bool? _is_success;
        /// <summary>
        /// Unlike the scalar fields, the list has no nullable wrapper. It stays null until
        /// assigned, and the property stores and returns this same reference.
        /// </summary>
        private List<linwei_reward> _ranks;
        private uint? _exp;
        private bool? _is_hongbao;
        private uint? _start_time;
        private uint? _finish_param;
        private uint? _honour;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_LINWEI_TASK_FINISH()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118960);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LINWEI_TASK_FINISH);
                item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x1c110), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47096), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Field 3 uses the linwei_reward layout for its elements; calling
                // linwei_reward.GetPBMsgInfo here builds that layout first if it is still null.
                // Its two true flags and code 21 match the list field in
                // PKM2C_LINWEI_TASK_WARP_POS.
                item = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39618), true, true, linwei_reward.GetPBMsgInfo(), typeof(List<linwei_reward>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Fields 4 and 8 are the only fields here whose fourth argument is true. They are
                // also the two whose properties are uint? rather than throwing getters.
                item = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36814), false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(119012), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16118), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(119036), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37132), false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Closes the layout once all eight fields are added; new fields belong above this
                // line.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint task_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // task_type, is_success, is_hongbao, start_time and finish_param read .Value, so
                // each one throws until it has been set.
                return this._task_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._task_type = new uint?(value);
            }
        }

        public bool is_success
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_success.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_success = new bool?(value);
            }
        }

        public List<linwei_reward> ranks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored list itself, so adding rows through it changes this message.
                return this._ranks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ranks = value;
            }
        }

        public uint? exp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the nullable as stored: null when field 4 was never set, with no
                // exception.
                return this._exp;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null clears the field back to unset.
                this._exp = value;
            }
        }

        public bool is_hongbao
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_hongbao.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_hongbao = new bool?(value);
            }
        }

        public uint start_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._start_time.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._start_time = new uint?(value);
            }
        }

        public uint finish_param
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._finish_param.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._finish_param = new uint?(value);
            }
        }

        public uint? honour
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same as exp, but for field 8: null means unset, and assigning null clears it.
                return this._honour;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._honour = value;
            }
        }
    }
}
