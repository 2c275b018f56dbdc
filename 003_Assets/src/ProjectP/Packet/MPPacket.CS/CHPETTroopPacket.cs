/*
 * Defines the pet-troop protocol messages, each a class implementing IPBData that pairs plain
 * properties with a CPBMessageInfo schema built lazily by its static GetPBMsgInfo. Every schema
 * holds the package name, the message name, the class type and one CPBFieldInfo per field, which
 * gives a field number, name, two flags, the .NET type and the PBBase wire type;
 * AddFldInfoFinished comes after the last field. Values sit in nullable backing fields that start
 * null. Properties typed byte or int read them through .Value, while int? and List properties
 * return null unchanged. The classes share no state; each caches its own schema.
 */
using UnityEngine;
using System.Collections.Generic;
using PBBase;


//
// 这个文件(文件名称)的路径应该放在: ProjectP/Packet/MPPacket.CS/CHPETTroopPacket.cs
// 这个文件是用 MPPacket解释器(MPPacket Interpreter, 2013-05-22, 18:09:14)生成的, 如果修改必须和C#的生成器一起修改
//
namespace PackChPetTroop
{
    //战宠编组 (对应损耗最小的协议类型是: PBByteArray)
        public class M2C_CH_PET_TROOP_GET : IPBData
        {
            /// <summary>
            /// Cached schema shared by every instance of this class; it stays null until
            /// GetPBMsgInfo first runs.
            /// </summary>
            private static CPBMessageInfo gs_PBMsgInfo;


            /// <summary>
            /// 编组得数据
            /// </summary>

            private List<int>          _troop_chpet_ids  = null;
            /// <summary>
            /// 当前打开的编组（0：基础编组，非0：上阵部队）
            /// </summary>

            private int?               _opened_troop_id  = null;
            /// <summary>
            /// 当前打开的助阵编组（null表示说明没有开启觉醒位）
            /// </summary>

            private int?               _opened_assist_troop_id  = null;

            /// <summary>
            /// The first call builds the schema and later calls return that same object, so each
            /// field description is added once; fields are added in number order 1, 2, 3.
            /// </summary>
            static public CPBMessageInfo GetPBMsgInfo()
            {
                if (M2C_CH_PET_TROOP_GET.gs_PBMsgInfo == null)
                {
                    M2C_CH_PET_TROOP_GET.gs_PBMsgInfo = new CPBMessageInfo();

                    // These strings repeat the namespace and class name as text, so renaming the
                    // class or namespace does not change them.
                    M2C_CH_PET_TROOP_GET.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
                    M2C_CH_PET_TROOP_GET.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_TROOP_GET";
                    // Records this class as the type tied to the message name above.
                    M2C_CH_PET_TROOP_GET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_TROOP_GET);
                    CPBFieldInfo pbfldif;

                    // This is the only field in the file with the first flag set; it passes the
                    // List<int> type together with the element wire type PBDT_INT32.
                    pbfldif = new CPBFieldInfo(1, "troop_chpet_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    M2C_CH_PET_TROOP_GET.gs_PBMsgInfo.AddFldInfo(pbfldif);

                    // Fields whose getter uses .Value have the second flag false, as here, while
                    // field 3 below and both fields of M2C_CH_PET_TROOP_OTHER_UPDATE have it true
                    // and are exposed as int?; every field in the file follows this pairing.
                    pbfldif = new CPBFieldInfo(2, "opened_troop_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    M2C_CH_PET_TROOP_GET.gs_PBMsgInfo.AddFldInfo(pbfldif);

                    pbfldif = new CPBFieldInfo(3, "opened_assist_troop_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    M2C_CH_PET_TROOP_GET.gs_PBMsgInfo.AddFldInfo(pbfldif);


                    // Closes the field list, so any new AddFldInfo call belongs above this line.
                    M2C_CH_PET_TROOP_GET.gs_PBMsgInfo.AddFldInfoFinished();
                }
                return M2C_CH_PET_TROOP_GET.gs_PBMsgInfo;
            }



            /// <summary>
            /// Leaves every backing field null: until a setter runs, troop_chpet_ids and
            /// opened_assist_troop_id return null and opened_troop_id throws.
            /// </summary>
            public M2C_CH_PET_TROOP_GET()
            {
            }

            /// <summary>
            /// 编组得数据
            /// </summary>

            public List<int> troop_chpet_ids
            {
                get
                {
                    // Returns the stored list itself rather than a copy, so changes made through
                    // it are seen by this message.
                    return this._troop_chpet_ids;
                }
                set
                {
                    this._troop_chpet_ids = value;
                }
            }
            /// <summary>
            /// 当前打开的编组（0：基础编组，非0：上阵部队）
            /// </summary>

            public int opened_troop_id
            {
                get
                {
                    // Throws InvalidOperationException when field 2 was never set, for example on
                    // a freshly constructed message.
                    return this._opened_troop_id.Value;
                }
                set
                {
                    this._opened_troop_id = value;
                }
            }
            /// <summary>
            /// 当前打开的助阵编组（null表示说明没有开启觉醒位）
            /// </summary>

            public int? opened_assist_troop_id
            {
                get
                {
                    // Null passes straight through, so callers must test HasValue before using the
                    // id.
                    return this._opened_assist_troop_id;
                }
                set
                {
                    this._opened_assist_troop_id = value;
                }
            }   
        }

        //战宠编组 (对应损耗最小的协议类型是: PBByteArray)
        public class M2C_CH_PET_TROOP_OTHER_UPDATE : IPBData
        {
            /// <summary>
            /// Separate cache from M2C_CH_PET_TROOP_GET; the two schemas are built and stored
            /// independently.
            /// </summary>
            private static CPBMessageInfo gs_PBMsgInfo;


            /// <summary>
            /// 当前打开的编组
            /// </summary>

            private int?               _opened_troop_id  = null;
            /// <summary>
            /// 当前打开的助阵编组（null表示说明没有开启觉醒位）
            /// </summary>

            private int?               _opened_assist_troop_id  = null;

            /// <summary>
            /// Same lazy build as M2C_CH_PET_TROOP_GET, but with only two fields, both carrying the
            /// second flag true.
            /// </summary>
            static public CPBMessageInfo GetPBMsgInfo()
            {
                if (M2C_CH_PET_TROOP_OTHER_UPDATE.gs_PBMsgInfo == null)
                {
                    M2C_CH_PET_TROOP_OTHER_UPDATE.gs_PBMsgInfo = new CPBMessageInfo();

                    M2C_CH_PET_TROOP_OTHER_UPDATE.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
                    M2C_CH_PET_TROOP_OTHER_UPDATE.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_TROOP_OTHER_UPDATE";
                    M2C_CH_PET_TROOP_OTHER_UPDATE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_TROOP_OTHER_UPDATE);
                    CPBFieldInfo pbfldif;

                    // Unlike M2C_CH_PET_TROOP_GET, opened_troop_id is field 1 here and is exposed
                    // as int?, so an unset value reads as null instead of throwing.
                    pbfldif = new CPBFieldInfo(1, "opened_troop_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    M2C_CH_PET_TROOP_OTHER_UPDATE.gs_PBMsgInfo.AddFldInfo(pbfldif);

                    pbfldif = new CPBFieldInfo(2, "opened_assist_troop_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    M2C_CH_PET_TROOP_OTHER_UPDATE.gs_PBMsgInfo.AddFldInfo(pbfldif);


                    M2C_CH_PET_TROOP_OTHER_UPDATE.gs_PBMsgInfo.AddFldInfoFinished();
                }
                return M2C_CH_PET_TROOP_OTHER_UPDATE.gs_PBMsgInfo;
            }



            /// <summary>
            /// Both getters return null until their setters run.
            /// </summary>
            public M2C_CH_PET_TROOP_OTHER_UPDATE()
            {
            }

            /// <summary>
            /// 当前打开的编组
            /// </summary>

            public int? opened_troop_id
            {
                get
                {
                    // Check HasValue before treating this as a troop number; null comes back
                    // whenever the field was not set.
                    return this._opened_troop_id;
                }
                set
                {
                    this._opened_troop_id = value;
                }
            }
            /// <summary>
            /// 当前打开的助阵编组（null表示说明没有开启觉醒位）
            /// </summary>

            public int? opened_assist_troop_id
            {
                get
                {
                    return this._opened_assist_troop_id;
                }
                set
                {
                    this._opened_assist_troop_id = value;
                }
            }          
        }

        //战宠编组 (对应损耗最小的协议类型是: PBByteArray)
        public class M2C_CH_PET_TROOP_UPDATE : IPBData
        {
            /// <summary>
            /// Cache for this message only; it is not shared with the two SET messages despite
            /// their identical fields.
            /// </summary>
            private static CPBMessageInfo gs_PBMsgInfo;


            /// <summary>
            /// 变更的编组id
            /// </summary>

            private byte?               _troop_id  = null;

            /// <summary>
            /// 战宠id
            /// </summary>

            private int?               _ch_pet_id  = null;

            /// <summary>
            /// Builds a two-field schema, troop_id as field 1 and ch_pet_id as field 2, on the
            /// first call only.
            /// </summary>
            static public CPBMessageInfo GetPBMsgInfo()
            {
                if (M2C_CH_PET_TROOP_UPDATE.gs_PBMsgInfo == null)
                {
                    M2C_CH_PET_TROOP_UPDATE.gs_PBMsgInfo = new CPBMessageInfo();

                    M2C_CH_PET_TROOP_UPDATE.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
                    M2C_CH_PET_TROOP_UPDATE.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_TROOP_UPDATE";
                    M2C_CH_PET_TROOP_UPDATE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_TROOP_UPDATE);
                    CPBFieldInfo pbfldif;

                    // Described as typeof(byte) with PBDT_UINT8, so a caller holding an int troop
                    // id, such as opened_troop_id from M2C_CH_PET_TROOP_GET, must cast it; (byte)3
                    // stays 3, while 256 becomes 0 in an unchecked context.
                    pbfldif = new CPBFieldInfo(1, "troop_id", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    M2C_CH_PET_TROOP_UPDATE.gs_PBMsgInfo.AddFldInfo(pbfldif);

                    pbfldif = new CPBFieldInfo(2, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    M2C_CH_PET_TROOP_UPDATE.gs_PBMsgInfo.AddFldInfo(pbfldif);


                    M2C_CH_PET_TROOP_UPDATE.gs_PBMsgInfo.AddFldInfoFinished();
                }
                return M2C_CH_PET_TROOP_UPDATE.gs_PBMsgInfo;
            }



            /// <summary>
            /// Both fields start null, and each getter below throws until its setter has run.
            /// </summary>
            public M2C_CH_PET_TROOP_UPDATE()
            {
            }

            /// <summary>
            /// 变更的编组id
            /// </summary>

            public byte troop_id
            {
                get
                {
                    // .Value throws InvalidOperationException when troop_id was never set.
                    return this._troop_id.Value;
                }
                set
                {
                    this._troop_id = value;
                }
            }

            /// <summary>
            /// 战宠id
            /// </summary>

            public int ch_pet_id
            {
                get
                {
                    // Same rule as troop_id: reading before a value is stored throws.
                    return this._ch_pet_id.Value;
                }
                set
                {
                    this._ch_pet_id = value;
                }
            }
        }

        //战宠编组 (对应损耗最小的协议类型是: PBByteArray)
        public class C2M_CH_PET_TROOP_SET : IPBData
        {
            /// <summary>
            /// Per-class schema cache, filled on the first GetPBMsgInfo call.
            /// </summary>
            private static CPBMessageInfo gs_PBMsgInfo;

            /// <summary>
            /// 变更的编组id
            /// </summary>

            private byte? _troop_id = null;

            /// <summary>
            /// 战宠id
            /// </summary>
            private int? _ch_pet_id = null;

            /// <summary>
            /// Same field numbers, names, flags and types as M2C_CH_PET_TROOP_UPDATE and
            /// M2C_CH_PET_TROOP_SET; only the message name and the recorded class type differ.
            /// </summary>
            static public CPBMessageInfo GetPBMsgInfo()
            {
                if (C2M_CH_PET_TROOP_SET.gs_PBMsgInfo == null)
                {
                    C2M_CH_PET_TROOP_SET.gs_PBMsgInfo = new CPBMessageInfo();

                    C2M_CH_PET_TROOP_SET.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
                    C2M_CH_PET_TROOP_SET.gs_PBMsgInfo.strMsgName = "C2M_CH_PET_TROOP_SET";
                    C2M_CH_PET_TROOP_SET.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_TROOP_SET);
                    CPBFieldInfo pbfldif;

                    // A troop id fits in one byte on the wire as PBDT_UINT8, so values above 255
                    // cannot be expressed in this message.
                    pbfldif = new CPBFieldInfo(1, "troop_id", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    C2M_CH_PET_TROOP_SET.gs_PBMsgInfo.AddFldInfo(pbfldif);

                    pbfldif = new CPBFieldInfo(2, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    C2M_CH_PET_TROOP_SET.gs_PBMsgInfo.AddFldInfo(pbfldif);

                    // Must follow the two AddFldInfo calls so that both fields are part of the
                    // finished schema.
                    C2M_CH_PET_TROOP_SET.gs_PBMsgInfo.AddFldInfoFinished();
                }
                return C2M_CH_PET_TROOP_SET.gs_PBMsgInfo;
            }

            /// <summary>
            /// Set both troop_id and ch_pet_id before anything reads them, since each getter uses
            /// .Value.
            /// </summary>
            public C2M_CH_PET_TROOP_SET()
            {
            }

            /// <summary>
            /// 变更的编组id
            /// </summary>

            public byte troop_id
            {
                get
                {
                    return this._troop_id.Value;
                }
                set
                {
                    // The setter takes only a byte, so wider ids need an explicit cast at the call
                    // site.
                    this._troop_id = value;
                }
            }

            /// <summary>
            /// 战宠id
            /// </summary>

            public int ch_pet_id
            {
                get
                {
                    return this._ch_pet_id.Value;
                }
                set
                {
                    // Stores the id as given; no range check is made here.
                    this._ch_pet_id = value;
                }
            }
        }

        //战宠编组 (对应损耗最小的协议类型是: PBByteArray)
        public class M2C_CH_PET_TROOP_SET : IPBData
        {
            /// <summary>
            /// Its own cache, separate from C2M_CH_PET_TROOP_SET even though the fields match.
            /// </summary>
            private static CPBMessageInfo gs_PBMsgInfo;


            /// <summary>
            /// 变更的编组id
            /// </summary>

            private byte?               _troop_id  = null;

            /// <summary>
            /// 战宠id
            /// </summary>

            private int?               _ch_pet_id  = null;

            /// <summary>
            /// Builds the same two-field layout as C2M_CH_PET_TROOP_SET under the name
            /// M2C_CH_PET_TROOP_SET.
            /// </summary>
            static public CPBMessageInfo GetPBMsgInfo()
            {
                if (M2C_CH_PET_TROOP_SET.gs_PBMsgInfo == null)
                {
                    M2C_CH_PET_TROOP_SET.gs_PBMsgInfo = new CPBMessageInfo();

                    M2C_CH_PET_TROOP_SET.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
                    M2C_CH_PET_TROOP_SET.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_TROOP_SET";
                    // The recorded type must be this class so the schema points back at
                    // M2C_CH_PET_TROOP_SET rather than the C2M class with the same fields.
                    M2C_CH_PET_TROOP_SET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_TROOP_SET);
                    CPBFieldInfo pbfldif;

                    pbfldif = new CPBFieldInfo(1, "troop_id", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    M2C_CH_PET_TROOP_SET.gs_PBMsgInfo.AddFldInfo(pbfldif);

                    pbfldif = new CPBFieldInfo(2, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    M2C_CH_PET_TROOP_SET.gs_PBMsgInfo.AddFldInfo(pbfldif);

                    M2C_CH_PET_TROOP_SET.gs_PBMsgInfo.AddFldInfoFinished();
                }
                return M2C_CH_PET_TROOP_SET.gs_PBMsgInfo;
            }



            /// <summary>
            /// Fields start null, so reading troop_id or ch_pet_id before setting them throws.
            /// </summary>
            public M2C_CH_PET_TROOP_SET()
            {
            }

            /// <summary>
            /// 变更的编组id
            /// </summary>

            public byte troop_id
            {
                get
                {
                    // Throws InvalidOperationException if the message carries no troop_id.
                    return this._troop_id.Value;
                }
                set
                {
                    this._troop_id = value;
                }
            }

            /// <summary>
            /// 战宠id
            /// </summary>

            public int ch_pet_id
            {
                get
                {
                    // Throws the same way when ch_pet_id is unset.
                    return this._ch_pet_id.Value;
                }
                set
                {
                    this._ch_pet_id = value;
                }
            }
        }

        //战宠编组 (对应损耗最小的协议类型是: PBByteArray)
        public class C2M_CH_PET_TROOP_OPEN : IPBData
        {
            /// <summary>
            /// Cache for this single-field schema.
            /// </summary>
            private static CPBMessageInfo gs_PBMsgInfo;


            /// <summary>
            /// 打开的战宠编组列表 0:基础编组，>=1：队伍
            /// </summary>

            private byte?               _troop_id  = null;

            /// <summary>
            /// Describes one field, troop_id as field 1, with the same byte and PBDT_UINT8 pairing
            /// as the other troop_id fields.
            /// </summary>
            static public CPBMessageInfo GetPBMsgInfo()
            {
                if (C2M_CH_PET_TROOP_OPEN.gs_PBMsgInfo == null)
                {
                    C2M_CH_PET_TROOP_OPEN.gs_PBMsgInfo = new CPBMessageInfo();

                    C2M_CH_PET_TROOP_OPEN.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
                    C2M_CH_PET_TROOP_OPEN.gs_PBMsgInfo.strMsgName = "C2M_CH_PET_TROOP_OPEN";
                    C2M_CH_PET_TROOP_OPEN.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_TROOP_OPEN);
                    CPBFieldInfo pbfldif;

                    // The second flag is false, matching the getter below that requires a value.
                    pbfldif = new CPBFieldInfo(1, "troop_id", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    C2M_CH_PET_TROOP_OPEN.gs_PBMsgInfo.AddFldInfo(pbfldif);


                    C2M_CH_PET_TROOP_OPEN.gs_PBMsgInfo.AddFldInfoFinished();
                }
                return C2M_CH_PET_TROOP_OPEN.gs_PBMsgInfo;
            }



            /// <summary>
            /// troop_id starts null, and reading it before setting it throws.
            /// </summary>
            public C2M_CH_PET_TROOP_OPEN()
            {
            }

            /// <summary>
            /// 打开的战宠编组列表 0:基础编组，>=1：队伍
            /// </summary>

            public byte troop_id
            {
                get
                {
                    return this._troop_id.Value;
                }
                set
                {
                    // Takes a byte, so troop id 0 and ids up to 255 can be sent; larger ones must
                    // be cast first.
                    this._troop_id = value;
                }
            }
        }

        //战宠编组 (对应损耗最小的协议类型是: PBByteArray)
        public class M2C_CH_PET_TROOP_OPEN : IPBData
        {
            /// <summary>
            /// Cache for the M2C_CH_PET_TROOP_OPEN schema, separate from C2M_CH_PET_TROOP_OPEN.
            /// </summary>
            private static CPBMessageInfo gs_PBMsgInfo;


            /// <summary>
            /// 打开的战宠编组列表 0:基础编组，1：队伍1
            /// </summary>

            private byte?               _troop_id  = null;

            /// <summary>
            /// Same one-field layout as C2M_CH_PET_TROOP_OPEN, registered under this class's own
            /// name and type.
            /// </summary>
            static public CPBMessageInfo GetPBMsgInfo()
            {
                if (M2C_CH_PET_TROOP_OPEN.gs_PBMsgInfo == null)
                {
                    M2C_CH_PET_TROOP_OPEN.gs_PBMsgInfo = new CPBMessageInfo();

                    M2C_CH_PET_TROOP_OPEN.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
                    M2C_CH_PET_TROOP_OPEN.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_TROOP_OPEN";
                    M2C_CH_PET_TROOP_OPEN.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_TROOP_OPEN);
                    CPBFieldInfo pbfldif;

                    // Field 1 again, described as a byte sent as PBDT_UINT8.
                    pbfldif = new CPBFieldInfo(1, "troop_id", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    M2C_CH_PET_TROOP_OPEN.gs_PBMsgInfo.AddFldInfo(pbfldif);


                    M2C_CH_PET_TROOP_OPEN.gs_PBMsgInfo.AddFldInfoFinished();
                }
                return M2C_CH_PET_TROOP_OPEN.gs_PBMsgInfo;
            }



            /// <summary>
            /// Leaves troop_id null until it is set.
            /// </summary>
            public M2C_CH_PET_TROOP_OPEN()
            {
            }

            /// <summary>
            /// 打开的战宠编组列表 0:基础编组，1：队伍1
            /// </summary>

            public byte troop_id
            {
                get
                {
                    // Throws InvalidOperationException when troop_id was never filled in, so set
                    // it before any read.
                    return this._troop_id.Value;
                }
                set
                {
                    this._troop_id = value;
                }
            }
        }
}
