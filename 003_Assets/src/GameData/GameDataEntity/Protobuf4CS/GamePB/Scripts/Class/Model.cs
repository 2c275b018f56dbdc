/*
 * Defines serializable message classes in the PackTollgate namespace, in pairs whose names begin
 * C2M and M2C, plus TollgateTimes, which M2C_TOLLGATE_TIMES nests. Each class keeps its values in
 * private backing fields and exposes a static descriptor from GetPBMsgInfo. The descriptor names
 * the package "GamePB", the message name and the type to create, and holds one CPBFieldInfo per
 * field with its tag number, CLR type and wire data type. Each descriptor is built on the first
 * call and cached in a static field, so every instance of that class shares it. Properties typed
 * int or byte read Nullable.Value, while the short? properties can report absence as null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using PBBase;

namespace PackTollgate
{
    /// <summary>
    /// Carries a chapter id (tag 1, int32) and an order_by byte (tag 2, uint8).
    /// </summary>
    public class C2M_TOLLGATE_CHAPTER_REWARD_FETCH : IPBData
    {
        /// <summary>
        /// Cached descriptor for this class, null until GetPBMsgInfo first runs; one copy serves
        /// all instances.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Nullable backing fields record whether a value was ever assigned, even though the public
        /// properties expose plain int and byte.
        /// </summary>
        private int? _chapter_id;
        private byte? _order_by;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_TOLLGATE_CHAPTER_REWARD_FETCH()
        {
        }

        /// <summary>
        /// Builds the descriptor once and returns the cached object on every later call. Fields are
        /// added in tag order (1, then 2), and AddFldInfoFinished is called only after the last
        /// AddFldInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo fieldInfo = null;
                if (gs_PBMsgInfo == null)
                {
                    gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = "GamePB";
                    gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_CHAPTER_REWARD_FETCH";
                    gs_PBMsgInfo.tpCreateMsg = typeof(global::PackTollgate.C2M_TOLLGATE_CHAPTER_REWARD_FETCH);
                    // The arguments are the tag number, field name, two flags, nested message
                    // descriptor (null for scalars), CLR type and wire data type. Both flags are
                    // false here; the second flag is true only for the fields whose properties are
                    // nullable or lists.
                    fieldInfo = new global::PBBase.CPBFieldInfo(1, "chapter_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    fieldInfo = new global::PBBase.CPBFieldInfo(2, "order_by", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Reading this before any assignment throws InvalidOperationException, because the getter
        /// calls Value on an empty int?.
        /// </summary>
        public int chapter_id
        {
            get { return _chapter_id.Value;  }
            set { _chapter_id = value; }
        }

        /// <summary>
        /// Same rule as chapter_id: an unset order_by throws on read, so assign it before reading.
        /// </summary>
        public byte order_by
        {
            get { return _order_by.Value;  }
            set { _order_by = value; }
        }
    }


    /// <summary>
    /// Holds only chapter_id (tag 1, int32), declared the same way as in the C2M class above.
    /// </summary>
    public class M2C_TOLLGATE_CHAPTER_REWARD_FETCH : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _chapter_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TOLLGATE_CHAPTER_REWARD_FETCH()
        {
        }

        /// <summary>
        /// Same lazy, cached build as the other classes, with a single int32 field at tag 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo fieldInfo = null;
                if (gs_PBMsgInfo == null)
                {
                    gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = "GamePB";
                    gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_CHAPTER_REWARD_FETCH";
                    gs_PBMsgInfo.tpCreateMsg = typeof(global::PackTollgate.M2C_TOLLGATE_CHAPTER_REWARD_FETCH);
                    fieldInfo = new global::PBBase.CPBFieldInfo(1, "chapter_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Throws if read before a value is assigned.
        /// </summary>
        public int chapter_id
        {
            get { return _chapter_id.Value;  }
            set { _chapter_id = value; }
        }
    }


    /// <summary>
    /// One record of a parent scene id with two optional counters; it is serialized on its own and
    /// as the element type of the list in M2C_TOLLGATE_TIMES.
    /// </summary>
    public class TollgateTimes : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// parent_scene_id is exposed as non-nullable and throws if unset, while the two short
        /// counters stay nullable all the way out.
        /// </summary>
        private int? _parent_scene_id;
        private short? _times_total;
        private short? _times_used;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TollgateTimes()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo fieldInfo = null;
                if (gs_PBMsgInfo == null)
                {
                    gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = "GamePB";
                    gs_PBMsgInfo.strMsgName = "TollgateTimes";
                    gs_PBMsgInfo.tpCreateMsg = typeof(global::PackTollgate.TollgateTimes);
                    fieldInfo = new global::PBBase.CPBFieldInfo(1, "parent_scene_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    // The second flag is true here and for times_used, matching the short?
                    // properties that can be left null.
                    fieldInfo = new global::PBBase.CPBFieldInfo(2, "times_total", false, true, null, typeof(short), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    fieldInfo = new global::PBBase.CPBFieldInfo(3, "times_used", false, true, null, typeof(short), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Throws InvalidOperationException on read if never set.
        /// </summary>
        public int parent_scene_id
        {
            get { return _parent_scene_id.Value;  }
            set { _parent_scene_id = value; }
        }

        /// <summary>
        /// Returns null when the total was never assigned, so callers must check HasValue rather
        /// than assume zero.
        /// </summary>
        public short? times_total
        {
            get { return _times_total;  }
            set { _times_total = value; }
        }

        /// <summary>
        /// Null when unset, the same as times_total.
        /// </summary>
        public short? times_used
        {
            get { return _times_used;  }
            set { _times_used = value; }
        }
    }


    /// <summary>
    /// Carries a list of parent scene ids, encoded as tag 1 with int32 elements.
    /// </summary>
    public class C2M_TOLLGATE_TIMES : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Starts as an empty list, so a new message can be filled with Add without first assigning
        /// the property.
        /// </summary>
        private List<int> _arr_parent_scene_id = new List<int>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_TOLLGATE_TIMES()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo fieldInfo = null;
                if (gs_PBMsgInfo == null)
                {
                    gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = "GamePB";
                    gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_TIMES";
                    gs_PBMsgInfo.tpCreateMsg = typeof(global::PackTollgate.C2M_TOLLGATE_TIMES);
                    // Both flags are true for this list field. The CLR type is List<int>, while
                    // the data type gives the element encoding, int32.
                    fieldInfo = new global::PBBase.CPBFieldInfo(1, "arr_parent_scene_id", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }
            return gs_PBMsgInfo;
        }

        public List<int> arr_parent_scene_id
        {
            get { return _arr_parent_scene_id;  }
            // The setter replaces the whole list and accepts any reference, including null; the
            // empty default is lost once it is replaced.
            set { _arr_parent_scene_id = value; }
        }
    }


    /// <summary>
    /// Returns a list of TollgateTimes records, one element per entry in the list.
    /// </summary>
    public class M2C_TOLLGATE_TIMES : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Initialized empty, so reading the list on a fresh message gives zero entries instead of
        /// null.
        /// </summary>
        private List<TollgateTimes> _arr_tollgate_times = new List<TollgateTimes>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TOLLGATE_TIMES()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo fieldInfo = null;
                if (gs_PBMsgInfo == null)
                {
                    gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = "GamePB";
                    gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_TIMES";
                    gs_PBMsgInfo.tpCreateMsg = typeof(global::PackTollgate.M2C_TOLLGATE_TIMES);
                    // Unlike the scalar fields, this passes TollgateTimes.GetPBMsgInfo() as the
                    // nested descriptor and uses the PBDT_MESSAGE data type, so building this
                    // descriptor also builds and caches the TollgateTimes one first.
                    fieldInfo = new global::PBBase.CPBFieldInfo(1, "arr_tollgate_times", true, true, global::PackTollgate.TollgateTimes.GetPBMsgInfo(), typeof(System.Collections.Generic.List<TollgateTimes>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }
            return gs_PBMsgInfo;
        }

        public List<TollgateTimes> arr_tollgate_times
        {
            // Returns the live list, so changes to it alter this message directly.
            get { return _arr_tollgate_times;  }
            set { _arr_tollgate_times = value; }
        }
    }


    /// <summary>
    /// Has the same three fields, tags and types as TollgateTimes, but is registered as a separate
    /// top-level message named M2C_TOLLGATE_TIMES_UPDATE.
    /// </summary>
    public class M2C_TOLLGATE_TIMES_UPDATE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _parent_scene_id;
        private short? _times_total;
        private short? _times_used;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TOLLGATE_TIMES_UPDATE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo fieldInfo = null;
                if (gs_PBMsgInfo == null)
                {
                    gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = "GamePB";
                    gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_TIMES_UPDATE";
                    gs_PBMsgInfo.tpCreateMsg = typeof(global::PackTollgate.M2C_TOLLGATE_TIMES_UPDATE);
                    fieldInfo = new global::PBBase.CPBFieldInfo(1, "parent_scene_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    // As in TollgateTimes, both counters carry the second flag set and are typed
                    // short with the int16 data type.
                    fieldInfo = new global::PBBase.CPBFieldInfo(2, "times_total", false, true, null, typeof(short), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    fieldInfo = new global::PBBase.CPBFieldInfo(3, "times_used", false, true, null, typeof(short), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Throws if read before parent_scene_id is assigned.
        /// </summary>
        public int parent_scene_id
        {
            get { return _parent_scene_id.Value;  }
            set { _parent_scene_id = value; }
        }

        /// <summary>
        /// Null means the total was not set in this update.
        /// </summary>
        public short? times_total
        {
            get { return _times_total;  }
            set { _times_total = value; }
        }

        /// <summary>
        /// Null means the used count was not set in this update; it is kept apart from times_total.
        /// </summary>
        public short? times_used
        {
            get { return _times_used;  }
            set { _times_used = value; }
        }
    }
}
