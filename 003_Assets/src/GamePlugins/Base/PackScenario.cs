/*
 * Declares the PackScenario message types, C2M and M2C forms of SCENARIO_INIT_STATES plus
 * C2M_SCENARIO_SET_STATE, each an IPBData class whose static GetPBMsgInfo lazily builds and caches
 * one CPBMessageInfo. Scalar fields are stored as Nullable values whose getters throw until set,
 * while list fields default to null. Each descriptor registers its fields in ascending number
 * order with a CLR type and a PBMSG_DATATYPE tag, then closes the list with AddFldInfoFinished.
 * M2C_SCENARIO_INIT_STATES nests TimerInfo, so building its descriptor also fetches TimerInfo's.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackScenario
{
    public class C2M_SCENARIO_INIT_STATES : IPBData
    {
        /// <summary>
        /// Descriptor shared by every instance of this message type; it is null until GetPBMsgInfo
        /// first runs.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// A scene_ins_id of 0 counts as set; only a null backing field makes the getter throw.
        /// </summary>
        System.Nullable<uint> _scene_ins_id = null;
        public uint scene_ins_id
        {
            get
            {
                return _scene_ins_id.Value;
            }
            set
            {
                _scene_ins_id = value;
            }
        }
        /// <summary>
        /// Null by default; the descriptor tags each element as PBDT_UINT8, which matches byte.
        /// </summary>
        List<byte> _states = null;
        public List<byte> states
        {
            get
            {
                return _states;
            }
            set
            {
                _states = value;
            }
        }
        public C2M_SCENARIO_INIT_STATES()
        {
        }
        /// <summary>
        /// Only the call that creates gs_PBMsgInfo fills in the fields; later calls go straight to
        /// returning the cached object.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool bInitList = false;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                bInitList = true;
            }
            if(bInitList)
            {
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENARIO_INIT_STATES);
                gs_PBMsgInfo.strMsgName = "C2M_SCENARIO_INIT_STATES";
                gs_PBMsgInfo.strPkgName = "PackScenario";
                CPBFieldInfo pbFldInfo = null;
                pbFldInfo = new CPBFieldInfo(1, "scene_ins_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                // Field 2 is the byte list; its first flag is true, as for every list field in
                // this file, while its second flag stays false, unlike finished_phase_ids.
                pbFldInfo = new CPBFieldInfo(2, "states", true, false, null, typeof(List<byte>), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class M2C_SCENARIO_INIT_STATES : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// The reply uses the same field numbers as the request for scene_ins_id and states (1 and
        /// 2), and adds times, finished_phase_ids and timer_infos as fields 3 to 5.
        /// </summary>
        System.Nullable<uint> _scene_ins_id = null;
        public uint scene_ins_id
        {
            get
            {
                return _scene_ins_id.Value;
            }
            set
            {
                _scene_ins_id = value;
            }
        }
        List<byte> _states = null;
        public List<byte> states
        {
            get
            {
                return _states;
            }
            set
            {
                _states = value;
            }
        }
        /// <summary>
        /// Null until assigned; its elements are ulong and are tagged PBDT_UINT64.
        /// </summary>
        List<ulong> _times = null;
        public List<ulong> times
        {
            get
            {
                return _times;
            }
            set
            {
                _times = value;
            }
        }
        /// <summary>
        /// Null until assigned; field 4 is the only list in this message registered with the second
        /// flag also set.
        /// </summary>
        List<int> _finished_phase_ids = null;
        public List<int> finished_phase_ids
        {
            get
            {
                return _finished_phase_ids;
            }
            set
            {
                _finished_phase_ids = value;
            }
        }
        /// <summary>
        /// List of TimerInfo messages; null until assigned.
        /// </summary>
        List<TimerInfo> _timer_infos = null;
        public List<TimerInfo> timer_infos
        {
            get
            {
                return _timer_infos;
            }
            set
            {
                _timer_infos = value;
            }
        }
        public M2C_SCENARIO_INIT_STATES()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool bInitList = false;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                bInitList = true;
            }
            if(bInitList)
            {
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENARIO_INIT_STATES);
                gs_PBMsgInfo.strMsgName = "M2C_SCENARIO_INIT_STATES";
                gs_PBMsgInfo.strPkgName = "PackScenario";
                CPBFieldInfo pbFldInfo = null;
                pbFldInfo = new CPBFieldInfo(1, "scene_ins_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(2, "states", true, false, null, typeof(List<byte>), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(3, "times", true, false, null, typeof(List<ulong>), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                // Both flags are true for this int list, the same combination used for the enemys
                // list of TmpEnemy messages.
                pbFldInfo = new CPBFieldInfo(4, "finished_phase_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                // Passes TimerInfo.GetPBMsgInfo() as the nested descriptor for the PBDT_MESSAGE
                // elements, so TimerInfo's descriptor is fetched while this one is being built.
                pbFldInfo = new CPBFieldInfo(5, "timer_infos", true, false, TimerInfo.GetPBMsgInfo(), typeof(List<TimerInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class C2M_SCENARIO_SET_STATE : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Scene instance id for the state change; the getter throws until a value is set.
        /// </summary>
        System.Nullable<uint> _scene_ins_id = null;
        public uint scene_ins_id
        {
            get
            {
                return _scene_ins_id.Value;
            }
            set
            {
                _scene_ins_id = value;
            }
        }
        /// <summary>
        /// state_idx, state_from and state_to are each a single byte tagged PBDT_UINT8, so each
        /// holds 0 to 255. An int must be cast to fit, and in an unchecked context the cast keeps
        /// only the low byte, so (byte)300 becomes 44.
        /// </summary>
        System.Nullable<byte> _state_idx = null;
        public byte state_idx
        {
            get
            {
                return _state_idx.Value;
            }
            set
            {
                _state_idx = value;
            }
        }
        System.Nullable<byte> _state_from = null;
        public byte state_from
        {
            get
            {
                return _state_from.Value;
            }
            set
            {
                _state_from = value;
            }
        }
        System.Nullable<byte> _state_to = null;
        public byte state_to
        {
            get
            {
                return _state_to.Value;
            }
            set
            {
                _state_to = value;
            }
        }
        public C2M_SCENARIO_SET_STATE()
        {
        }
        /// <summary>
        /// Registers four scalar fields, numbered 1 to 4 in declaration order, none with a nested
        /// descriptor.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool bInitList = false;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                bInitList = true;
            }
            if(bInitList)
            {
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENARIO_SET_STATE);
                gs_PBMsgInfo.strMsgName = "C2M_SCENARIO_SET_STATE";
                gs_PBMsgInfo.strPkgName = "PackScenario";
                CPBFieldInfo pbFldInfo = null;
                pbFldInfo = new CPBFieldInfo(1, "scene_ins_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(2, "state_idx", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(3, "state_from", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(4, "state_to", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                // Closes the field list once all four fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
