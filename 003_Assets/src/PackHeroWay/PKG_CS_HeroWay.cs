/*
 * Eight message classes are declared, each implementing IPBData and holding its values in private
 * backing fields exposed through plain get/set properties. Every class also has a static
 * GetPBMsgInfo that builds one CPBMessageInfo on the first call and caches it in a static field.
 * That info gets a package name, a message name, one descriptor per field in field-number order, a
 * closing AddFldInfoFinished call, and finally the class's own type in tpCreateMsg. The
 * package-name argument is the same in all eight classes, so they share one package.
 * C2B_HERO_WAY_QUIT, C2B_HERO_WAY_START and C2B_HERO_WAY_SEND_INVITE carry no fields at all.
 */
using PBBase;
using System;

namespace PackHeroWay
{
    /// <summary>
    /// Carries two strings, team_id as field 1 and code as field 2, which are registered in that
    /// order in GetPBMsgInfo.
    /// </summary>
    public class C2M_HERO_WAY_JOIN : IPBData
    {
        /// <summary>
        /// Shared by all instances of this class, and each class in this file has its own copy. It
        /// stays null until the first GetPBMsgInfo call fills it and is never reset afterwards.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Stays null until assigned, because nothing in this class sets it on construction.
        /// </summary>
        private string _team_id;
        private string _code;

        /// <summary>
        /// The constructor makes one static call and assigns no fields, so strings start as null
        /// and nullable flags start without a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_HERO_WAY_JOIN()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        /// <summary>
        /// The null check makes the body run only once, so every later call returns the same cached
        /// object and its descriptors are not added twice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // The message-name argument differs in each class, while this package-name
                // argument is repeated unchanged in all eight.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107856);
                // The first argument is the field number, 1 here and 2 for the next descriptor.
                // Every string field in this file passes typeof(string) with 20, and every bool
                // field passes typeof(bool) with 17.
                CPBFieldInfo _runtimevar2 = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27000), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(_runtimevar2);
                // This descriptor matches field 1's shape except that its fourth argument is true,
                // and it is the only descriptor in the file with that setting.
                CPBFieldInfo _runtimevar3 = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26884), false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(_runtimevar3);
                // Called after both AddFldInfo calls, so the descriptor list is complete before
                // the cached info is returned.
                gs_PBMsgInfo.AddFldInfoFinished();
                // Points back at this class, tying the message description to the type that holds
                // its data.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_HERO_WAY_JOIN);
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// A direct pass-through to _team_id with no checks, so null and empty strings are stored
        /// as given.
        /// </summary>
        public string team_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._team_id; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._team_id = value; }
        }
        public string code
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._code; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._code = value; }
        }
    }

    /// <summary>
    /// Has no data fields, so its message info carries only the package and message names.
    /// </summary>
    public class C2B_HERO_WAY_QUIT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_HERO_WAY_QUIT()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107894);
                // Still called with no descriptors added, which keeps the same build sequence as
                // the classes that do have fields.
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HERO_WAY_QUIT);
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Carries one string, unique_key, as field 1.
    /// </summary>
    public class C2B_HERO_WAY_KICK : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private string _unique_key;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_HERO_WAY_KICK()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107932);
                // Uses the same name argument as match_member's field 1, and both fields back a
                // property called unique_key.
                CPBFieldInfo _runtimevar2 = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22198), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(_runtimevar2);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HERO_WAY_KICK);
            }
            return gs_PBMsgInfo;
        }

        public string unique_key
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._unique_key; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._unique_key = value; }
        }
    }

    /// <summary>
    /// Carries one flag, is_cancel, registered as a bool field numbered 1.
    /// </summary>
    public class C2B_HERO_WAY_CONFIRM : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Nullable, so "never set" stays distinct from false until the setter runs.
        /// </summary>
        private System.Nullable<bool> _is_cancel;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_HERO_WAY_CONFIRM()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107970);
                // The only bool descriptor besides match_member's field 2, and it uses the same
                // typeof(bool) and 17 pairing.
                CPBFieldInfo _runtimevar2 = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108014), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(_runtimevar2);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HERO_WAY_CONFIRM);
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The getter reads _is_cancel.Value, which throws InvalidOperationException if the setter
        /// was never called. Assign it before any read.
        /// </summary>
        public bool is_cancel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._is_cancel.Value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._is_cancel = value; }
        }
    }

    /// <summary>
    /// Has no data fields, and its info is built the same way as C2B_HERO_WAY_QUIT's, with only its
    /// message-name argument different.
    /// </summary>
    public class C2B_HERO_WAY_START : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_HERO_WAY_START()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108036);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HERO_WAY_START);
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Has no data fields either, so its GetPBMsgInfo differs from C2B_HERO_WAY_START only in the
    /// message-name argument and the type it records.
    /// </summary>
    public class C2B_HERO_WAY_SEND_INVITE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_HERO_WAY_SEND_INVITE()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108076);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HERO_WAY_SEND_INVITE);
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Carries one string, nick, as field 1.
    /// </summary>
    public class B2C_HERO_WAY_RCV_INVITE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private string _nick;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_HERO_WAY_RCV_INVITE()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108128);
                // A string descriptor in the same shape as C2B_HERO_WAY_KICK's single field,
                // differing only in the name argument.
                CPBFieldInfo _runtimevar2 = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(_runtimevar2);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_HERO_WAY_RCV_INVITE);
            }
            return gs_PBMsgInfo;
        }

        public string nick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._nick; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._nick = value; }
        }
    }

    /// <summary>
    /// Combines a string key and a bool flag, registered as fields 1 and 2 in that order.
    /// </summary>
    public class match_member : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private string _unique_key;
        /// <summary>
        /// Nullable like _is_cancel, so it has no value until is_pking is assigned.
        /// </summary>
        private System.Nullable<bool> _is_pking;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public match_member()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108178);
                // Same name argument, type and 20 as C2B_HERO_WAY_KICK's field, so both messages
                // describe unique_key identically.
                CPBFieldInfo _runtimevar2 = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22198), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(_runtimevar2);
                // Field number 2 must follow field 1 here, because descriptors are added in
                // field-number order throughout this file.
                CPBFieldInfo _runtimevar3 = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108206), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(_runtimevar3);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(match_member);
            }
            return gs_PBMsgInfo;
        }

        public string unique_key
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._unique_key; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._unique_key = value; }
        }
        /// <summary>
        /// Reading before any assignment throws InvalidOperationException, since the getter returns
        /// _is_pking.Value.
        /// </summary>
        public bool is_pking
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._is_pking.Value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._is_pking = value; }
        }
    }

}
