/*
 * Declares four message types in the PackDailyTask package, each pairing instance properties with
 * a static descriptor that names the type, its package and its numbered fields. damaoxianInfo is
 * the composite one: its descriptor embeds the descriptors of dailyTaskInfo and damaoxianEvent for
 * its two list fields, so asking for it builds those two as well. Scalar values sit in private
 * Nullable fields, so an instance can tell unset from zero, yet most getters read Value and throw
 * InvalidOperationException when nothing was assigned. C2M_DAILY_TASK_GET_INFO carries no fields
 * at all.
 */
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;
namespace PackDailyTask
{
    /// <summary>
    /// Element type of the tasks list in damaoxianInfo, with seven fields numbered 1 to 7: id and
    /// count are unsigned, the equip fields are signed, and only npc_aoi_id is exposed as a
    /// nullable.
    /// </summary>
    public class dailyTaskInfo : IPBData
    {
        /// <summary>
        /// Shared by all instances, and stays null until GetPBMsgInfo first runs.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public dailyTaskInfo()
        {
        }

        /// <summary>
        /// Every AddFldInfo call comes before AddFldInfoFinished, which closes the field list; once
        /// built, the same descriptor object is returned on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo stPBFldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(dailyTaskInfo);
                gs_PBMsgInfo.strMsgName = "dailyTaskInfo";
                gs_PBMsgInfo.strPkgName = "PackDailyTask";
                // The arguments run in this order: field number, field name, two flags, nested
                // descriptor (null for scalars), CLR type, PBMSG_DATATYPE code, then two more
                // flags.
                stPBFldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(2, "count", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(3, "is_reward", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(4, "is_opened", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(5, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(6, "equip_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                // npc_aoi_id is the only field here with the second flag set, and the only one
                // whose property exposes a Nullable<int>, so callers can see whether it was
                // supplied.
                stPBFldInfo = new CPBFieldInfo(7, "npc_aoi_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }
        /// <summary>
        /// Null until the setter runs, so reading id on a fresh dailyTaskInfo throws rather than
        /// returning 0.
        /// </summary>
        private System.Nullable<uint> _id;
        public uint id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading Value on an unset Nullable throws InvalidOperationException, and no
                // default is substituted; the same holds for every scalar getter below except
                // npc_aoi_id.
                return _id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Wrapping the value means even 0 counts as set; for example, after id = 0 the
                // getter returns 0 instead of throwing.
                _id = new System.Nullable<uint>(value);
            }
        }
        private System.Nullable<uint> _count;
        public uint count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _count.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _count = new System.Nullable<uint>(value);
            }
        }
        private System.Nullable<bool> _is_reward;
        public bool is_reward
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _is_reward.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_reward = new System.Nullable<bool>(value);
            }
        }
        private System.Nullable<bool> _is_opened;
        public bool is_opened
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _is_opened.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_opened = new System.Nullable<bool>(value);
            }
        }
        private System.Nullable<int> _equip_id;
        public int equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _equip_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _equip_id = new System.Nullable<int>(value);
            }
        }
        private System.Nullable<int> _equip_num;
        public int equip_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _equip_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _equip_num = new System.Nullable<int>(value);
            }
        }
        private System.Nullable<int> _npc_aoi_id;
        /// <summary>
        /// Passes the nullable through unchanged, so assigning null clears it and the getter then
        /// returns null instead of throwing.
        /// </summary>
        public System.Nullable<int> npc_aoi_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _npc_aoi_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _npc_aoi_id = value;
            }
        }
    }
    /// <summary>
    /// Holds two int fields, id and pos, numbered 1 and 2, and is the element type of
    /// damaoxianInfo.events.
    /// </summary>
    public class damaoxianEvent : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public damaoxianEvent()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo stPBFldInfo;
            // Uses the same lazy pattern as dailyTaskInfo: the first call builds and caches the
            // descriptor, and later calls return the cached one.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(damaoxianEvent);
                gs_PBMsgInfo.strMsgName = "damaoxianEvent";
                gs_PBMsgInfo.strPkgName = "PackDailyTask";
                stPBFldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(2, "pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }
        private System.Nullable<int> _id;
        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _id = new System.Nullable<int>(value);
            }
        }
        private System.Nullable<int> _pos;
        public int pos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _pos.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _pos = new System.Nullable<int>(value);
            }
        }
    }
    /// <summary>
    /// Combines four scalars with two repeated message fields; the lists are plain references that
    /// stay null until assigned.
    /// </summary>
    public class damaoxianInfo : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public damaoxianInfo()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo stPBFldInfo;
            // Building this descriptor calls dailyTaskInfo.GetPBMsgInfo and
            // damaoxianEvent.GetPBMsgInfo, which build their own descriptors on first use, so both
            // are ready by the time this one is returned.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(damaoxianInfo);
                gs_PBMsgInfo.strMsgName = "damaoxianInfo";
                gs_PBMsgInfo.strPkgName = "PackDailyTask";
                stPBFldInfo = new CPBFieldInfo(1, "pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(2, "shaizi_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(3, "times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                // reward_rate is the only float field in the package, and its getter throws like
                // the int getters when it is unset.
                stPBFldInfo = new CPBFieldInfo(4, "reward_rate", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                // A repeated message field: both flags are true, the element descriptor comes from
                // dailyTaskInfo, and List<dailyTaskInfo> is the CLR type; the events field follows
                // the same pattern.
                stPBFldInfo = new CPBFieldInfo(5, "tasks", true, true, dailyTaskInfo.GetPBMsgInfo(), typeof(System.Collections.Generic.List<dailyTaskInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                stPBFldInfo = new CPBFieldInfo(6, "events", true, true, damaoxianEvent.GetPBMsgInfo(), typeof(System.Collections.Generic.List<damaoxianEvent>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }
        private System.Nullable<int> _pos;
        public int pos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _pos.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _pos = new System.Nullable<int>(value);
            }
        }
        private System.Nullable<int> _shaizi_type;
        public int shaizi_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _shaizi_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _shaizi_type = new System.Nullable<int>(value);
            }
        }
        private System.Nullable<int> _times;
        public int times
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _times.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _times = new System.Nullable<int>(value);
            }
        }
        private System.Nullable<float> _reward_rate;
        public float reward_rate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _reward_rate.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _reward_rate = new System.Nullable<float>(value);
            }
        }
        /// <summary>
        /// No list is created here, so tasks stays null until one is assigned; the setter keeps the
        /// caller's list reference, so later changes to that list show through this property.
        /// </summary>
        private List<dailyTaskInfo> _tasks;
        public List<dailyTaskInfo> tasks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _tasks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _tasks = value;
            }
        }
        private List<damaoxianEvent> _events;
        public List<damaoxianEvent> events
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _events;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _events = value;
            }
        }
    }
    /// <summary>
    /// A message with no fields, so instances carry no data and only the type and its descriptor
    /// matter.
    /// </summary>
    public class C2M_DAILY_TASK_GET_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_DAILY_TASK_GET_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DAILY_TASK_GET_INFO);
                gs_PBMsgInfo.strMsgName = "C2M_DAILY_TASK_GET_INFO";
                gs_PBMsgInfo.strPkgName = "PackDailyTask";
                // With no fields to add, the descriptor is closed right after its names and type
                // are set, and no CPBFieldInfo local is declared because none is built.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }
    }
}
