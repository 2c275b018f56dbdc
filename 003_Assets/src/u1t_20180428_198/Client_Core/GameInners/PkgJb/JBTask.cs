/*
 * Holds one task record of ten fields: seven scalar ids, positions, status and times stored in
 * nullable backing fields, plus two lists, one of nested monster_info messages and one of unsigned
 * ids. Each scalar property reads through .Value, so a field that was never assigned throws on
 * read instead of giving zero. GetPBMsgInfo lazily builds one static description that numbers the
 * fields 1 to 10 in the order the properties are declared, and ties each field to its CLR type and
 * wire data type. Building it also builds monster_info's description, because field 8 embeds that
 * message.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackJb
{
    public class JBTask : IPBData
    {
        public uint dyn_id
        {
            get
            {
                // Throws InvalidOperationException if dyn_id was never set, and the same holds for
                // every scalar getter here.
                return this._dyn_id.Value;
            }
            set
            {
                this._dyn_id = new System.Nullable<uint>(value);
            }
        }

        public uint type
        {
            get
            {
                return this._type.Value;
            }
            set
            {
                this._type = new System.Nullable<uint>(value);
            }
        }

        public byte status
        {
            get
            {
                return this._status.Value;
            }
            set
            {
                // status is held as a byte, so callers must fit it into 0 to 255, and it is
                // registered below as an unsigned 8-bit field.
                this._status = new System.Nullable<byte>(value);
            }
        }

        public byte monster_pos_id
        {
            get
            {
                return this._monster_pos_id.Value;
            }
            set
            {
                this._monster_pos_id = new System.Nullable<byte>(value);
            }
        }

        public byte shou_pos_id
        {
            get
            {
                return this._shou_pos_id.Value;
            }
            set
            {
                this._shou_pos_id = new System.Nullable<byte>(value);
            }
        }

        public byte gong_pos_id
        {
            get
            {
                return this._gong_pos_id.Value;
            }
            set
            {
                this._gong_pos_id = new System.Nullable<byte>(value);
            }
        }

        public uint start_time
        {
            get
            {
                return this._start_time.Value;
            }
            set
            {
                this._start_time = new System.Nullable<uint>(value);
            }
        }

        public List<monster_info> monsters
        {
            get
            {
                // Returns the stored reference itself, which is null until a list is assigned
                // because there is no initializer, so callers must check it before iterating or
                // adding.
                return this._monsters;
            }
            set
            {
                // Stores the caller's list by reference, so later changes made through either
                // reference show up in the other.
                this._monsters = value;
            }
        }

        public uint task_base_id
        {
            get
            {
                return this._task_base_id.Value;
            }
            set
            {
                this._task_base_id = new System.Nullable<uint>(value);
            }
        }

        public List<uint> arrived_ids
        {
            get
            {
                // Like monsters, this starts null and is returned and stored by reference.
                return this._arrived_ids;
            }
            set
            {
                this._arrived_ids = value;
            }
        }



        /// <summary>
        /// Shared by all instances and filled on the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        public JBTask() { }
        /// <summary>
        /// An empty nullable here is what makes the matching getter throw, so each one marks
        /// whether its scalar has a value.
        /// </summary>
        private uint? _dyn_id;
        private uint? _type;
        private byte? _status;
        private byte? _monster_pos_id;
        private byte? _shou_pos_id;
        private byte? _gong_pos_id;
        private uint? _start_time;
        private List<monster_info> _monsters;
        private uint? _task_base_id;
        private List<uint> _arrived_ids;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackJb";
                gs_PBMsgInfo.strMsgName = "JBTask";
                gs_PBMsgInfo.tpCreateMsg = typeof(JBTask);
                // Each CPBFieldInfo gives the field number, the name, two booleans, a nested
                // message description, the CLR type, the wire data type and two more booleans, and
                // the numbers run from 1 to 10.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    1,
                    "dyn_id",
                    false,
                    false,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    2,
                    "type",
                    false,
                    false,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false));
                // status and the three position ids are registered as PBDT_UINT8 to match their
                // byte properties.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    3,
                    "status",
                    false,
                    false,
                    null,
                    typeof(byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
                    false,
                    false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    4,
                    "monster_pos_id",
                    false,
                    false,
                    null,
                    typeof(byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
                    false,
                    false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    5,
                    "shou_pos_id",
                    false,
                    false,
                    null,
                    typeof(byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
                    false,
                    false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    6,
                    "gong_pos_id",
                    false,
                    false,
                    null,
                    typeof(byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
                    false,
                    false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    7,
                    "start_time",
                    false,
                    false,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false));
                // The two booleans after the name are true only for the list fields 8 and 10.
                // monsters is the only field whose nested description is not null, and it calls
                // monster_info.GetPBMsgInfo so that type's description exists first.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    8,
                    "monsters",
                    true,
                    true,
                    monster_info.GetPBMsgInfo(),
                    typeof(List<monster_info>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,
                    false,
                    false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    9,
                    "task_base_id",
                    false,
                    false,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false));
                // arrived_ids is a list of plain unsigned ints, so its nested description is null
                // and its data type is PBDT_UINT32, as for the scalar fields.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    10,
                    "arrived_ids",
                    true,
                    true,
                    null,
                    typeof(List<uint>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false));
                // Called once after all ten fields are added, and every later call skips this
                // block and returns the cached object.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
