using System;
using System.Collections;
using PBBase;
namespace PackStar
{
    /// <summary>
    /// Holds two Int32 values. Its static GetPBMsgInfo describes them to PBBase as INT32 fields
    /// tagged 1 and 2. The empty constructor leaves both Nullable backing fields null, so a new
    /// instance has neither value set until someone assigns it.
    /// </summary>
    public class M2C_STAR_UPGRADE_SUC : PBBase.IPBData
    {
        /// <summary>
        /// This is one static description shared by every instance. It stays null until the first
        /// GetPBMsgInfo call fills it, and from then on every call returns that same object instead
        /// of building a new one.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor. The same attribute is on every
        /// member in these classes, so it does not mark any member as special.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_STAR_UPGRADE_SUC()
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The null test makes the build happen once. The first call creates and fills the
            // description, and every later call jumps straight to the return. Anything that relies
            // on the field list must therefore go through this method, not read gs_PBMsgInfo
            // directly.
            if (gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo tmpFldInfo;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // The package name comes from a call keyed by an integer. All three PackStar
                // classes pass the same key, 172646, so they report the same package. Each class
                // passes its own message-name key on the next line.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172646);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172812);
                // tpCreateMsg stores this class's own Type, which ties the description back to the
                // type it describes.
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_STAR_UPGRADE_SUC);
                // Tag 1 is an Int32 declared as PBDT_INT32 with the fourth argument false. In
                // every class here, a false fourth argument goes with a property whose getter
                // reads .Value, so that property throws when unset instead of returning null.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)13122), false, false,
                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,
                    false);
                // Fields are added in ascending tag order, 1 then 2. Each CPBFieldInfo is built
                // into the same tmpFldInfo variable and added before the variable is reassigned.
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)19684), false, false,
                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // In every GetPBMsgInfo here, AddFldInfoFinished runs after the last AddFldInfo. A
                // new field has to be inserted above this call to follow the same sequence.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Because the backing field is Nullable, "never assigned" can be told apart from an
        /// assigned 0. The public property, however, exposes only the plain Int32.
        /// </summary>
        private System.Nullable<global::System.Int32> _id;
        public global::System.Int32 id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // .Value throws InvalidOperationException if _id was never assigned. A freshly
                // constructed message therefore cannot be read through id until id has been set.
                return _id.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Assigning wraps the value, for example 5, in a Nullable that has HasValue true.
                // No path through this property can set the field back to null.
                _id = value;
            }
        }
        /// <summary>
        /// This follows the same pattern as _id: star_num throws on read until it has been assigned
        /// once.
        /// </summary>
        private System.Nullable<global::System.Int32> _star_num;
        public global::System.Int32 star_num
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _star_num.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _star_num = value;
            }
        }
    }
}
namespace PackStar
{
    /// <summary>
    /// Carries no data. Its description sets only the package name, the message name and the type,
    /// then calls AddFldInfoFinished without adding any field. Because of that, no tmpFldInfo
    /// variable is declared here.
    /// </summary>
    public class C2M_STAR_STRONG : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_STAR_STRONG()
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172646);
                // The message-name key, 172856, is unique to this class, while the package key
                // matches its PackStar siblings.
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172856);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_STAR_STRONG);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
namespace PackStar
{
    /// <summary>
    /// Declares three fields: two Int32 values at tags 1 and 2, and one Boolean at tag 3. Each is
    /// backed by a Nullable whose property throws until set.
    /// </summary>
    public class M2C_STAR_STRONG : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_STAR_STRONG()
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo tmpFldInfo;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172646);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172890);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_STAR_STRONG);
                // Tags 1 and 2 use different name keys (172742 and 172756) from the two Int32
                // fields of M2C_STAR_UPGRADE_SUC, so the two classes describe their fields under
                // different names.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172742), false, false,
                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172756), false, false,
                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // Tag 3 is this class's only Boolean, declared with typeof(Boolean) and PBDT_BOOL,
                // which matches the type of is_suc below.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)48424), false, false,
                    null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Backing field for gx_id. It is null from construction until the setter runs.
        /// </summary>
        private System.Nullable<global::System.Int32> _gx_id;
        public global::System.Int32 gx_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading gx_id before it has been assigned throws InvalidOperationException.
                return _gx_id.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _gx_id = value;
            }
        }
        /// <summary>
        /// Backing field for gx_level, handled the same way as _gx_id.
        /// </summary>
        private System.Nullable<global::System.Int32> _gx_level;
        public global::System.Int32 gx_level
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _gx_level.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _gx_level = value;
            }
        }
        /// <summary>
        /// Backing field for is_suc. A Nullable&lt;bool&gt; has three states here: unset, true and
        /// false.
        /// </summary>
        private System.Nullable<global::System.Boolean> _is_suc;
        public global::System.Boolean is_suc
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading is_suc while unset throws instead of returning false, so code that reads
                // it must be sure the flag was assigned.
                return _is_suc.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _is_suc = value;
            }
        }
    }
}
namespace PackSubline
{
    /// <summary>
    /// Carries one Boolean at tag 1. The package key 172924 is shared by all four PackSubline
    /// classes.
    /// </summary>
    public class C2M_SUBLINE_FINISH : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// This backing field is declared before the constructor, unlike in the PackStar classes.
        /// Its position in the class changes nothing about how it behaves.
        /// </summary>
        private System.Nullable<global::System.Boolean> _is_win;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_SUBLINE_FINISH()
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo tmpFldInfo;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172924);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172950);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SUBLINE_FINISH);
                // Name key 24076 is also used for the Boolean field of M2C_SUBLINE_FINISH, so both
                // classes describe their is_win flag under the same name string.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)24076), false, false,
                    null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public global::System.Boolean is_win
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if is_win was never assigned.
                return _is_win.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _is_win = value;
            }
        }
    }
}
namespace PackSubline
{
    /// <summary>
    /// Mixes three kinds of field. is_win throws until set, passed_use_time returns null when
    /// unset, and rewards holds a Hashtable reference that is null until assigned.
    /// </summary>
    public class M2C_SUBLINE_FINISH : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<global::System.Boolean> _is_win;
        /// <summary>
        /// Unlike _is_win, this Nullable is exposed as-is, so "no value" reaches the caller as
        /// null.
        /// </summary>
        private System.Nullable<global::System.Int32> _passed_use_time;
        /// <summary>
        /// The Hashtable reference starts as null, because the empty constructor does not create a
        /// table.
        /// </summary>
        private System.Collections.Hashtable _rewards;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_SUBLINE_FINISH()
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo tmpFldInfo;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172924);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172990);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SUBLINE_FINISH);
                // Tag 1 is declared with typeof(Hashtable) but data type PBDT_INT32, and its
                // eighth argument is true. The Hashtable fields here and in M2C_SUBLINE_HARM are
                // the only fields in these classes with that eighth argument set. Its fourth
                // argument is true, as it is for every field whose property can return null.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)60166), false, true,
                    null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // Tag 2 reuses name key 24076 from C2M_SUBLINE_FINISH. It is a Boolean with the
                // fourth argument false, which matches is_win's throwing getter.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)24076), false, false,
                    null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // Tag 3 is this class's only Int32, with the fourth argument true. That matches
                // passed_use_time, which is exposed as Nullable<Int32> rather than as a plain int.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)173030), false, true,
                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public global::System.Boolean is_win
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _is_win.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _is_win = value;
            }
        }
        /// <summary>
        /// The getter returns the Nullable itself, so callers must check HasValue or use ??. For
        /// example, an unset field reads as null, and after assigning 42 it reads as 42.
        /// </summary>
        public System.Nullable<global::System.Int32> passed_use_time
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _passed_use_time;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _passed_use_time = value;
            }
        }
        /// <summary>
        /// The getter and setter pass the Hashtable reference straight through. Changes a caller
        /// later makes to the table it assigned are visible when reading rewards.
        /// </summary>
        public System.Collections.Hashtable rewards
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _rewards;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _rewards = value;
            }
        }
    }
}
namespace PackSubline
{
    /// <summary>
    /// Carries one Hashtable field at tag 1, declared the same way as rewards in
    /// M2C_SUBLINE_FINISH: fourth argument true, PBDT_INT32 and eighth argument true.
    /// </summary>
    public class M2C_SUBLINE_HARM : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null from construction until assigned. The property never creates a table by itself.
        /// </summary>
        private System.Collections.Hashtable _aoi_id2harm_total;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_SUBLINE_HARM()
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo tmpFldInfo;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172924);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)173064);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SUBLINE_HARM);
                // The field-name key here, 173100, is used only by this field.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)173100), false, true,
                    null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Returns whatever reference was last assigned, or null if nothing was. Callers that
        /// enumerate the table must handle null first.
        /// </summary>
        public System.Collections.Hashtable aoi_id2harm_total
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _aoi_id2harm_total;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _aoi_id2harm_total = value;
            }
        }
    }
}
namespace PackSubline
{
    /// <summary>
    /// Has one Int32 whose getter throws until set, and two Nullable Int32 values whose getters
    /// return null when unset. In the description these three are tags 1, 2 and 3.
    /// </summary>
    public class B2C_SUBLINE_BAODI_REWARD_NOW : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_SUBLINE_BAODI_REWARD_NOW()
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo tmpFldInfo;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)172924);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)173138);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SUBLINE_BAODI_REWARD_NOW);
                // Tag 1 has its fourth argument false. That matches scene_id, the only Int32
                // property in this class that reads .Value.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)18052), false, false,
                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // Tags 2 and 3 both have the fourth argument true. That matches the two properties
                // below that expose Nullable<Int32>, baodi_equip_id and baodi_equip_num.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)173198), false, true,
                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T((System.Int32)173230), false, true,
                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Backing field for scene_id. It is null until the setter runs.
        /// </summary>
        private System.Nullable<global::System.Int32> _scene_id;
        public global::System.Int32 scene_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading scene_id before it has been assigned throws InvalidOperationException.
                return _scene_id.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _scene_id = value;
            }
        }
        private System.Nullable<global::System.Int32> _baodi_equip_id;
        /// <summary>
        /// Exposes the Nullable directly, so an unset value reads as null instead of throwing.
        /// </summary>
        public System.Nullable<global::System.Int32> baodi_equip_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _baodi_equip_id;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _baodi_equip_id = value;
            }
        }
        private System.Nullable<global::System.Int32> _baodi_equip_num;
        /// <summary>
        /// Like baodi_equip_id, this returns null when unset. If it was assigned 3, it returns 3
        /// with HasValue true.
        /// </summary>
        public System.Nullable<global::System.Int32> baodi_equip_num
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _baodi_equip_num;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _baodi_equip_num = value;
            }
        }
    }
}
