/*
 * Declares the PackFriend message classes, each implementing IPBData with typed properties and a
 * static GetPBMsgInfo that describes its fields through a CPBMessageInfo. Scalar values sit in
 * nullable backing fields, so a value that was never set can be told apart from a zero one.
 * GetPBMsgInfo builds one descriptor per class on its first call and caches it. The descriptor
 * gets the package name, the message name and the Type to instantiate, then one CPBFieldInfo per
 * property in field-number order, and finally AddFldInfoFinished. The two list-carrying messages
 * nest the descriptor from FriendsData.GetPBMsgInfo, and several messages carry no fields at all.
 */
using System.Collections.Generic;
using PBBase;
namespace PackFriend
{
    /// <summary>
    /// Carries three fields: a byte type, a string key and an int num that may be left unset.
    /// </summary>
    public class C2M_ADD_INTIMACY : IPBData
    {
        /// <summary>
        /// The getter reads _type.Value, so reading before any assignment throws
        /// InvalidOperationException. The setter wraps the byte, so assigning 0 still marks the
        /// field as set.
        /// </summary>
        public byte type
        {
            get
            {
                return this._type.Value;
            }
            set
            {
                this._type = new byte?(value);
            }
        }
        /// <summary>
        /// Stays null until type is assigned, which keeps an absent value distinct from a zero
        /// byte.
        /// </summary>
        private byte? _type;
        public string friend_unique_key
        {
            get
            {
                return this._friend_unique_key;
            }
            set
            {
                this._friend_unique_key = value;
            }
        }
        private string _friend_unique_key;
        /// <summary>
        /// Unlike type, num exposes the nullable itself, so callers can leave it null and read null
        /// back without an exception.
        /// </summary>
        public int? num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }
        private int? _num;
        public C2M_ADD_INTIMACY()
        {
        }
        /// <summary>
        /// The first call builds the descriptor and stores it in gs_PBMsgInfo. Later calls skip the
        /// block and return the same instance, so fields are never added twice.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (C2M_ADD_INTIMACY.gs_PBMsgInfo == null)
            {
                C2M_ADD_INTIMACY.gs_PBMsgInfo = new CPBMessageInfo();
                C2M_ADD_INTIMACY.gs_PBMsgInfo.strPkgName = "PackFriend";
                C2M_ADD_INTIMACY.gs_PBMsgInfo.strMsgName = "C2M_ADD_INTIMACY";
                C2M_ADD_INTIMACY.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ADD_INTIMACY);
                // Field 1 binds the name "type" to typeof(byte). The string is the property's
                // exact name.
                CPBFieldInfo info = new CPBFieldInfo((short)1, "type", false, false, null, typeof(byte), 14, false, false);
                C2M_ADD_INTIMACY.gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo((short)2, "friend_unique_key", false, false, null, typeof(string), 20, false, false);
                C2M_ADD_INTIMACY.gs_PBMsgInfo.AddFldInfo(info);
                // num is the only scalar here with the fourth argument set to true, and it is also
                // the only property exposed as int? instead of being unwrapped.
                info = new CPBFieldInfo((short)3, "num", false, true, null, typeof(int), 12, false, false);
                C2M_ADD_INTIMACY.gs_PBMsgInfo.AddFldInfo(info);
                // Runs after the last AddFldInfo and closes this descriptor's field list.
                C2M_ADD_INTIMACY.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_ADD_INTIMACY.gs_PBMsgInfo;
        }
        /// <summary>
        /// Shared by every instance of the class, and null until the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
    }
    /// <summary>
    /// A single-field message holding one int, intimacy.
    /// </summary>
    public class B2C_ADD_INITMACY : IPBData
    {
        /// <summary>
        /// Follows the same pattern as type: reading intimacy before it has been set throws
        /// InvalidOperationException.
        /// </summary>
        public int intimacy
        {
            get
            {
                return this._intimacy.Value;
            }
            set
            {
                this._intimacy = new int?(value);
            }
        }
        private int? _intimacy;
        public B2C_ADD_INITMACY()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_ADD_INITMACY.gs_PBMsgInfo == null)
            {
                B2C_ADD_INITMACY.gs_PBMsgInfo = new CPBMessageInfo();
                B2C_ADD_INITMACY.gs_PBMsgInfo.strPkgName = "PackFriend";
                B2C_ADD_INITMACY.gs_PBMsgInfo.strMsgName = "B2C_ADD_INITMACY";
                B2C_ADD_INITMACY.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ADD_INITMACY);
                CPBFieldInfo info = new CPBFieldInfo((short)1, "intimacy", false, false, null, typeof(int), 12, false, false);
                B2C_ADD_INITMACY.gs_PBMsgInfo.AddFldInfo(info);
                B2C_ADD_INITMACY.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return B2C_ADD_INITMACY.gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
    }
    /// <summary>
    /// Has no properties, so its descriptor holds only the names and the Type.
    /// </summary>
    public class C2B_GET_FRIEND_REQUEST_LIST : IPBData
    {
        public C2B_GET_FRIEND_REQUEST_LIST()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (C2B_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo == null)
            {
                C2B_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo = new CPBMessageInfo();
                C2B_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo.strPkgName = "PackFriend";
                C2B_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo.strMsgName = "C2B_GET_FRIEND_REQUEST_LIST";
                C2B_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GET_FRIEND_REQUEST_LIST);
                // Still called with no fields, so a field-less descriptor is finished the same way
                // as the others.
                C2B_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
    }
    public class B2C_GET_FRIEND_REQUEST_LIST : IPBData
    {
        /// <summary>
        /// A plain reference property, null until assigned. No empty list is created by default.
        /// </summary>
        public List<FriendsData> arr_friend
        {
            get
            {
                return this._arr_friend;
            }
            set
            {
                this._arr_friend = value;
            }
        }
        private List<FriendsData> _arr_friend;
        public B2C_GET_FRIEND_REQUEST_LIST()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo == null)
            {
                B2C_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo = new CPBMessageInfo();
                B2C_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo.strPkgName = "PackFriend";
                B2C_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo.strMsgName = "B2C_GET_FRIEND_REQUEST_LIST";
                B2C_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GET_FRIEND_REQUEST_LIST);
                // Both flags are true, and the nested descriptor comes from
                // FriendsData.GetPBMsgInfo(). That call runs before AddFldInfo, so FriendsData's
                // descriptor is built first if it does not exist yet.
                CPBFieldInfo info = new CPBFieldInfo((short)1, "arr_friend", true, true, FriendsData.GetPBMsgInfo(), typeof(List<FriendsData>), 21, false, false);
                B2C_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo.AddFldInfo(info);
                B2C_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return B2C_GET_FRIEND_REQUEST_LIST.gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
    }
    /// <summary>
    /// Holds one string field. A string is already a reference type, so an unset key reads as null
    /// and needs no nullable wrapper.
    /// </summary>
    public class C2B_IGNORE_FRIEND_REQUEST : IPBData
    {
        public string friend_unique_key
        {
            get
            {
                return this._friend_unique_key;
            }
            set
            {
                this._friend_unique_key = value;
            }
        }
        private string _friend_unique_key;
        /// <summary>
        /// Sets nothing, so friend_unique_key starts as null.
        /// </summary>
        public C2B_IGNORE_FRIEND_REQUEST()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (C2B_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo == null)
            {
                C2B_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo = new CPBMessageInfo();
                C2B_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo.strPkgName = "PackFriend";
                C2B_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo.strMsgName = "C2B_IGNORE_FRIEND_REQUEST";
                C2B_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_IGNORE_FRIEND_REQUEST);
                CPBFieldInfo info = new CPBFieldInfo((short)1, "friend_unique_key", false, false, null, typeof(string), 20, false, false);
                C2B_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo.AddFldInfo(info);
                C2B_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
    }
    /// <summary>
    /// Has no fields, and its descriptor carries only names and the Type.
    /// </summary>
    public class B2C_IGNORE_FRIEND_REQUEST : IPBData
    {
        public B2C_IGNORE_FRIEND_REQUEST()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo == null)
            {
                B2C_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo = new CPBMessageInfo();
                B2C_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo.strPkgName = "PackFriend";
                B2C_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo.strMsgName = "B2C_IGNORE_FRIEND_REQUEST";
                B2C_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_IGNORE_FRIEND_REQUEST);
                B2C_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return B2C_IGNORE_FRIEND_REQUEST.gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
    }
    /// <summary>
    /// Has no fields, like C2B_GET_FRIEND_REQUEST_LIST, and its descriptor is built the same way.
    /// </summary>
    public class C2B_IGNORE_ALL_FRIEND_REQUEST : IPBData
    {
        public C2B_IGNORE_ALL_FRIEND_REQUEST()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (C2B_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo == null)
            {
                C2B_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo = new CPBMessageInfo();
                C2B_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo.strPkgName = "PackFriend";
                C2B_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo.strMsgName = "C2B_IGNORE_ALL_FRIEND_REQUEST";
                C2B_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_IGNORE_ALL_FRIEND_REQUEST);
                C2B_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
    }
    /// <summary>
    /// Has no fields, and its descriptor carries only names and the Type.
    /// </summary>
    public class B2C_IGNORE_ALL_FRIEND_REQUEST : IPBData
    {
        public B2C_IGNORE_ALL_FRIEND_REQUEST()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo == null)
            {
                B2C_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo = new CPBMessageInfo();
                B2C_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo.strPkgName = "PackFriend";
                B2C_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo.strMsgName = "B2C_IGNORE_ALL_FRIEND_REQUEST";
                B2C_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_IGNORE_ALL_FRIEND_REQUEST);
                B2C_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return B2C_IGNORE_ALL_FRIEND_REQUEST.gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
    }
    /// <summary>
    /// Carries one list of FriendsData, named arr_friends with a trailing "s", unlike arr_friend
    /// above.
    /// </summary>
    public class B2C_FRIEND_UPDATE_ATTRIB : IPBData
    {
        public List<FriendsData> arr_friends
        {
            get
            {
                return this._arr_friends;
            }
            set
            {
                this._arr_friends = value;
            }
        }
        private List<FriendsData> _arr_friends;
        public B2C_FRIEND_UPDATE_ATTRIB()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_FRIEND_UPDATE_ATTRIB.gs_PBMsgInfo == null)
            {
                B2C_FRIEND_UPDATE_ATTRIB.gs_PBMsgInfo = new CPBMessageInfo();
                B2C_FRIEND_UPDATE_ATTRIB.gs_PBMsgInfo.strPkgName = "PackFriend";
                B2C_FRIEND_UPDATE_ATTRIB.gs_PBMsgInfo.strMsgName = "B2C_FRIEND_UPDATE_ATTRIB";
                B2C_FRIEND_UPDATE_ATTRIB.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FRIEND_UPDATE_ATTRIB);
                // Matches the arr_friend entry except for the name string, which must stay
                // "arr_friends" to match this property.
                CPBFieldInfo info = new CPBFieldInfo((short)1, "arr_friends", true, true, FriendsData.GetPBMsgInfo(), typeof(List<FriendsData>), 21, false, false);
                B2C_FRIEND_UPDATE_ATTRIB.gs_PBMsgInfo.AddFldInfo(info);
                B2C_FRIEND_UPDATE_ATTRIB.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return B2C_FRIEND_UPDATE_ATTRIB.gs_PBMsgInfo;
        }
        /// <summary>
        /// Cached separately from the other classes' descriptors, since each class has its own
        /// static field.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
    }
}
