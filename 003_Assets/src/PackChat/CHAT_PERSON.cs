/*
 * Describes a chat participant record for the PBBase message layer and holds its values.
 * GetPBMsgInfo builds one CPBMessageInfo on its first call, caches it in a static field and
 * returns that instance on every later call. Ten field descriptors are registered, numbered 1 to
 * 8, then 10 and 11. Every property is a plain store over a Nullable or string backing field, so
 * any unset field reads as null.
 */
using System;
using PBBase;

namespace PackChat
{
    /// <summary>
    /// Implements IPBData and declares a parameterless constructor; the descriptor built below
    /// records this class as tpCreateMsg.
    /// </summary>
    public class CHAT_PERSON :IPBData
    {
        public CHAT_PERSON() { }

        /// <summary>
        /// Shared by all CHAT_PERSON instances; it stays null until the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Fills the cache once: it sets names and type, adds each field descriptor in ascending
        /// field-number order, then calls AddFldInfoFinished. Afterwards it returns the cached
        /// descriptor.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo pbFld;

            // Only this null check guards construction; once set, the descriptor is reused
            // unchanged.
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackChat";
                gs_PBMsgInfo.strMsgName = "CHAT_PERSON";
                gs_PBMsgInfo.tpCreateMsg = typeof(CHAT_PERSON);

                    // Same argument layout as in C2B_CHAT. Here every field has its second flag
                    // true and its first flag false, and no field is a list.
                    pbFld = new CPBFieldInfo(
                        1
                        , "gcid"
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
                        2
                        , "nick"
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
                        3
                        , "is_gm"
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
                        4
                        , "vip"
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
                        5
                        , "is_online"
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
                        , "prof"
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
                        7
                        , "gender"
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
                        8
                        , "unique_key"
                        , false
                        , true
                        , null
                        , typeof(System.String)
                        , 20
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    // Field number 9 is not registered; numbering goes from unique_key at 8 to
                    // head_id at 10.
                    pbFld = new CPBFieldInfo(
                        10
                        , "head_id"
                        , false
                        , true
                        , null
                        , typeof(System.Int32)
                        , 12
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);
                    // head_id and head_frame_id are the only signed fields and the only ones
                    // carrying code 12.
                    pbFld = new CPBFieldInfo(
                        11
                        , "head_frame_id"
                        , false
                        , true
                        , null
                        , typeof(System.Int32)
                        , 12
                        ,false
                        , false
                    );

                    gs_PBMsgInfo.AddFldInfo(pbFld);

                // Runs after the last AddFldInfo call and before the descriptor is returned from
                // the cache.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Unlike chat_type in C2B_CHAT, every property here exposes its Nullable directly, so
        /// reading an unset field returns null and does not throw.
        /// </summary>
        private System.Nullable<UInt64> _gcid;
        public System.Nullable<UInt64> gcid
        {
            get
            {
                return _gcid;
            }

            set
            {
                _gcid = value;
            }
        }

        private string _nick;
        public string nick
        {
            get
            {
                return _nick;
            }

            set
            {
                _nick = value;
            }
        }

        /// <summary>
        /// Tri-state: null when unset, otherwise true or false; a consumer must handle null before
        /// treating it as a plain bool.
        /// </summary>
        private System.Nullable<bool> _is_gm;
        public System.Nullable<bool> is_gm
        {
            get
            {
                return _is_gm;
            }

            set
            {
                _is_gm = value;
            }
        }

        private System.Nullable<UInt32> _vip;
        public System.Nullable<UInt32> vip
        {
            get
            {
                return _vip;
            }

            set
            {
                _vip = value;
            }
        }

        private System.Nullable<bool> _is_online;
        public System.Nullable<bool> is_online
        {
            get
            {
                return _is_online;
            }

            set
            {
                _is_online = value;
            }
        }

        private System.Nullable<byte> _prof;
        public System.Nullable<byte> prof
        {
            get
            {
                return _prof;
            }

            set
            {
                _prof = value;
            }
        }

        private System.Nullable<byte> _gender;
        public System.Nullable<byte> gender
        {
            get
            {
                return _gender;
            }

            set
            {
                _gender = value;
            }
        }

        /// <summary>
        /// String fields hold null until assigned, so null means unset, the same as the Nullable
        /// fields.
        /// </summary>
        private string _unique_key;
        public string unique_key
        {
            get
            {
                return _unique_key;
            }

            set
            {
                _unique_key = value;
            }
        }

        /// <summary>
        /// Signed Int32, so negative values are representable, unlike the unsigned vip and gcid
        /// fields.
        /// </summary>
        private System.Nullable<Int32> _head_id;
        public System.Nullable<Int32> head_id
        {
            get
            {
                return _head_id;
            }

            set
            {
                _head_id = value;
            }
        }

        /// <summary>
        /// Matches descriptor 11, the last field registered.
        /// </summary>
        private System.Nullable<Int32> _head_frame_id;
        public System.Nullable<Int32> head_frame_id
        {
            get
            {
                return _head_frame_id;
            }

            set
            {
                _head_frame_id = value;
            }
        }

    }
}
