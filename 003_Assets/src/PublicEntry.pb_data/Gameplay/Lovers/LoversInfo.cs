/*
 * Defines message classes that describe their own wire layout to the PBBase library. Each class
 * keeps its data in private fields behind plain properties, and has a static GetPBMsgInfo that
 * builds a CPBMessageInfo once and caches it. That descriptor lists each field's number and type
 * and records the class's own type in tpCreateMsg. The two B2C wrappers each hold one LoversInfo,
 * so their descriptors call LoversInfo.GetPBMsgInfo, which calls
 * PackTeam.appear_base.GetPBMsgInfo; nested descriptors are therefore complete before the outer
 * one is finished. All four descriptors pass the same argument to get the package name.
 */
using System;
using System.Collections;
using System.Text;
using PBBase;

namespace PackLovers
{
    /// <summary>
    /// Shared record carried inside both B2C messages. Its descriptor declares 19 fields, numbered
    /// 1 to 19, one for each property.
    /// </summary>
    public class LoversInfo : IPBData
    {
        #region construct
        /// <summary>
        /// Nothing is assigned here, so every field starts as null because each one is a reference
        /// or nullable type. Callers must set whichever properties they need.
        /// </summary>
        public LoversInfo()
        {
        }
        #endregion

        #region property accesser
        /// <summary>
        /// Every accessor below stores and returns its field unchanged, with no validation or
        /// defaulting. A nullable value type can still hold null after construction.
        /// </summary>
        public int? lover_cid
        {
            set { this._lover_cid = value; }
            get { return this._lover_cid; }
        }
        public string lover_nick
        {
            set { this._lover_nick = value; }
            get { return this._lover_nick; }
        }

        public string lover_unique_key
        {
            set { this._lover_unique_key = value; }
            get { return this._lover_unique_key; }
        }
        public int? marry_time
        {
            set { this._marry_time = value; }
            get { return this._marry_time; }
        }
        public PackTeam.appear_base appear
        {
            set { this._appear = value; }
            get { return this._appear; }
        }
        public byte? divorce_status
        {
            set { this._divorce_status = value; }
            get { return this._divorce_status; }
        }
        public int? divorce_timeout_time
        {
            set { this._divorce_timeout_time = value; }
            get { return this._divorce_timeout_time; }
        }
        public int? divorce_req_cid
        {
            set { this._divorce_req_cid = value; }
            get { return this._divorce_req_cid; }
        }
        public int? divorce_cancel_cid
        {
            set { this._divorce_cancel_cid = value; }
            get { return this._divorce_cancel_cid; }
        }
        public bool? is_force_divorce
        {
            set { this._is_force_divorce = value; }
            get { return this._is_force_divorce; }
        }
        public bool? is_agree_divorce
        {
            set { this._is_agree_divorce = value; }
            get { return this._is_agree_divorce; }
        }
        /// <summary>
        /// The setter stores the reference it is given, so later changes the caller makes to that
        /// Hashtable are visible through this message.
        /// </summary>
        public Hashtable marry_gifts
        {
            set { this._marry_gifts = value; }
            get { return this._marry_gifts; }
        }
        public bool? is_fetched_gift
        {
            set { this._is_fetched_gift = value; }
            get { return this._is_fetched_gift; }
        }
        public int? lover_vip
        {
            set { this._lover_vip = value; }
            get { return this._lover_vip; }
        }
        public int? lover_gender
        {
            set { this._lover_gender = value; }
            get { return this._lover_gender; }
        }
        public int? lover_prof
        {
            set { this._lover_prof = value; }
            get { return this._lover_prof; }
        }
        public Hashtable act_add_initmacy_map
        {
            set { this._act_add_initmacy_map = value; }
            get { return this._act_add_initmacy_map; }
        }
        public int? head_id
        {
            set { this._head_id = value; }
            get { return this._head_id; }
        }
        public int? head_frame_id
        {
            set { this._head_frame_id = value; }
            get { return this._head_frame_id; }
        }
        #endregion

        #region pb protocol
        /// <summary>
        /// Static, so one descriptor per class is shared by every instance and every caller. Each
        /// class below declares its own separate copy.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Builds the descriptor on the first call only, then returns the cached object. Field
        /// entries are added in the order written, which is not field-number order; the first
        /// constructor argument carries the number.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo = null;

				// field[12]
				fldInfo = new PBBase.CPBFieldInfo(12, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120346), false, true, null, typeof(Hashtable), (byte)12, true, false);
				// Field 12 is one of only two Hashtable fields, the other being field 17. These
				// two are the only entries here that pass true as the eighth argument.
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[2]
				fldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19052), false, true, null, typeof(string), (byte)20, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[17]
				fldInfo = new PBBase.CPBFieldInfo(17, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120480), false, true, null, typeof(Hashtable), (byte)12, true, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[10]
				fldInfo = new PBBase.CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120274), false, true, null, typeof(bool), (byte)17, false, false);
				// Fields 10, 11 and 13 are the only bool entries, matching the three Boolean
				// properties by type.
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[18]
				fldInfo = new PBBase.CPBFieldInfo(18, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19416), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[1]
				fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37326), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[15]
				fldInfo = new PBBase.CPBFieldInfo(15, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120428), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[14]
				fldInfo = new PBBase.CPBFieldInfo(14, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120406), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[5]
				fldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20978), false, true, PackTeam.appear_base.GetPBMsgInfo(), typeof(PackTeam.appear_base), (byte)21, false, false);
				// Field 5 is the only entry that passes a nested descriptor. Calling
				// appear_base.GetPBMsgInfo here makes sure that descriptor exists before this one
				// is finished, and its type matches the appear property.
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[4]
				fldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120100), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[8]
				fldInfo = new PBBase.CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120200), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[11]
				fldInfo = new PBBase.CPBFieldInfo(11, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120310), false, true, null, typeof(bool), (byte)17, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[7]
				fldInfo = new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120156), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[3]
				fldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120064), false, true, null, typeof(string), (byte)20, false, false);
				// Fields 2 and 3 are the only string entries, matching the two String properties
				// by type.
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[16]
				fldInfo = new PBBase.CPBFieldInfo(16, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120456), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[13]
				fldInfo = new PBBase.CPBFieldInfo(13, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120372), false, true, null, typeof(bool), (byte)17, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[19]
				fldInfo = new PBBase.CPBFieldInfo(19, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37534), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[6]
				fldInfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120124), false, true, null, typeof(byte), (byte)14, false, false);
				// Field 6 is the only byte entry, so it matches divorce_status, the only Byte?
				// property.
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// field[9]
				fldInfo = new PBBase.CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120234), false, true, null, typeof(int), (byte)12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Common Part For All Messages
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(119984);
				// The message name is a literal here, whereas the other classes obtain theirs
				// through a call.
				gs_PBMsgInfo.strMsgName = "LoversInfo";
				// tpCreateMsg holds this class's own type. AddFldInfoFinished is called only after
				// every field and both names have been set.
				gs_PBMsgInfo.tpCreateMsg = typeof(PackLovers.LoversInfo);
				// Finish
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			// Returns the same cached object on every call, so any change a caller makes to it
			// affects all later users.
			PBBase.CPBMessageInfo msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
		#endregion

		#region private fields
		/// <summary>
		/// Backing storage for the properties above; each field is read and written only through
		/// its property.
		/// </summary>
		private Int32? _lover_cid;
		private String _lover_nick;
		private String _lover_unique_key;
		private Int32? _marry_time;
		private PackTeam.appear_base _appear;
		private Byte? _divorce_status;
		private Int32? _divorce_timeout_time;
		private Int32? _divorce_req_cid;
		private Int32? _divorce_cancel_cid;
		private Boolean? _is_force_divorce;
		private Boolean? _is_agree_divorce;
		private Hashtable _marry_gifts;
		private Boolean? _is_fetched_gift;
		private Int32? _lover_vip;
		private Int32? _lover_gender;
		private Int32? _lover_prof;
		private Hashtable _act_add_initmacy_map;
		private Int32? _head_id;
		private Int32? _head_frame_id;
		#endregion
	}
	/// <summary>
	/// Wraps one LoversInfo as field 1 and has no other data.
	/// </summary>
	public class B2C_LOVERS_GET_LOVERS_INFO : IPBData
    {
        #region construct
        public B2C_LOVERS_GET_LOVERS_INFO()
        {
        }
        #endregion

        #region property accesser
        public LoversInfo lovers_info
        {
            set { this._lovers_info = value; }
            get { return this._lovers_info; }
        }
        #endregion

        #region pb protocol
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo = null;

				// This field passes false as the fourth argument, where B2C_LOVERS_UPDATE_ATTRIB
				// passes true for the same field number and type. That argument and the message
				// name are the only differences between the two descriptors.
				fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120580), false, false, PackLovers.LoversInfo.GetPBMsgInfo(), typeof(PackLovers.LoversInfo), (byte)21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Common Part For All Messages
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(119984);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120524);
				gs_PBMsgInfo.tpCreateMsg = typeof(PackLovers.B2C_LOVERS_GET_LOVERS_INFO);
				// Finish
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			// The same cached descriptor is returned on every call after the first.
			PBBase.CPBMessageInfo msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
		#endregion

		#region private fields
		/// <summary>
		/// Starts as null, because the constructor assigns nothing.
		/// </summary>
		private LoversInfo _lovers_info;
		#endregion
	}
	/// <summary>
	/// Same shape as B2C_LOVERS_GET_LOVERS_INFO: one LoversInfo as field 1, under a different
	/// message name.
	/// </summary>
	public class B2C_LOVERS_UPDATE_ATTRIB : IPBData
    {
        #region construct
        public B2C_LOVERS_UPDATE_ATTRIB()
        {
        }
        #endregion

        #region property accesser
        public LoversInfo lovers_info
        {
            set { this._lovers_info = value; }
            get { return this._lovers_info; }
        }
        #endregion

        #region pb protocol
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo = null;

				// Building this entry also builds LoversInfo's descriptor, and through it
				// appear_base's, if neither exists yet.
				fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120580), false, true, PackLovers.LoversInfo.GetPBMsgInfo(), typeof(PackLovers.LoversInfo), (byte)21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Common Part For All Messages
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(119984);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120606);
				gs_PBMsgInfo.tpCreateMsg = typeof(PackLovers.B2C_LOVERS_UPDATE_ATTRIB);
				// Finish
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			PBBase.CPBMessageInfo msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
		#endregion

		#region private fields
		private LoversInfo _lovers_info;
		#endregion
	}
	/// <summary>
	/// Carries no data; the message consists only of its name and type.
	/// </summary>
	public class C2B_LOVERS_GET_MARRY_FRIENDS : IPBData
    {
        #region construct
        public C2B_LOVERS_GET_MARRY_FRIENDS()
        {
        }
        #endregion
        #region pb protocol
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                // No field entries are added, so the descriptor lists no fields. The package name,
                // message name and type are still set before AddFldInfoFinished runs.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

				// Common Part For All Messages
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(119984);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(120658);
				gs_PBMsgInfo.tpCreateMsg = typeof(PackLovers.C2B_LOVERS_GET_MARRY_FRIENDS);
				// Finish
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			// The same cached descriptor is returned on every call after the first.
			PBBase.CPBMessageInfo msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
		#endregion
	}
}
