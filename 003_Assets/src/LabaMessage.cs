/*
 * Defines six message types in the PackLaba namespace. Each one implements PBBase.IPBData as a
 * plain property bag and has a static GetPBMsgInfo that describes its fields to the PBBase code.
 * Each descriptor is built on the first call and then cached in a static field. It records a
 * package name, a message name, the type to create through tpCreateMsg, and one CPBFieldInfo per
 * field. Message-typed fields make one descriptor build another, so M2C_LABA_AUTO_PLAY pulls in
 * auto_play_result, which pulls in scroll and pattern. Scalar fields are stored as Nullable<int>,
 * so an unset int throws when read, while an unset list or message reads back as null.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackLaba
{
    /// <summary>
    /// One entry of M2C_LABA_AUTO_PLAY's result list. Its descriptor lists five fields, tagged 1 to
    /// 5 in the same order as the backing fields below.
    /// </summary>
    public class auto_play_result: PBBase.IPBData
    {
        /// <summary>
        /// Descriptor cache shared by all instances. It stays null until GetPBMsgInfo first runs,
        /// and after that every call returns this same object.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable so that "not set" is kept apart from 0. The multi getter reads .Value, which
        /// throws InvalidOperationException while this is still null.
        /// </summary>
        private System.Nullable<int> _multi;
        private System.Collections.Generic.List<scroll> _scrolls;
        private System.Collections.Generic.List<pattern> _patterns;
        private System.Nullable<int> _score;
        private System.Nullable<int> _index;
    		/// <summary>
    		/// Leaves every field unset: lists and nested messages are null, and ints have no
    		/// value. tpCreateMsg records this type, and this constructor takes no arguments, so an
    		/// instance can be made from the type alone.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public auto_play_result()
		{
		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The body runs only while the cache is empty, and later calls go straight to the
			// return.
			if (gs_PBMsgInfo == null)
			{
				// The object is cached before any field info is added, so it stays incomplete
				// until AddFldInfoFinished runs below.
				gs_PBMsgInfo = new CPBMessageInfo();
				// All six types in this file pass the same argument, 116062, for the package name,
				// so they share one package name.
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116884);
				gs_PBMsgInfo.tpCreateMsg = typeof(auto_play_result);
				// Arguments in order are the tag, the field name, two flags, the nested
				// descriptor, the type, the PBMSG_DATATYPE value and two more flags. For a single
				// int, both leading flags are false and the nested descriptor is null.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116266), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// In this file the two leading flags are true for every List field and false for
				// every other field. scroll.GetPBMsgInfo() runs here, so scroll's descriptor is
				// finished before this one.
				cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116426), true, true, scroll.GetPBMsgInfo(), typeof(System.Collections.Generic.List<scroll>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// pattern's descriptor is built here in the same way, after scroll's and before
				// this type's is finished.
				cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116696), true, true, pattern.GetPBMsgInfo(), typeof(System.Collections.Generic.List<pattern>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The field name argument 15020 is also passed for tag 3 of M2C_LABA_AUTO_PLAY, so
				// both score properties get the same field name.
				cPBFieldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(79326), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Closes the field list. Every AddFldInfo call for this type comes before it.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
        /// <summary>
        /// The setter wraps the int in the Nullable, so after any set, even to 0, the getter no
        /// longer throws.
        /// </summary>
        public int multi
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _multi.Value;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _multi = value;
            }
        }
        /// <summary>
        /// The getter returns the stored list itself, not a copy, so adding to it changes this
        /// message. It is null until set.
        /// </summary>
        public System.Collections.Generic.List<scroll> scrolls
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _scrolls;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _scrolls = value;
            }
        }
        public System.Collections.Generic.List<pattern> patterns
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _patterns;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _patterns = value;
            }
        }
        public int score
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _score.Value;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _score = value;
            }
        }
        /// <summary>
        /// Follows the same rule as multi and score: reading index before any set throws instead of
        /// giving 0.
        /// </summary>
        public int index
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _index.Value;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _index = value;
            }
        }
    }
    /// <summary>
    /// Holds a list of auto_play_result entries, one nested M2C_LABA_GET_INFO and two ints, tagged
    /// 1 to 4 with no gaps.
    /// </summary>
    public class M2C_LABA_AUTO_PLAY: PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Collections.Generic.List<auto_play_result> _result;
        /// <summary>
        /// A single nested message. Its descriptor entry has both leading flags false but still
        /// passes a nested descriptor.
        /// </summary>
        private M2C_LABA_GET_INFO _laba;
        private System.Nullable<int> _score;
        private System.Nullable<int> _high_score_reward_id;
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_LABA_AUTO_PLAY()
		{
		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The same lazy build-once pattern as auto_play_result, with its own separate cache
			// field.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116920);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LABA_AUTO_PLAY);
				// The first call here builds auto_play_result's descriptor, which in turn builds
				// scroll's and pattern's. Those three are finished in the order scroll, pattern,
				// auto_play_result, before this type's tag 2 asks for M2C_LABA_GET_INFO's.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64670), true, true, auto_play_result.GetPBMsgInfo(), typeof(System.Collections.Generic.List<auto_play_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Tag 2 uses the name argument 116684, the same one used for the laba field of
				// M2C_LABA_BX_CHOOSE and M2C_LABA_BX_ROLLETE. Each of those fields holds an
				// M2C_LABA_GET_INFO.
				cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116684), false, false, M2C_LABA_GET_INFO.GetPBMsgInfo(), typeof(M2C_LABA_GET_INFO), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116716), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Called only after all four fields have been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
        public System.Collections.Generic.List<auto_play_result> result
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _result;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _result = value;
            }
        }
        /// <summary>
        /// Returns the held object itself. It is null when the field was never set.
        /// </summary>
        public M2C_LABA_GET_INFO laba
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _laba;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _laba = value;
            }
        }
        public int score
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _score.Value;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _score = value;
            }
        }
        /// <summary>
        /// Follows the same rule as the other ints: if it is unset, reading it throws instead of
        /// giving 0.
        /// </summary>
        public int high_score_reward_id
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _high_score_reward_id.Value;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _high_score_reward_id = value;
            }
        }
    }
    /// <summary>
    /// Carries only a repeated int field at tag 1 and has no nested message.
    /// </summary>
    public class C2M_LABA_BX_CHOOSE: PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Collections.Generic.List<int> _choose_ids;
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_LABA_BX_CHOOSE()
		{
		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116960);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LABA_BX_CHOOSE);
				// As a List field, both leading flags are true, as for the list fields above. The
				// nested descriptor is null and the data type is PBDT_INT32, not PBDT_MESSAGE.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(117000), true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
        /// <summary>
        /// Null until set, so an unset field and an empty list are different values here.
        /// </summary>
        public System.Collections.Generic.List<int> choose_ids
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _choose_ids;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _choose_ids = value;
            }
        }
    }
    /// <summary>
    /// Has the same tag-1 choose_ids field as C2M_LABA_BX_CHOOSE, built from the same name argument
    /// 117000. It adds a nested M2C_LABA_GET_INFO at tag 2.
    /// </summary>
    public class M2C_LABA_BX_CHOOSE: PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Collections.Generic.List<int> _choose_ids;
        private M2C_LABA_GET_INFO _laba;
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_LABA_BX_CHOOSE()
		{
		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(117024);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LABA_BX_CHOOSE);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(117000), true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Calls M2C_LABA_GET_INFO.GetPBMsgInfo(), so if another type has already built
				// that descriptor, the cached object is used here.
				cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116684), false, false, M2C_LABA_GET_INFO.GetPBMsgInfo(), typeof(M2C_LABA_GET_INFO), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
        /// <summary>
        /// Returns the stored list without copying it, and null when unset.
        /// </summary>
        public System.Collections.Generic.List<int> choose_ids
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _choose_ids;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _choose_ids = value;
            }
        }
        public M2C_LABA_GET_INFO laba
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _laba;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _laba = value;
            }
        }
    }
    /// <summary>
    /// Carries a single int, times, at tag 1.
    /// </summary>
    public class C2M_LABA_BX_ROLLETE: PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Unset until assigned, so the times getter throws until then.
        /// </summary>
        private System.Nullable<int> _times;
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_LABA_BX_ROLLETE()
		{
		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(117064);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LABA_BX_ROLLETE);
				// The name argument 28096 is reused for M2C_LABA_BX_ROLLETE's times, which sits at
				// tag 2 there instead of tag 1.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28096), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
        public int times
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws if times was never set, so it must be assigned, even to 0, before it is
                // read.
                return _times.Value;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _times = value;
            }
        }
    }
    /// <summary>
    /// Holds a nested M2C_LABA_GET_INFO at tag 1 and the times int at tag 2, the reverse of where
    /// C2M_LABA_BX_ROLLETE puts times.
    /// </summary>
    public class M2C_LABA_BX_ROLLETE: PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private M2C_LABA_GET_INFO _laba;
        private System.Nullable<int> _times;
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_LABA_BX_ROLLETE()
		{
		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116062);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(117106);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LABA_BX_ROLLETE);
				// Tag 1 here is the nested message, with both leading flags false and
				// M2C_LABA_GET_INFO's descriptor passed in.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116684), false, false, M2C_LABA_GET_INFO.GetPBMsgInfo(), typeof(M2C_LABA_GET_INFO), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Same name argument as C2M_LABA_BX_ROLLETE's times field, but under tag 2.
				cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28096), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
        public M2C_LABA_GET_INFO laba
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Null until a M2C_LABA_GET_INFO is assigned.
                return _laba;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _laba = value;
            }
        }
        public int times
        {
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reads .Value like every other int property in this file, so an unset times
                // throws.
                return _times.Value;
            }
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _times = value;
            }
        }
    }
}
