/*
 * Defines the PackHHJTollgate message classes, each pairing plain properties with a static
 * descriptor that lists its fields for the PBBase layer. Every class builds its CPBMessageInfo
 * lazily in GetPBMsgInfo, caches it in a static field, and reuses it on later calls. The
 * descriptor holds a package name, a message name, the CLR type, and one CPBFieldInfo per
 * property. AddFldInfoFinished closes each descriptor after its fields are added.
 * M2C_HHJ_TOLLGATE_INFO_GET embeds HHJTollgate, so its descriptor pulls in HHJTollgate's. Scalar
 * values sit in nullable backing fields, so an unset value stays null until a setter runs.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using PBBase;
namespace PackHHJTollgate
{
    //------------------------------------------------------------------------------------------
    public class HHJTollgate : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every HHJTollgate instance; it stays null until the first GetPBMsgInfo call
        /// fills it, and later calls return this same object.
        /// </summary>
        static private global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable so "never set" can be told apart from 0; the public scene_id property hides
        /// this and throws on read while null.
        /// </summary>
        private int? _scene_id;
        /// <summary>
        /// Both Hashtable fields start null and are only replaced through their setters; this class
        /// never allocates a table itself.
        /// </summary>
        private Hashtable _drop_equips;
        private Hashtable _reward_equips;
        /// <summary>
        /// Unlike the other scalars, this stays nullable through its public property as well, so
        /// callers see null instead of an exception when it is unset.
        /// </summary>
        private byte? _is_finished;

        /// <summary>
        /// The constructor sets nothing, so a new instance has every backing field null. Any field
        /// a sender needs must be assigned before the object is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HHJTollgate()
        {
        }

        /// <summary>
        /// Builds the descriptor at most once per run through this check. Descriptors of other
        /// classes that embed HHJTollgate call this method and receive the same cached instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Later calls skip the whole block and return the instance built the first time, so
            // edits to the field list below take effect only on a fresh start.
            if (gs_PBMsgInfo == null)
            {
                // The static field is assigned before any field info is added. The object becomes
                // reachable through gs_PBMsgInfo while it is still being filled.
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = (string)(@"PackHHJTollgate");
                gs_PBMsgInfo.strMsgName = (string)(@"HHJTollgate");
                // Records which CLR type this descriptor belongs to, next to the package and
                // message name strings set just above.
                gs_PBMsgInfo.tpCreateMsg = typeof(HHJTollgate);

                {
                    // Field id 1; ids in this message run 1 to 4 and each is used once. The name
                    // string matches the property spelling below, but renaming the property does
                    // not change this string.
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             1,    //Id
                                                             (string)(@"scene_id"),    //Name
                                                             false,
                                                             false,
                                                             null,
                                                             typeof(int),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                                             false,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                {
                    // Differs from scene_id in two boolean arguments (the fourth and eighth are
                    // true here). The declared type is Hashtable, while the data type constant is
                    // INT32; what the flags and that pairing mean is decided inside CPBFieldInfo.
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             2,    //Id
                                                             (string)(@"drop_equips"),    //Name
                                                             false,
                                                             true,
                                                             null,
                                                             typeof(Hashtable),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                                             true,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                {
                    // Built with exactly the same arguments as drop_equips except for id 3 and the
                    // name, so both tables are described identically.
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             3,    //Id
                                                             (string)(@"reward_equips"),    //Name
                                                             false,
                                                             true,
                                                             null,
                                                             typeof(Hashtable),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                                             true,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                {
                    // Declared as byte with the UINT8 data type, matching the byte? backing field;
                    // it shares drop_equips' fourth flag but not its eighth.
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             4,    //Id
                                                             (string)(@"is_finished"),    //Name
                                                             false,
                                                             true,
                                                             null,
                                                             typeof(byte),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
                                                             false,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                // Called after all four AddFldInfo calls, so the descriptor is closed only once
                // its full field list is in place.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Reading before any assignment casts a null int? to int and throws
        /// InvalidOperationException. Example: after scene_id = 7 the getter returns 7, while on a
        /// new instance it throws.
        /// </summary>
        public int scene_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (int)_scene_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _scene_id = value;
            }
        }
        /// <summary>
        /// Returns whatever reference was stored, null included, so callers must check for null
        /// before indexing the table.
        /// </summary>
        public Hashtable drop_equips
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Hashtable)_drop_equips;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _drop_equips = value;
            }
        }
        /// <summary>
        /// Same behaviour as drop_equips: it returns the stored reference with no copy and gives
        /// null when nothing was set.
        /// </summary>
        public Hashtable reward_equips
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Hashtable)_reward_equips;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _reward_equips = value;
            }
        }
        /// <summary>
        /// Assigning null here returns the field to the unset state. Example: is_finished = 1 then
        /// is_finished = null leaves _is_finished null again.
        /// </summary>
        public byte? is_finished
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _is_finished;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_finished = value;
            }
        }
    }

    //------------------------------------------------------------------------------------------
    public class C2M_HHJ_TOLLGATE_INFO_GET : PBBase.IPBData
    {
        /// <summary>
        /// Each message class owns its own static descriptor, so this one is separate from
        /// HHJTollgate's even though both describe a scene_id field.
        /// </summary>
        static private global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _scene_id;

        /// <summary>
        /// The empty constructor leaves _scene_id null, so the scene_id getter throws until it is
        /// assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_HHJ_TOLLGATE_INFO_GET()
        {
        }

        /// <summary>
        /// Same lazy pattern as HHJTollgate.GetPBMsgInfo, with one INT32 field at id 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = (string)(@"PackHHJTollgate");
                gs_PBMsgInfo.strMsgName = (string)(@"C2M_HHJ_TOLLGATE_INFO_GET");
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_HHJ_TOLLGATE_INFO_GET);

                {
                    // Its arguments are identical to HHJTollgate's scene_id entry, including both
                    // leading flags set to false.
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             1,    //Id
                                                             (string)(@"scene_id"),    //Name
                                                             false,
                                                             false,
                                                             null,
                                                             typeof(int),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                                             false,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                // Called after the single AddFldInfo, closing a descriptor that holds one field.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Same contract as HHJTollgate.scene_id: reading before any assignment throws
        /// InvalidOperationException.
        /// </summary>
        public int scene_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (int)_scene_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _scene_id = value;
            }
        }
    }

    //------------------------------------------------------------------------------------------
    public class M2C_HHJ_TOLLGATE_INFO_GET : PBBase.IPBData
    {
        /// <summary>
        /// Filled on first GetPBMsgInfo call; building it also forces HHJTollgate's descriptor to
        /// exist.
        /// </summary>
        static private global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Holds a whole HHJTollgate object by reference; it is null until assigned.
        /// </summary>
        private HHJTollgate _tollgate_info;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_HHJ_TOLLGATE_INFO_GET()
        {
        }

        /// <summary>
        /// The only method here whose descriptor depends on another class's descriptor, so
        /// HHJTollgate's block always runs first, on the first call of either method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = (string)(@"PackHHJTollgate");
                gs_PBMsgInfo.strMsgName = (string)(@"M2C_HHJ_TOLLGATE_INFO_GET");
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_HHJ_TOLLGATE_INFO_GET);

                {
                    // Unlike scalar fields, this passes HHJTollgate.GetPBMsgInfo() as the fifth
                    // argument and uses the MESSAGE data type. A nested field needs the inner
                    // descriptor supplied here, where the scalar fields pass null.
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             1,    //Id
                                                             (string)(@"tollgate_info"),    //Name
                                                             false,
                                                             false,
                                                             HHJTollgate.GetPBMsgInfo(),
                                                             typeof(HHJTollgate),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,
                                                             false,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The getter performs no copy. Changing properties on the returned HHJTollgate changes the
        /// object this message holds.
        /// </summary>
        public HHJTollgate tollgate_info
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (HHJTollgate)_tollgate_info;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _tollgate_info = value;
            }
        }
    }

    //------------------------------------------------------------------------------------------
    public class C2M_HHJ_TOLLGATE_TIMES : PBBase.IPBData
    {
        /// <summary>
        /// Cached like the others, though this class adds no fields.
        /// </summary>
        static private global::PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// This message carries no data fields, so the constructor has nothing to leave unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_HHJ_TOLLGATE_TIMES()
        {
        }

        /// <summary>
        /// Builds a descriptor with names and type only; no AddFldInfo calls come before the finish
        /// step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = (string)(@"PackHHJTollgate");
                gs_PBMsgInfo.strMsgName = (string)(@"C2M_HHJ_TOLLGATE_TIMES");
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_HHJ_TOLLGATE_TIMES);

                // AddFldInfoFinished is still called on an empty field list, keeping the same
                // build-then-finish order as every other descriptor here.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    }

    //------------------------------------------------------------------------------------------
    public class M2C_HHJ_TOLLGATE_TIMES : PBBase.IPBData
    {
        /// <summary>
        /// Separate cache for this class's three-field descriptor.
        /// </summary>
        static private global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// All three counters are byte? and start null; each public getter throws until its value
        /// is set.
        /// </summary>
        private byte? _buyed_times;
        private byte? _used_times;
        private byte? _free_times;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_HHJ_TOLLGATE_TIMES()
        {
        }

        /// <summary>
        /// Adds three UINT8 fields with ids 1 to 3, in the same order as the properties below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = (string)(@"PackHHJTollgate");
                gs_PBMsgInfo.strMsgName = (string)(@"M2C_HHJ_TOLLGATE_TIMES");
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_HHJ_TOLLGATE_TIMES);

                {
                    // Each of the three entries differs only in id and name; all flags are false
                    // and the fifth argument is null.
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             1,    //Id
                                                             (string)(@"buyed_times"),    //Name
                                                             false,
                                                             false,
                                                             null,
                                                             typeof(byte),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
                                                             false,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                {
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             2,    //Id
                                                             (string)(@"used_times"),    //Name
                                                             false,
                                                             false,
                                                             null,
                                                             typeof(byte),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
                                                             false,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                {
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             3,    //Id
                                                             (string)(@"free_times"),    //Name
                                                             false,
                                                             false,
                                                             null,
                                                             typeof(byte),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
                                                             false,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                // Called after all three counters are added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Values are limited to 0 to 255. An int outside that range needs an explicit cast, which
        /// wraps in unchecked code: (byte)300 stores 44.
        /// </summary>
        public byte buyed_times
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (byte)_buyed_times;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _buyed_times = value;
            }
        }
        /// <summary>
        /// Same pattern as buyed_times: reading while unset throws InvalidOperationException.
        /// </summary>
        public byte used_times
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (byte)_used_times;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _used_times = value;
            }
        }
        /// <summary>
        /// Same pattern again; all three counters must be assigned before any getter is read.
        /// </summary>
        public byte free_times
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (byte)_free_times;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _free_times = value;
            }
        }
    }

    //------------------------------------------------------------------------------------------
    public class C2M_HHJ_TOLLGATE_ENTER : PBBase.IPBData
    {
        /// <summary>
        /// Separate descriptor cache for the ENTER message, holding one scalar field and one list
        /// field.
        /// </summary>
        static private global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _scene_id;
        /// <summary>
        /// A generic List&lt;int&gt;, unlike the Hashtable fields in HHJTollgate; it starts null
        /// and is never allocated by this class.
        /// </summary>
        private System.Collections.Generic.List<int> _fruit_ids;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_HHJ_TOLLGATE_ENTER()
        {
        }

        /// <summary>
        /// Adds scene_id at id 1 and fruit_ids at id 2, then closes the descriptor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = (string)(@"PackHHJTollgate");
                gs_PBMsgInfo.strMsgName = (string)(@"C2M_HHJ_TOLLGATE_ENTER");
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_HHJ_TOLLGATE_ENTER);

                {
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             1,    //Id
                                                             (string)(@"scene_id"),    //Name
                                                             false,
                                                             false,
                                                             null,
                                                             typeof(int),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                                             false,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                {
                    // The only field in this file whose first boolean argument is true, and it is
                    // declared as List<int> with INT32 elements instead of as a Hashtable.
                    global::PBBase.CPBFieldInfo fldInfo = new global::PBBase.CPBFieldInfo
                                                           (
                                                             2,    //Id
                                                             (string)(@"fruit_ids"),    //Name
                                                             true,
                                                             true,
                                                             null,
                                                             typeof(System.Collections.Generic.List<int>),
                                                             (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                                             false,
                                                             false
                                                           );

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                // Closes the descriptor after both fields are in place.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Same throwing getter as the other scene_id properties when no value has been set.
        /// </summary>
        public int scene_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (int)_scene_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _scene_id = value;
            }
        }
        /// <summary>
        /// Returns the stored list itself. Adding to the returned list changes this message's
        /// contents, and the getter gives null when no list was assigned.
        /// </summary>
        public System.Collections.Generic.List<int> fruit_ids
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Collections.Generic.List<int>)_fruit_ids;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _fruit_ids = value;
            }
        }
    }
}
