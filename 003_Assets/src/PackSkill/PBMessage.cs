/*
 * Defines message classes for the CH_SKILL and CH_SLAVE packages. Each class pairs typed
 * properties with a lazily built CPBMessageInfo that describes the message to the PBBase layer.
 * The first call to a class's GetPBMsgInfo fills its static metadata, and later calls return that
 * same instance. The metadata records the class type, the message name, the package name and one
 * CPBFieldInfo per property, numbered from 1 upward in declaration order with names matching the
 * property names. The skill classes expose plain values whose getters throw when unset, while
 * SlaveCounterInfos exposes nullable values that read as null when unset.
 */
using System;
using PBBase;

namespace PackSkill
{
    /// <summary>
    /// Carries only skill_id, while the two M2C classes below also carry a level field.
    /// </summary>
    public class C2M_CH_SKILL_UPGRADE : IPBData
    {
        /// <summary>
        /// Shared by all instances of this class and null until GetPBMsgInfo first runs; each class
        /// keeps its own separate copy.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;

        public C2M_CH_SKILL_UPGRADE()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the metadata; later calls skip to the return and hand
            // back the already built object unchanged.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_SKILL_UPGRADE);
                gs_PBMsgInfo.strMsgName = "C2M_CH_SKILL_UPGRADE";
                gs_PBMsgInfo.strPkgName = "CH_SKILL";

                CPBFieldInfo fldInfo = null;
                // Field number 1 and the name "skill_id" tie this entry to the skill_id property,
                // and typeof(int) matches that property's type.
                fldInfo = new CPBFieldInfo(1, "skill_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Called once after the last AddFldInfo in every class here, so any new field
                // entry belongs above this call.
                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

        public int skill_id
        {
            set { _skill_id = value; }
            // Reading .Value on a Nullable that was never assigned throws
            // InvalidOperationException, so skill_id must be set before it is read.
            get { return _skill_id.Value; }
        }
        private Nullable<int> _skill_id;

    }
}

namespace PackSkill
{
    public class M2C_CH_SKILL_UPGRADE : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;

        public M2C_CH_SKILL_UPGRADE()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_SKILL_UPGRADE);
                gs_PBMsgInfo.strMsgName = "M2C_CH_SKILL_UPGRADE";
                gs_PBMsgInfo.strPkgName = "CH_SKILL";

                CPBFieldInfo fldInfo = null;
                fldInfo = new CPBFieldInfo(1, "skill_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // Field 2 is registered after field 1, which keeps the numbers ascending; its byte
                // type matches the level property.
                fldInfo = new CPBFieldInfo(2, "level", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

        public int skill_id
        {
            set { _skill_id = value; }
            get { return _skill_id.Value; }
        }
        public byte level
        {
            set { _level = value; }
            get { return _level.Value; }
        }
        private Nullable<int> _skill_id;
        private Nullable<byte> _level;
    }
}

namespace PackSkill
{
    /// <summary>
    /// Has the same two fields, numbers and types as M2C_CH_SKILL_UPGRADE; only the class and
    /// message names differ.
    /// </summary>
    public class M2C_CH_SKILL_CHSKILL_OPEN : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;

        public M2C_CH_SKILL_CHSKILL_OPEN()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_SKILL_CHSKILL_OPEN);
                gs_PBMsgInfo.strMsgName = "M2C_CH_SKILL_CHSKILL_OPEN";
                gs_PBMsgInfo.strPkgName = "CH_SKILL";

                CPBFieldInfo fldInfo = null;
                fldInfo = new CPBFieldInfo(1, "skill_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new CPBFieldInfo(2, "level", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

        public int skill_id
        {
            set { _skill_id = value; }
            get { return _skill_id.Value; }
        }
        public byte level
        {
            set { _level = value; }
            get { return _level.Value; }
        }
        private Nullable<int> _skill_id;
        private Nullable<byte> _level;
    }
}

namespace PackSlave
{
    /// <summary>
    /// Registered under the package name CH_SLAVE, while its namespace is PackSlave and the skill
    /// classes use CH_SKILL.
    /// </summary>
    public class SlaveCounterInfos : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;

        public SlaveCounterInfos()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(SlaveCounterInfos);
                gs_PBMsgInfo.strMsgName = "SlaveCounterInfos";
                gs_PBMsgInfo.strPkgName = "CH_SLAVE";

                CPBFieldInfo fldInfo = null;
                // Unlike in the skill messages, the fourth argument is true for every field of
                // this class, and each of its properties is nullable.
                fldInfo = new CPBFieldInfo(1, "tdate", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // Fields 2 through 6 are all registered as ushort, so each of these five counters
                // holds a value from 0 to 65535.
                fldInfo = new CPBFieldInfo(2, "accept_time", false, true, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new CPBFieldInfo(3, "resist_time", false, true, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new CPBFieldInfo(4, "bianchi_time", false, true, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new CPBFieldInfo(5, "taohao_time", false, true, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new CPBFieldInfo(6, "cry_help_time", false, true, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Returns the stored Nullable directly, so an unset tdate reads as null instead of
        /// throwing, and assigning null clears it.
        /// </summary>
        public int? tdate
        {
            set { _tdate = value; }
            get { return _tdate; }
        }
        public ushort? accept_time
        {
            set { _accept_time = value; }
            get { return _accept_time; }
        }
        public ushort? resist_time
        {
            set { _resist_time = value; }
            get { return _resist_time; }
        }
        public ushort? bianchi_time
        {
            set { _bianchi_time = value; }
            get { return _bianchi_time; }
        }
        public ushort? taohao_time
        {
            set { _taohao_time = value; }
            get { return _taohao_time; }
        }
        public ushort? cry_help_time
        {
            set { _cry_help_time = value; }
            get { return _cry_help_time; }
        }
        private Nullable<int> _tdate;
        private Nullable<ushort> _accept_time;
        private Nullable<ushort> _resist_time;
        private Nullable<ushort> _bianchi_time;
        private Nullable<ushort> _taohao_time;
        private Nullable<ushort> _cry_help_time;
    }
}
