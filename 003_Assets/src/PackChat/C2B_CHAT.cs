/*
 * Describes a chat message with up to fifteen fields for the PBBase message layer and holds its
 * values. GetPBMsgInfo builds one CPBMessageInfo the first time it is called, stores it in a
 * static field and returns that same instance afterwards. Each field descriptor pairs a field
 * number and a wire name with a CLR type, and each name matches a property below. The properties
 * only store and return values in private backing fields. Most scalars are Nullable, so an unset
 * value reads as null rather than zero or false.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackChat
{
    /// <summary>
    /// Implements IPBData and declares a parameterless constructor; tpCreateMsg below records this
    /// class as the type tied to the descriptor.
    /// </summary>
    public class C2B_CHAT :IPBData
    {
        public C2B_CHAT() { }

        /// <summary>
        /// Holds the descriptor shared by every C2B_CHAT instance; it stays null until the first
        /// GetPBMsgInfo call fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Returns the message descriptor, filling the static cache on the first call. It sets the
        /// package and message names, adds fields 1 through 15 in ascending order, then marks the
        /// list finished. Later calls skip straight to the return.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo pbFld;

            // The null check is the only guard, so the block runs once and every later caller gets
            // the descriptor built here.
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackChat";
                gs_PBMsgInfo.strMsgName = "C2B_CHAT";
                // Ties the descriptor to this class; the names above give the package and message
                // the descriptor is registered under.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHAT);

                    // Arguments run: field number, wire name, two flags, null, the CLR type, a
                    // numeric code, then two more flags. Across both files the numeric code always
                    // goes with the CLR type: String 20, Byte 14, UInt64 19, Boolean 17, UInt32
                    // 16, Int32 12.
                    pbFld = new CPBFieldInfo(
                        1
                        , "chat_content"
                        , false
                        , false
                        , null
                        , typeof(System.String)
                        , 20
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    // chat_content and chat_type are the only descriptors here whose second flag
                    // is false; every later field sets it true.
                    pbFld = new CPBFieldInfo(
                        2
                        , "chat_type"
                        , false
                        , false
                        , null
                        , typeof(System.Byte)
                        , 14
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    // From here on the second flag is true. Apart from chat_type, no property
                    // reads .Value, so an unset field simply reads as null.
                    pbFld = new CPBFieldInfo(
                        3
                        , "recv_nick"
                        , false
                        , true
                        , null
                        , typeof(System.String)
                        , 20
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        4
                        , "recv_gcid"
                        , false
                        , true
                        , null
                        , typeof(System.UInt64)
                        , 19
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        5
                        , "bItemProhibit"
                        , false
                        , true
                        , null
                        , typeof(System.Boolean)
                        , 17
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        6
                        , "voice_id"
                        , false
                        , true
                        , null
                        , typeof(System.String)
                        , 20
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        7
                        , "bTeamInvite"
                        , false
                        , true
                        , null
                        , typeof(System.Boolean)
                        , 17
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        8
                        , "recv_prof"
                        , false
                        , true
                        , null
                        , typeof(System.Byte)
                        , 14
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        9
                        , "recv_gender"
                        , false
                        , true
                        , null
                        , typeof(System.Byte)
                        , 14
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        10
                        , "recv_unique_key"
                        , false
                        , true
                        , null
                        , typeof(System.String)
                        , 20
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        11
                        , "isonline_send"
                        , false
                        , true
                        , null
                        , typeof(System.Boolean)
                        , 17
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        12
                        , "child_game_type_id"
                        , false
                        , true
                        , null
                        , typeof(System.UInt32)
                        , 16
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        13
                        , "langid"
                        , false
                        , true
                        , null
                        , typeof(System.String)
                        , 20
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    // langparams is the only descriptor with the first flag set, and its type is
                    // List<string>. It still carries code 20, the same code the single String
                    // fields use.
                    pbFld = new CPBFieldInfo(
                        14
                        , "langparams"
                        , true
                        , true
                        , null
                        , typeof(List<string>)
                        , 20
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    pbFld = new CPBFieldInfo(
                        15
                        , "langid_new"
                        , false
                        , true
                        , null
                        , typeof(System.String)
                        , 20
                        ,false
                        , false
                    );

                    // Field 15 is the last one added, so the descriptor list is complete once this
                    // call returns.
                    gs_PBMsgInfo.AddFldInfo(pbFld);

                // Called once, after every AddFldInfo call, closing the field list before the
                // cached descriptor is returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private string _chat_content;
        public string chat_content
        {
            get
            {
                return _chat_content;
            }

            set
            {
                _chat_content = value;
            }
        }

        /// <summary>
        /// The backing field is Nullable, but the property exposes a plain byte.
        /// </summary>
        private System.Nullable<byte> _chat_type;
        public byte chat_type
        {
            get
            {
                // Reading chat_type before any value is assigned throws InvalidOperationException,
                // because .Value is read from an empty Nullable.
                return _chat_type.Value;
            }

            set
            {
                _chat_type = value;
            }
        }

        private string _recv_nick;
        public string recv_nick
        {
            get
            {
                return _recv_nick;
            }

            set
            {
                _recv_nick = value;
            }
        }

        /// <summary>
        /// Null here means no receiver id was set; 0 is a distinct, set value.
        /// </summary>
        private System.Nullable<UInt64> _recv_gcid;
        public System.Nullable<UInt64> recv_gcid
        {
            get
            {
                return _recv_gcid;
            }

            set
            {
                _recv_gcid = value;
            }
        }

        /// <summary>
        /// Tri-state: null for unset, otherwise true or false.
        /// </summary>
        private System.Nullable<bool> _bItemProhibit;
        public System.Nullable<bool> bItemProhibit
        {
            get
            {
                return _bItemProhibit;
            }

            set
            {
                _bItemProhibit = value;
            }
        }

        private string _voice_id;
        public string voice_id
        {
            get
            {
                return _voice_id;
            }

            set
            {
                _voice_id = value;
            }
        }

        private System.Nullable<bool> _bTeamInvite;
        public System.Nullable<bool> bTeamInvite
        {
            get
            {
                return _bTeamInvite;
            }

            set
            {
                _bTeamInvite = value;
            }
        }

        private System.Nullable<byte> _recv_prof;
        public System.Nullable<byte> recv_prof
        {
            get
            {
                return _recv_prof;
            }

            set
            {
                _recv_prof = value;
            }
        }

        private System.Nullable<byte> _recv_gender;
        public System.Nullable<byte> recv_gender
        {
            get
            {
                return _recv_gender;
            }

            set
            {
                _recv_gender = value;
            }
        }

        private string _recv_unique_key;
        public string recv_unique_key
        {
            get
            {
                return _recv_unique_key;
            }

            set
            {
                _recv_unique_key = value;
            }
        }

        private System.Nullable<bool> _isonline_send;
        public System.Nullable<bool> isonline_send
        {
            get
            {
                return _isonline_send;
            }

            set
            {
                _isonline_send = value;
            }
        }

        private System.Nullable<UInt32> _child_game_type_id;
        public System.Nullable<UInt32> child_game_type_id
        {
            get
            {
                return _child_game_type_id;
            }

            set
            {
                _child_game_type_id = value;
            }
        }

        private string _langid;
        public string langid
        {
            get
            {
                return _langid;
            }

            set
            {
                _langid = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's list reference without copying it, so later changes to
        /// that list show through this property.
        /// </summary>
        private List<string> _langparams;
        public List<string> langparams
        {
            get
            {
                return _langparams;
            }

            set
            {
                _langparams = value;
            }
        }

        /// <summary>
        /// Matches descriptor 15, the last field registered.
        /// </summary>
        private string _langid_new;
        public string langid_new
        {
            get
            {
                return _langid_new;
            }

            set
            {
                _langid_new = value;
            }
        }

    }
}
