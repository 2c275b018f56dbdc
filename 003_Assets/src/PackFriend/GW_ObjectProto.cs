/*
 * Declares message classes for the PBBase serializer covering friend listing, friend operations
 * and friend adding, each implementing IPBData. Each class builds one static CPBMessageInfo on its
 * first GetPBMsgInfo call, filling in a package name, a message name, the class type to
 * instantiate and an ordered list of CPBFieldInfo entries, then calls AddFldInfoFinished. Later
 * calls return the cached descriptor. Paired classes share a message name and differ only in
 * tpCreateMsg and fields. Values live in nullable backing fields, so an unset field can be told
 * apart from a set one.
 */
using PBBase;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackFriend
{
    /// <summary>
    /// Carries page_id and an optional friend_type; its descriptor is registered under the same
    /// message name as B2C_GET_FRIENDS.
    /// </summary>
    public class C2B_GET_FRIENDS : IPBData
    {
        /// <summary>
        /// Descriptor cache shared by every instance of this class; it stays null until
        /// GetPBMsgInfo first runs.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable backing field: it stays null until the page_id setter runs, even though the
        /// property exposes a plain byte.
        /// </summary>
        private byte? _page_id;

        private byte? _friend_type;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_GET_FRIENDS()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only on the first call; every later call skips this block
            // and returns the same object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameServer";
                gs_PBMsgInfo.strMsgName = "GW_GET_FRIENDS";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GET_FRIENDS);
                // Fields are registered with numbers counting up from 1 and names that match the
                // properties. In this document, the fourth argument is true exactly where the
                // property exposes a nullable or list type.
                CPBFieldInfo cpbfieldinfo = new CPBFieldInfo(1, "page_id", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                // friend_type's flag is true, which matches its byte? property, unlike page_id
                // above.
                cpbfieldinfo = new CPBFieldInfo(2, "friend_type", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                // Called once, after the last AddFldInfo, so the descriptor is complete before it
                // is cached and returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte page_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading this before any assignment throws InvalidOperationException, because
                // Value on an empty Nullable<byte> throws.
                return this._page_id.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._page_id = new byte?(value);
            }
        }

        /// <summary>
        /// Exposes the nullable directly, so callers can read null and can clear the field by
        /// assigning null.
        /// </summary>
        public byte? friend_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._friend_type;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._friend_type = value;
            }
        }
    }

    /// <summary>
    /// Registered under the same package and message name as C2B_GET_FRIENDS, so the two are told
    /// apart only by tpCreateMsg and their field lists.
    /// </summary>
    public class B2C_GET_FRIENDS : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _page_id;

        private ushort? _count;

        private int? _total_count;

        /// <summary>
        /// The constructor does not create this list, so arr_friends reads as null until a list is
        /// assigned.
        /// </summary>
        private List<FriendsData> _arr_friends;

        private int? _all_total;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_GET_FRIENDS()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameServer";
                gs_PBMsgInfo.strMsgName = "GW_GET_FRIENDS";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GET_FRIENDS);
                // The field numbers here count from 1 to 5 in declaration order, and only
                // arr_friends carries a nested descriptor.
                CPBFieldInfo cpbfieldinfo = new CPBFieldInfo(1, "page_id", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                cpbfieldinfo = new CPBFieldInfo(2, "count", false, true, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                cpbfieldinfo = new CPBFieldInfo(3, "total_count", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                // The only field whose third argument is true and which passes a nested
                // descriptor. Calling FriendsData.GetPBMsgInfo here means FriendsData's descriptor
                // is obtained while this one is being built.
                cpbfieldinfo = new CPBFieldInfo(4, "arr_friends", true, true, FriendsData.GetPBMsgInfo(), typeof(List<FriendsData>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                // all_total comes after arr_friends as field 5 and is flagged like the other
                // nullable-exposed fields.
                cpbfieldinfo = new CPBFieldInfo(5, "all_total", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte page_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws if page_id was never assigned, as in the request class.
                return this._page_id.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._page_id = new byte?(value);
            }
        }

        /// <summary>
        /// count is exposed as ushort?, so a missing value reads as null rather than throwing.
        /// </summary>
        public ushort? count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._count;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._count = value;
            }
        }

        public int total_count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike count and all_total, total_count is exposed as a plain int and throws on
                // read if unset.
                return this._total_count.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._total_count = new int?(value);
            }
        }

        public List<FriendsData> arr_friends
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the same list reference that was assigned, so changes made through it
                // are visible in this message.
                return this._arr_friends;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._arr_friends = value;
            }
        }

        public int? all_total
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads null until assigned.
                return this._all_total;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._all_total = value;
            }
        }
    }

    /// <summary>
    /// All three fields are registered with the fourth argument false, and the two byte properties
    /// read through Value, so op and friend_type must be set before they are read.
    /// </summary>
    public class C2B_OP_FRIEND : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private string _friend_unique_key;

        private byte? _op;

        private byte? _friend_type;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_OP_FRIEND()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameServer";
                gs_PBMsgInfo.strMsgName = "GW_OP_FRIEND";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OP_FRIEND);
                // friend_unique_key is field 1. As a string it needs no nullable wrapper and reads
                // as null when unset.
                CPBFieldInfo cpbfieldinfo = new CPBFieldInfo(1, "friend_unique_key", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                cpbfieldinfo = new CPBFieldInfo(2, "op", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                cpbfieldinfo = new CPBFieldInfo(3, "friend_type", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public string friend_unique_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._friend_unique_key;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._friend_unique_key = value;
            }
        }

        public byte op
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when op has not been assigned.
                return this._op.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._op = new byte?(value);
            }
        }

        public byte friend_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // friend_type is a plain byte here, while C2B_GET_FRIENDS exposes it as byte?.
                return this._friend_type.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._friend_type = new byte?(value);
            }
        }
    }

    /// <summary>
    /// Has no fields, so its descriptor holds only the package name, message name and type before
    /// AddFldInfoFinished.
    /// </summary>
    public class B2C_OP_FRIEND : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_OP_FRIEND()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameServer";
                // Shares the GW_OP_FRIEND message name with C2B_OP_FRIEND.
                gs_PBMsgInfo.strMsgName = "GW_OP_FRIEND";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OP_FRIEND);
                // AddFldInfoFinished is still called even though no AddFldInfo came before it,
                // keeping the same sequence as the other classes.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Holds a single ulong field, friend_gcid.
    /// </summary>
    public class C2B_ADD_FRIEND_LOCAL : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private ulong? _friend_gcid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_ADD_FRIEND_LOCAL()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameServer";
                gs_PBMsgInfo.strMsgName = "GW_ADD_FRIEND_LOCAL";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ADD_FRIEND_LOCAL);
                // The only ulong field in this document; it is registered as field 1 with the
                // fourth argument false.
                CPBFieldInfo cpbfieldinfo = new CPBFieldInfo(1, "friend_gcid", false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public ulong friend_gcid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if friend_gcid was never set.
                return this._friend_gcid.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._friend_gcid = new ulong?(value);
            }
        }
    }

    /// <summary>
    /// Carries two strings and two bytes. Both byte properties throw on read until they are
    /// assigned.
    /// </summary>
    public class C2B_ADD_FRIEND_LEAVEWORD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private string _friend_unique_key;

        private string _friend_nick;

        private byte? _gender;

        private byte? _prof;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_ADD_FRIEND_LEAVEWORD()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameServer";
                gs_PBMsgInfo.strMsgName = "GW_ADD_FRIEND_LEAVEWORD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ADD_FRIEND_LEAVEWORD);
                // Strings are registered first as fields 1 and 2, then the two bytes as fields 3
                // and 4, in the same order as the properties below.
                CPBFieldInfo cpbfieldinfo = new CPBFieldInfo(1, "friend_unique_key", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                cpbfieldinfo = new CPBFieldInfo(2, "friend_nick", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                cpbfieldinfo = new CPBFieldInfo(3, "gender", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                cpbfieldinfo = new CPBFieldInfo(4, "prof", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldinfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public string friend_unique_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._friend_unique_key;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._friend_unique_key = value;
            }
        }

        public string friend_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads null until a nickname is assigned.
                return this._friend_nick;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._friend_nick = value;
            }
        }

        public byte gender
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when gender has not been assigned.
                return this._gender.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gender = new byte?(value);
            }
        }

        public byte prof
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when prof has not been assigned, like the other
                // plain-byte properties.
                return this._prof.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._prof = new byte?(value);
            }
        }
    }
}
