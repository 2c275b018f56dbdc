/*
 * Defines message data classes that implement IPBData, each keeping its fields in nullable backing
 * values exposed through non-nullable properties. Each class also has a static GetPBMsgInfo that
 * builds a CPBMessageInfo once, describing the package name, the message name, the class type, and
 * each field's number, CLR type and PBMSG_DATATYPE. The descriptor is built on the first call, and
 * that same instance is returned on every later call. Its field list is registered in field-number
 * order and closed with AddFldInfoFinished before any caller receives it. All classes pass the
 * same argument for the package name.
 */
using System;
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using PBBase;
namespace PackHorse
{
    /// <summary>
    /// Carries two fields: a byte registered as field 1 and an int registered as field 2. The
    /// descriptor built in GetPBMsgInfo must keep those numbers and types in step with the
    /// properties below.
    /// </summary>
    public class M2C_CH_HORSE_SPPED_UPGRADE : IPBData
    {
        /// <summary>
        /// Reading this before it has been set, for example on a fresh instance, throws
        /// InvalidOperationException, because the getter reads Nullable.Value of a field that
        /// starts as null.
        /// </summary>
        public byte baoji_multi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _baoji_multi.Value; }
            // Assigning any value, including 0, marks the field as present, and no property here
            // returns it to null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _baoji_multi = value; }
        }
        public int add_exp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _add_exp.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _add_exp = value; }
        }

        /// <summary>
        /// The backing fields are already null from their initializers when this call runs, since
        /// field initializers execute before the constructor body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_HORSE_SPPED_UPGRADE()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        /// <summary>
        /// Returns the cached descriptor for this message, creating and filling it only on the
        /// first call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            {
                // Null means nothing has been built yet; once assigned, the descriptor is never
                // replaced, so later calls go straight to the return.
                if (gs_PBMsgInfo == null)
                {
                    {
                        gs_PBMsgInfo = new CPBMessageInfo();
                        // Every class in this file passes this same package argument, while the
                        // message name argument differs per class.
                        gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                        gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111900);
                        // Records this class as the type the descriptor belongs to.
                        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_SPPED_UPGRADE);
                        // Field 1 maps the byte property to PBDT_UINT8, so its range is 0 to 255.
                        // The CLR type and the data type constant are passed together and must
                        // agree.
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(45480), (bool)false, (bool)false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false));
                        // Field 2 is an Int32 mapped to PBDT_INT32, matching the int type of
                        // add_exp.
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100812), (bool)false, (bool)false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                        // Called after the last AddFldInfo, so the field list is complete before
                        // the descriptor is first returned.
                        gs_PBMsgInfo.AddFldInfoFinished();
                    }
                }
                // The same reference is handed to every caller, so a change one caller makes to it
                // is seen by all later callers.
                return gs_PBMsgInfo;
            }
        }
        /// <summary>
        /// Each class in this file declares its own static of this name, so the cached descriptors
        /// never overlap between message types.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// Nullable so an unset field can be told apart from one set to 0.
        /// </summary>
        byte? _baoji_multi = null;
        int? _add_exp = null;
    }
    /// <summary>
    /// Holds two int fields, numbered 1 and 2, with the same field name arguments and types as
    /// M2C_CH_HORSE_SKIN_DRESS; only the message name argument differs.
    /// </summary>
    public class C2M_CH_HORSE_SKIN_DRESS : IPBData
    {
        public int ch_equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ch_equip_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ch_equip_id = value; }
        }
        public int equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _equip_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _equip_id = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_HORSE_SKIN_DRESS()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            {
                if (gs_PBMsgInfo == null)
                {
                    {
                        gs_PBMsgInfo = new CPBMessageInfo();
                        gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                        gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111956);
                        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_SKIN_DRESS);
                        // Field numbers 1 and 2 are given in ascending order, the same order as
                        // the properties above. The name arguments are the ones reused in
                        // M2C_CH_HORSE_SKIN_DRESS.
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21890), (bool)false, (bool)false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), (bool)false, (bool)false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                        gs_PBMsgInfo.AddFldInfoFinished();
                    }
                }
                return gs_PBMsgInfo;
            }
        }
        static CPBMessageInfo gs_PBMsgInfo = null;

        int? _ch_equip_id = null;
        int? _equip_id = null;
    }
    /// <summary>
    /// Mirrors C2M_CH_HORSE_SKIN_DRESS field for field: same numbers, name arguments, CLR types and
    /// data types. It has its own message name argument and its own cached descriptor.
    /// </summary>
    public class M2C_CH_HORSE_SKIN_DRESS : IPBData
    {
        public int ch_equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ch_equip_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ch_equip_id = value; }
        }
        public int equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _equip_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _equip_id = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_HORSE_SKIN_DRESS()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            {
                if (gs_PBMsgInfo == null)
                {
                    {
                        gs_PBMsgInfo = new CPBMessageInfo();
                        gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                        gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(112006);
                        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_SKIN_DRESS);
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21890), (bool)false, (bool)false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), (bool)false, (bool)false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                        gs_PBMsgInfo.AddFldInfoFinished();
                    }
                }
                return gs_PBMsgInfo;
            }
        }
        static CPBMessageInfo gs_PBMsgInfo = null;

        int? _ch_equip_id = null;
        int? _equip_id = null;
    }
    /// <summary>
    /// Has a single int field, show_equip_id, registered as field number 1.
    /// </summary>
    public class C2M_CH_HORSE_SKIN_SET : IPBData
    {
        public int show_equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _show_equip_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _show_equip_id = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_HORSE_SKIN_SET()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            {
                if (gs_PBMsgInfo == null)
                {
                    {
                        gs_PBMsgInfo = new CPBMessageInfo();
                        gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                        gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(112056);
                        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_SKIN_SET);
                        // M2C_CH_HORSE_SKIN_SET passes this same name argument for its field 1, so
                        // the two classes describe an identically shaped field.
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(112102), (bool)false, (bool)false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                        gs_PBMsgInfo.AddFldInfoFinished();
                    }
                }
                return gs_PBMsgInfo;
            }
        }
        static CPBMessageInfo gs_PBMsgInfo = null;

        int? _show_equip_id = null;
    }
    /// <summary>
    /// Same single-field layout as C2M_CH_HORSE_SKIN_SET, with a different message name argument.
    /// </summary>
    public class M2C_CH_HORSE_SKIN_SET : IPBData
    {
        public int show_equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _show_equip_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _show_equip_id = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_HORSE_SKIN_SET()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            {
                if (gs_PBMsgInfo == null)
                {
                    {
                        gs_PBMsgInfo = new CPBMessageInfo();
                        gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                        gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(112132);
                        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_SKIN_SET);
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(112102), (bool)false, (bool)false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                        gs_PBMsgInfo.AddFldInfoFinished();
                    }
                }
                return gs_PBMsgInfo;
            }
        }
        static CPBMessageInfo gs_PBMsgInfo = null;

        int? _show_equip_id = null;
    }
    /// <summary>
    /// Carries three fields: two ints numbered 1 and 2, and a byte numbered 3.
    /// </summary>
    public class C2M_CH_HORSE_XUNHUA : IPBData
    {
        public int horse_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _horse_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _horse_id = value; }
        }
        public int sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sort_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _sort_id = value; }
        }
        /// <summary>
        /// As a byte, xunhua_times holds 0 to 255, and assigning a non-constant int to it needs an
        /// explicit cast. The descriptor registers it as PBDT_UINT8.
        /// </summary>
        public byte xunhua_times
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _xunhua_times.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xunhua_times = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_HORSE_XUNHUA()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            {
                if (gs_PBMsgInfo == null)
                {
                    {
                        gs_PBMsgInfo = new CPBMessageInfo();
                        gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                        gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(112178);
                        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_XUNHUA);
                        // Fields 1 and 2 are Int32 with PBDT_INT32, matching the int properties
                        // horse_id and sort_id in that order.
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100720), (bool)false, (bool)false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), (bool)false, (bool)false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                        // Only the third field is byte-typed, and its System.Byte and PBDT_UINT8
                        // arguments mirror the property declared as byte.
                        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo((int)3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(112220), (bool)false, (bool)false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false));
                        gs_PBMsgInfo.AddFldInfoFinished();
                    }
                }
                return gs_PBMsgInfo;
            }
        }
        static CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// All three start null, so each getter throws until its own property has been assigned;
        /// setting one leaves the others unset.
        /// </summary>
        int? _horse_id = null;
        int? _sort_id = null;
        byte? _xunhua_times = null;
    }
}
