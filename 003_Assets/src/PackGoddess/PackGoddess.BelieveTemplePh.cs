/*
 * Defines five message classes, and each one pairs typed properties with a lazily built static
 * descriptor that records the message's names, its creatable type and an ordered list of numbered
 * fields. GetPBMsgInfo builds the descriptor on its first call and returns the cached one
 * afterwards, and each class has its own static field for that cache. The descriptors with list
 * fields call the element type's GetPBMsgInfo while they are built, so viewGoddess pulls in the
 * ChGoddess, Temple and Believe descriptors, and M2C_GODDESS_TEMPLE_PH pulls in Temple. Each class
 * stores its values in nullable or reference fields that stay null until they are assigned.
 */
using PBBase;
using System.Collections.Generic;

namespace PackGoddess
{
    /// <summary>
    /// Carries four integer fields numbered 1 to 4. sort_id and id act as required values, while
    /// level and exp may be absent and are exposed as int?.
    /// </summary>
    public class Believe : PBBase.IPBData
    {
        /// <summary>
        /// Caches the descriptor that GetPBMsgInfo builds. Until that first call it stays null, and
        /// the null test in GetPBMsgInfo relies on that.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Each backing field is nullable, so "never set" can be told apart from zero. A new
        /// instance has all four at null.
        /// </summary>
        private int? _sort_id = null;
        private int? _id = null;
        private int? _level = null;
        private int? _exp = null;

        public Believe()
        {
        }

        /// <summary>
        /// On a later call the cached descriptor is returned at once. On the first call the method
        /// fills in the names and type, adds the fields in ascending number order, calls
        /// AddFldInfoFinished and then stores and returns the result.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The outer single-pass loop lets the break below jump straight to the return
            // statement, which skips the whole build when a descriptor is already cached.
            do
            {
                PBBase.CPBMessageInfo tMsgInfo = gs_PBMsgInfo;
                if (null != tMsgInfo)
                    break;
                // The new descriptor goes into the static field before its fields are added, so it
                // is in place while the rest of this block fills it in.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102138);
                // tpCreateMsg records the concrete type that this descriptor is tied to.
                gs_PBMsgInfo.tpCreateMsg = typeof(Believe);
                // Each inner do/while(false) runs exactly once. It gives every field its own
                // scope, so the name tFldInfo can be declared again for the next field.
                do
                {
                    // Field 1 passes false as its fourth flag, the same as field 2, and both match
                    // the properties whose getters return a plain int. The trailing 12 and null
                    // appear on every int field in this file, and the list fields use 21 and their
                    // element descriptor instead.
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    // Fields 3 and 4 differ from fields 1 and 2 only in the fourth flag, which is
                    // true here. These two are the ones exposed as int?, and their getters pass
                    // null through.
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, true, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36814), false, true, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                // AddFldInfoFinished comes only after every AddFldInfo call. A field added after
                // it would come after the finishing step for this descriptor.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            while (false);
            // The cached instance is returned on every call, so all callers share one descriptor
            // object.
            return gs_PBMsgInfo;
        }

        //--------------------------------------
        //1:sort_id 
        public int sort_id
        {
            get
            {
                // Reading .Value on a field that was never assigned throws
                // InvalidOperationException, so sort_id must be set before it is read.
                return _sort_id.Value;
            }
            set
            {
                _sort_id = value;
            }
        }

        //--------------------------------------
        //2:id 
        public int id
        {
            get
            {
                return _id.Value;
            }
            set
            {
                _id = value;
            }
        }

        //--------------------------------------
        //3:level 
        public int? level
        {
            get
            {
                // The getter returns the nullable as it is, and a level that was never set comes
                // back as null instead of 0.
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        //--------------------------------------
        //4:exp 
        public int? exp
        {
            get
            {
                return _exp;
            }
            set
            {
                _exp = value;
            }
        }

    }
    //-------------------------------------------------------------
    public class viewGoddess : PBBase.IPBData
    {
        /// <summary>
        /// This class has its own descriptor cache, separate from the one in Believe.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// default(List&lt;T&gt;) is null, so all three list properties return null until something
        /// assigns them, not an empty list.
        /// </summary>
        private List<ChGoddess> _goddesses = default(List<ChGoddess>);
        private List<Temple> _temples = default(List<Temple>);
        private List<Believe> _believe = default(List<Believe>);

        public viewGoddess()
        {
        }

        /// <summary>
        /// Builds a descriptor whose three fields are all lists of nested messages. Each field
        /// calls the element type's GetPBMsgInfo first, which builds that nested descriptor if it
        /// is not cached yet.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            do
            {
                PBBase.CPBMessageInfo tMsgInfo = gs_PBMsgInfo;
                if (null != tMsgInfo)
                    break;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102156);
                gs_PBMsgInfo.tpCreateMsg = typeof(viewGoddess);
                do
                {
                    // In the list fields the third and fourth flags are both true. The nested
                    // descriptor and the List<T> type stand where the int fields pass null and
                    // typeof(int).
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(101034), true, true, ChGoddess.GetPBMsgInfo(), typeof(List<ChGoddess>),
                        21, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(101056), true, true, Temple.GetPBMsgInfo(), typeof(List<Temple>),
                        21, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    // Believe.GetPBMsgInfo runs here, so the Believe descriptor shown above is
                    // built or reused when this one is built.
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(101074), true, true, Believe.GetPBMsgInfo(), typeof(List<Believe>),
                        21, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                // AddFldInfoFinished runs only after all three nested descriptors have been
                // obtained and their fields added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            while (false);
            return gs_PBMsgInfo;
        }

        //--------------------------------------
        //1:goddesses
        public List<ChGoddess> goddesses
        {
            get
            {
                // The getter returns the stored list reference itself, so any change a caller
                // makes to it also changes this message.
                return _goddesses;
            }
            set
            {
                _goddesses = value;
            }
        }

        //--------------------------------------
        //2:temples
        public List<Temple> temples
        {
            get
            {
                return _temples;
            }
            set
            {
                _temples = value;
            }
        }
        //--------------------------------------
        //3:believe
        public List<Believe> believe
        {
            get
            {
                return _believe;
            }
            set
            {
                _believe = value;
            }
        }

    }
    //-------------------------------------------------------------
    public class C2M_GODDESS_TEMPLE_PH : PBBase.IPBData
    {
        /// <summary>
        /// This is another cache separate from the others. Its three int fields have no nested
        /// messages, so building it calls no other GetPBMsgInfo.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// All three fields are read through .Value by their getters, so each one must be set
        /// before it is read.
        /// </summary>
        private int? _ch_temple_id = null;
        private int? _ch_goddess_id = null;
        private int? _pos = null;

        public C2M_GODDESS_TEMPLE_PH()
        {
        }

        /// <summary>
        /// Follows the same build-once pattern as Believe. All three fields pass false for the
        /// fourth flag, matching the plain int properties.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            do
            {
                PBBase.CPBMessageInfo tMsgInfo = gs_PBMsgInfo;
                if (null != tMsgInfo)
                    break;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102182);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_TEMPLE_PH);
                do
                {
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102228), false, false, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102256), false, false, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    // The name argument passed here for pos is the same one the pos field of
                    // C2M_GODDESS_TEMPLE_UNPH passes. The name argument for ch_temple_id is also
                    // shared by three classes in this file.
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33266), false, false, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            while (false);
            return gs_PBMsgInfo;
        }

        //--------------------------------------
        //1:ch_temple_id 
        public int ch_temple_id
        {
            get
            {
                // This getter throws if ch_temple_id was never assigned, because the nullable is
                // unwrapped with .Value.
                return _ch_temple_id.Value;
            }
            set
            {
                _ch_temple_id = value;
            }
        }

        //--------------------------------------
        //2:ch_goddess_id 
        public int ch_goddess_id
        {
            get
            {
                return _ch_goddess_id.Value;
            }
            set
            {
                _ch_goddess_id = value;
            }
        }

        //--------------------------------------
        //3:pos
        public int pos
        {
            get
            {
                // The same rule applies to pos: an unset value throws here instead of returning 0.
                return _pos.Value;
            }
            set
            {
                _pos = value;
            }
        }

    }
    //-------------------------------------------------------------
    public class M2C_GODDESS_TEMPLE_PH : PBBase.IPBData
    {
        /// <summary>
        /// This message mixes two int fields with a list of Temple messages, and it has its own
        /// cached descriptor.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private int? _ch_temple_id = null;
        private int? _ch_goddess_id = null;
        /// <summary>
        /// update_temples starts as null. The setter stores whatever reference it receives,
        /// including null.
        /// </summary>
        private List<Temple> _update_temples = default(List<Temple>);

        public M2C_GODDESS_TEMPLE_PH()
        {
        }

        /// <summary>
        /// Building this descriptor calls Temple.GetPBMsgInfo for field 3. Fields 1 and 2 pass the
        /// same number, name arguments and flags as fields 1 and 2 of C2M_GODDESS_TEMPLE_PH.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            do
            {
                PBBase.CPBMessageInfo tMsgInfo = gs_PBMsgInfo;
                if (null != tMsgInfo)
                    break;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102286);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_TEMPLE_PH);
                do
                {
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102228), false, false, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102256), false, false, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    // This list field is laid out the same way as the temples field of
                    // viewGoddess, but it passes a different name argument.
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102332), true, true, Temple.GetPBMsgInfo(), typeof(List<Temple>),
                        21, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            while (false);
            return gs_PBMsgInfo;
        }

        //--------------------------------------
        //1:ch_temple_id 
        public int ch_temple_id
        {
            get
            {
                return _ch_temple_id.Value;
            }
            set
            {
                _ch_temple_id = value;
            }
        }

        //--------------------------------------
        //2:ch_goddess_id 
        public int ch_goddess_id
        {
            get
            {
                return _ch_goddess_id.Value;
            }
            set
            {
                _ch_goddess_id = value;
            }
        }

        //--------------------------------------
        //3:update_temples
        public List<Temple> update_temples
        {
            get
            {
                // The getter returns the stored list without a null check, so a caller has to
                // handle null when nothing has been assigned.
                return _update_temples;
            }
            set
            {
                _update_temples = value;
            }
        }

    }
    //-------------------------------------------------------------
    public class C2M_GODDESS_TEMPLE_UNPH : PBBase.IPBData
    {
        /// <summary>
        /// This message has only two int fields, which are numbered 1 and 2 in its descriptor. It
        /// leaves out the ch_goddess_id field that the other two temple messages carry.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private int? _ch_temple_id = null;
        private int? _pos = null;

        public C2M_GODDESS_TEMPLE_UNPH()
        {
        }

        /// <summary>
        /// Builds and caches a two-field descriptor in the same way as the other classes, and it
        /// uses no nested descriptor.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            do
            {
                PBBase.CPBMessageInfo tMsgInfo = gs_PBMsgInfo;
                if (null != tMsgInfo)
                    break;
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102364);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_TEMPLE_UNPH);
                do
                {
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102228), false, false, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                do
                {
                    // pos is field 2 here but field 3 in C2M_GODDESS_TEMPLE_PH. The name argument
                    // is the same, but the field numbers differ between the two messages.
                    PBBase.CPBFieldInfo tFldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33266), false, false, null, typeof(int), 12, false, false);
                    do
                    {
                        gs_PBMsgInfo.AddFldInfo(tFldInfo);
                    } while (false);
                }
                while (false);
                // The descriptor is finished after only two fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            while (false);
            return gs_PBMsgInfo;
        }

        //--------------------------------------
        //1:ch_temple_id 
        public int ch_temple_id
        {
            get
            {
                return _ch_temple_id.Value;
            }
            set
            {
                _ch_temple_id = value;
            }
        }

        //--------------------------------------
        //2:pos
        public int pos
        {
            get
            {
                // The getter unwraps with .Value, so reading pos before it has been set throws
                // InvalidOperationException.
                return _pos.Value;
            }
            set
            {
                _pos = value;
            }
        }

    }
}
