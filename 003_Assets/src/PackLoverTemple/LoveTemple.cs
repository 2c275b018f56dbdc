/*
 * Declares seven message classes, each implementing PBBase.IPBData, that carry one or two nullable
 * Int32 fields. Each class lazily builds a single CPBMessageInfo descriptor in its static
 * GetPBMsgInfo. The descriptor records a package name, a message name, the class type and one
 * CPBFieldInfo per field in tag order. It is then cached in that class's own static gs_PBMsgInfo,
 * so descriptors are never shared between classes. Instances only hold values: a field reads back
 * only after it has been assigned.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLoverTemple
{
    /// <summary>
    /// Message with one field, caiji_id at tag 1; its descriptor layout matches both CAIJI_FIN
    /// classes below, and only the message-name key differs.
    /// </summary>
    public class PKM2C_LOVE_TEMPLE_CAIJI_START : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_LOVE_TEMPLE_CAIJI_START() 
        {
            // This call is the constructor's only work; both backing fields stay null, so reading
            // caiji_id on a fresh instance throws until it is set.
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built once per class, on the first call; every later call skips
            // this block and returns the same cached object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Every class in this file passes the same package-name key, 122418, so all seven
                // messages report one package.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
                // The message-name key is the one value that separates this descriptor from the
                // two CAIJI_FIN descriptors, which share the same package and field list.
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(123446);
                // Stores the concrete type so the descriptor can point back to the class it
                // describes.
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LOVE_TEMPLE_CAIJI_START);

                // tag = 1			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_caiji_id = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122554), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                // The CPBFieldInfo arguments are the tag, a field-name key, three flags, a null,
                // the CLR type and 12. Each Int32 field in this file uses these same values apart
                // from the tag and name key.
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_caiji_id);
                // Called once, after the last AddFldInfo; every class in this file keeps this
                // order of adding all fields and then calling AddFldInfoFinished.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            // On the first call this is the object that was just filled; afterwards it is the
            // cached one.
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Reading .Value on an unset Nullable&lt;int&gt; throws InvalidOperationException, so
        /// callers must assign caiji_id before reading it; an assigned 0 reads back as 0.
        /// </summary>
        public int caiji_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _caiji_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _caiji_id = value; }
        }

        /// <summary>
        /// One instance per class, because each class declares its own static field; null means the
        /// descriptor has not been built yet.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Null means never assigned; the setter always stores a value, so the property gives no
        /// way to clear it again.
        /// </summary>
        private System.Int32? _caiji_id;

    }

    /// <summary>
    /// Same single-field layout as PKM2C_LOVE_TEMPLE_CAIJI_START, with tag 1 and name key 122554,
    /// under its own message-name key.
    /// </summary>
    public class C2PKM_LOVE_TEMPLE_CAIJI_FIN : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKM_LOVE_TEMPLE_CAIJI_FIN() 
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
                // A different message-name key from both other CAIJI classes, which otherwise
                // build identical descriptors.
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(123508);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_LOVE_TEMPLE_CAIJI_FIN);

                // tag = 1			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_caiji_id = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122554), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_caiji_id);
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public int caiji_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _caiji_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _caiji_id = value; }
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private System.Int32? _caiji_id;

    }

    /// <summary>
    /// Third class with the caiji_id layout; it shares its package key and field key with the two
    /// classes above.
    /// </summary>
    public class PKM2C_LOVE_TEMPLE_CAIJI_FIN : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_LOVE_TEMPLE_CAIJI_FIN() 
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
                // Only this key and the stored type set this descriptor apart from the other two
                // CAIJI descriptors.
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(123566);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LOVE_TEMPLE_CAIJI_FIN);

                // tag = 1			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_caiji_id = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122554), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_caiji_id);
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Same rule as the other caiji_id properties: reading before assignment throws.
        /// </summary>
        public int caiji_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _caiji_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _caiji_id = value; }
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private System.Int32? _caiji_id;

    }

    /// <summary>
    /// First of four classes with two Int32 fields, task_id at tag 1 and status at tag 2; all four
    /// use the same field keys, 114942 and 16704.
    /// </summary>
    public class C2PKM_LOVE_TEMPLE_WABAO_START : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKM_LOVE_TEMPLE_WABAO_START() 
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(123624);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_LOVE_TEMPLE_WABAO_START);

                // tag = 1			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_task_id = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                // Fields are added in ascending tag order, task_id before status.
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_task_id);

                // tag = 2			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_status = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_status);
                // Called only after both fields have been added, so the finished descriptor holds
                // two entries.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Each of the two properties keeps its own nullable backing field, so setting task_id
        /// leaves status unset and reading status still throws.
        /// </summary>
        public int task_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _task_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _task_id = value; }
        }
        public int status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _status.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _status = value; }
        }

        /// <summary>
        /// Separate from the static in PKM2C_LOVE_TEMPLE_WABAO_START, even though both descriptors
        /// list the same two fields.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private System.Int32? _task_id;
        private System.Int32? _status;

    }

    /// <summary>
    /// Same two-field layout as C2PKM_LOVE_TEMPLE_WABAO_START; the message-name key and stored type
    /// are its only differences.
    /// </summary>
    public class PKM2C_LOVE_TEMPLE_WABAO_START : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_LOVE_TEMPLE_WABAO_START() 
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
                // Message-name key for this class; package and field keys are the same as in the
                // other WABAO classes.
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(123686);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LOVE_TEMPLE_WABAO_START);

                // tag = 1			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_task_id = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_task_id);

                // tag = 2			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_status = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_status);
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public int task_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _task_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _task_id = value; }
        }
        /// <summary>
        /// Throws until assigned, like task_id; a message that has only task_id set cannot have
        /// status read.
        /// </summary>
        public int status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _status.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _status = value; }
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private System.Int32? _task_id;
        private System.Int32? _status;

    }

    /// <summary>
    /// Third WABAO class with task_id at tag 1 and status at tag 2.
    /// </summary>
    public class C2PKM_LOVE_TEMPLE_WABAO_FIN : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKM_LOVE_TEMPLE_WABAO_FIN() 
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
                // Distinct message-name key; all other descriptor inputs repeat those of the other
                // WABAO classes apart from the stored type.
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(123748);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_LOVE_TEMPLE_WABAO_FIN);

                // tag = 1			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_task_id = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_task_id);

                // tag = 2			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_status = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_status);
                // Finishes this class's descriptor after its two fields, in the same order as the
                // other classes.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public int task_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _task_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _task_id = value; }
        }
        public int status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _status.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _status = value; }
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private System.Int32? _task_id;
        private System.Int32? _status;

    }

    /// <summary>
    /// Last class in the file, with the same two-field layout as the other three WABAO classes.
    /// </summary>
    public class PKM2C_LOVE_TEMPLE_WABAO_FIN : PBBase.IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_LOVE_TEMPLE_WABAO_FIN() 
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
                // Message-name key for this class; everything else in the descriptor repeats the
                // WABAO pattern apart from the stored type.
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(123806);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LOVE_TEMPLE_WABAO_FIN);

                // tag = 1			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_task_id = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_task_id);

                // tag = 2			CPPType[CPPType_Int32]
                CPBFieldInfo tagFldInfo_status = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), 
                    false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagFldInfo_status);
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public int task_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _task_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _task_id = value; }
        }
        /// <summary>
        /// Same read-before-set rule: _status must hold a value or .Value throws.
        /// </summary>
        public int status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _status.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _status = value; }
        }

        /// <summary>
        /// Cached descriptor for this class alone, built on the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private System.Int32? _task_id;
        private System.Int32? _status;

    }
}
