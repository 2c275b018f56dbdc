/*
 * Describes one friend entry as a protobuf-style message for the PBBase serialization layer. A
 * lazily built, shared CPBMessageInfo maps wire field numbers 1 to 18 to names, CLR types and
 * PBMSG_DATATYPE codes, and each instance holds one backing field per wire field. Each backing
 * field starts without a value, and the public properties read and write it directly. An unset
 * field therefore reads as null, except friend_gcid, whose getter casts to ulong. GetPBMsgInfo can
 * be called without any instance, because the schema lives in a static field that all FriendsData
 * objects share.
 */
using PBBase;

namespace PackFriend
{
    /// <summary>
    /// Plain data holder: apart from storage, its behaviour comes from the IPBData contract and the
    /// field table that GetPBMsgInfo returns.
    /// </summary>
    public class FriendsData : IPBData
    {
        /// <summary>
        /// Cached schema for this message type, null until the first GetPBMsgInfo call and reused
        /// by every later call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

    #region MessageElement Define
            /// <summary>
            /// new ulong?() produces a nullable with no value, the same as null, so this field is
            /// unset after construction just like the fields initialised with null.
            /// </summary>
            private ulong? _friend_gcid = new ulong?();
            private string _friend_nick = null;
            private int? _focus_time = null;
            private int? _last_talk_time = null;
            private int? _make_friends_time = null;
            private byte? _friend_type = null;
            private bool? _is_online = null;
            private int? _vip_level = null;
            private byte? _gender = null;
            private byte? _prof = null;
            private int? _intimacy = null;
            private bool? _is_both_friends = null;
            private string _friend_unique_key = null;
            /// <summary>
            /// Like _friend_gcid, this starts without a value, but its property is int?, so reading
            /// it before it is set gives null rather than throwing.
            /// </summary>
            private int? _friend_cid = new int?();
            private byte? _level = null;
            private int? _mineral_help_time = null;
            private int? _head_id = new int?();
            private int? _head_frame_id = null;
    #endregion

            /// <summary>
            /// Builds the field table on the first call and returns the same instance afterwards.
            /// The field numbers 1 to 18 follow the order of the backing fields, and each entry
            /// pairs a CLR type with a PBMSG_DATATYPE code, for example byte with PBDT_UINT8 and
            /// ulong with PBDT_UINT64.
            /// </summary>
            public static CPBMessageInfo GetPBMsgInfo()
            {

            
                // Later calls skip the whole block and return the cached table.
                if(gs_PBMsgInfo == null)
                {	
                    gs_PBMsgInfo = new CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = "PackFriend";
                    gs_PBMsgInfo.strMsgName = "FriendsData";
                    gs_PBMsgInfo.tpCreateMsg = typeof(FriendsData);

                    CPBFieldInfo fldInfo;
                    // The fourth argument is false only for fields 1, 2 and 13 (friend_gcid,
                    // friend_nick, friend_unique_key) and true for every other field of this
                    // message.
                    fldInfo = new CPBFieldInfo(1, "friend_gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(2, "friend_nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(3, "focus_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(4, "last_talk_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(5, "make_friends_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(6, "friend_type", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(7, "is_online", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(8, "vip_level", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(9, "gender", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(10, "prof", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(11, "intimacy", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(12, "is_both_friends", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    // Both string fields map to PBDT_STRING and carry the same flag pattern as
                    // field 1.
                    fldInfo = new CPBFieldInfo(13, "friend_unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(14, "friend_cid", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(15, "level", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(16, "mineral_help_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(17, "head_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(18, "head_frame_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    // Called once, after all eighteen AddFldInfo calls and before the first
                    // return, so callers receive the table only after every field has been added.
                    gs_PBMsgInfo.AddFldInfoFinished();
                }

                return gs_PBMsgInfo;
            }

        #region Function
        #region Fields
        /// <summary>
        /// Unlike the other value-type properties, this one exposes a non-nullable ulong.
        /// </summary>
        public ulong friend_gcid
        {
            // The cast throws InvalidOperationException while _friend_gcid has no value: new
            // FriendsData().friend_gcid throws, whereas after friend_gcid = 5 it returns 5.
            get { return (ulong)_friend_gcid; }
            set { _friend_gcid = value; }
        }
        /// <summary>
        /// Reference-type property that returns null until a string is assigned; assigning null
        /// clears it again.
        /// </summary>
        public string friend_nick
        {
            get { return _friend_nick; }
            set { _friend_nick = value; }
        }
        /// <summary>
        /// Nullable passthrough: null means not set, and setting null returns the field to that
        /// state. The properties down to head_frame_id follow the same pattern.
        /// </summary>
        public int? focus_time
        {
            get { return _focus_time; }
            set { _focus_time = value; }
        }
        public int? last_talk_time
        {
            get { return _last_talk_time; }
            set { _last_talk_time = value; }
        }
        public int? make_friends_time
        {
            get { return _make_friends_time; }
            set { _make_friends_time = value; }
        }
        public byte? friend_type
        {
            get { return _friend_type; }
            set { _friend_type = value; }
        }
        public bool? is_online
        {
            get { return _is_online; }
            set { _is_online = value; }
        }
        public int? vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        public byte? gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        public byte? prof
        {
            get { return _prof; }
            set { _prof = value; }
        }
        public int? intimacy
        {
            get { return _intimacy; }
            set { _intimacy = value; }
        }
        public bool? is_both_friends
        {
            get { return _is_both_friends; }
            set { _is_both_friends = value; }
        }
        public string friend_unique_key
        {
            get { return _friend_unique_key; }
            set { _friend_unique_key = value; }
        }
        public int? friend_cid
        {
            get { return _friend_cid; }
            set { _friend_cid = value; }
        }
        public byte? level
        {
            get { return _level; }
            set { _level = value; }
        }
        public int? mineral_help_time
        {
            get { return _mineral_help_time; }
            set { _mineral_help_time = value; }
        }
        public int? head_id
        {
            get { return _head_id; }
            set { _head_id = value; }
        }
        /// <summary>
        /// Matches field 18, the highest number registered in GetPBMsgInfo.
        /// </summary>
        public int? head_frame_id
        {
            get { return _head_frame_id; }
            set { _head_frame_id = value; }
        }
        #endregion

        #region Methods
        #endregion
        #endregion

    }
}
