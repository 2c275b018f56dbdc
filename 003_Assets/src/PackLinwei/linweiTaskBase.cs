/*
 * Describes a ten-field task record of unsigned integers to the PBBase serializer and holds one
 * record's values. GetPBMsgInfo registers fields 1 to 10 into a static descriptor that every
 * instance shares. Two fields, task_type and start_time, are exposed as plain uint properties that
 * unwrap their nullable backing fields. The other eight are exposed as Nullable<uint>, so callers
 * can see and set the absent state directly.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLinwei
{
    public class linweiTaskBase : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public linweiTaskBase()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is created only while gs_PBMsgInfo is null; later calls return that
            // cached object without adding fields again.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                CPBFieldInfo fieldInfo;
                gs_PBMsgInfo.strPkgName = "PackLinwei";
                gs_PBMsgInfo.strMsgName = "linweiTaskBase";
                gs_PBMsgInfo.tpCreateMsg = typeof(linweiTaskBase);

                // Fields are added in ascending field-number order, 1 through 10, and
                // AddFldInfoFinished comes only after the tenth.
                fieldInfo = new CPBFieldInfo(1, "task_type", false, false, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                // From here on, the fourth argument is true exactly for the fields whose
                // properties are Nullable<uint>. task_type and start_time pass false and are the
                // two exposed as plain uint. Changing a field's group therefore means changing
                // both its registration argument and its property type to keep that pairing.
                fieldInfo = new CPBFieldInfo(2, "totle_steps", false, true, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                fieldInfo = new CPBFieldInfo(3, "now_step", false, true, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                fieldInfo = new CPBFieldInfo(4, "common_monster_id", false, true, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                fieldInfo = new CPBFieldInfo(5, "need_kill_num", false, true, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                fieldInfo = new CPBFieldInfo(6, "killed_num", false, true, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                fieldInfo = new CPBFieldInfo(7, "npc_id", false, true, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                fieldInfo = new CPBFieldInfo(8, "boss_monster_id", false, true, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                // start_time breaks the run of true flags: like task_type, it passes false, and
                // its property unwraps with Value.
                fieldInfo = new CPBFieldInfo(9, "start_time", false, false, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                fieldInfo = new CPBFieldInfo(10, "boomb_monster_id", false, true, null, typeof(uint), 16, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public uint task_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // No HasValue check comes before Value, so reading task_type before it is assigned
                // throws InvalidOperationException.
                return _task_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _task_type = new Nullable<uint>(value);
            }
        }

        /// <summary>
        /// Returns the backing field as is, so null means the field was never set or was cleared by
        /// assigning null.
        /// </summary>
        public Nullable<uint> totle_steps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _totle_steps;
            }
            // Accepts null, which puts the field back into its unset state.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _totle_steps = value;
            }
        }

        public Nullable<uint> now_step
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _now_step;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _now_step = value;
            }
        }

        public Nullable<uint> common_monster_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _common_monster_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _common_monster_id = value;
            }
        }

        public Nullable<uint> need_kill_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _need_kill_num;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _need_kill_num = value;
            }
        }

        public Nullable<uint> killed_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _killed_num;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _killed_num = value;
            }
        }

        public Nullable<uint> npc_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _npc_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _npc_id = value;
            }
        }

        public Nullable<uint> boss_monster_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _boss_monster_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _boss_monster_id = value;
            }
        }

        public uint start_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same as task_type: an unset start_time throws here instead of returning 0.
                return _start_time.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Wraps the value, so once it is set, start_time can never be cleared back to null
                // through this property.
                _start_time = new Nullable<uint>(value);
            }
        }

        /// <summary>
        /// Field 10 is the last one registered and, like the other nullable fields, can be cleared
        /// by setting null.
        /// </summary>
        public Nullable<uint> boomb_monster_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _boomb_monster_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _boomb_monster_id = value;
            }
        }

        /// <summary>
        /// Shared by all instances of this class and filled on the first GetPBMsgInfo call.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// All ten backing fields start as null. A new instance therefore holds no values until its
        /// setters run, and the plain-uint properties throw if read first.
        /// </summary>
        private Nullable<uint> _task_type;
        private Nullable<uint> _totle_steps;
        private Nullable<uint> _now_step;
        private Nullable<uint> _common_monster_id;
        private Nullable<uint> _need_kill_num;
        private Nullable<uint> _killed_num;
        private Nullable<uint> _npc_id;
        private Nullable<uint> _boss_monster_id;
        private Nullable<uint> _start_time;
        private Nullable<uint> _boomb_monster_id;
    }

}
