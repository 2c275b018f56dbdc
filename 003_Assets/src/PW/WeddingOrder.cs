/*
 * Describes a "PW" message with ten fields: four uint values numbered 1 to 4, then a status, two
 * character ids each followed by a nickname, and a signed card status. GetPBMsgInfo builds the
 * shared descriptor once. It adds fields 1 to 10 in number order, each pairing its CLR type with a
 * wire type (uint with PBDT_UINT32, string with PBDT_STRING, int with PBDT_INT32), then closes the
 * list and returns the cached object. Fields 1 to 4 are exposed as plain uint properties whose
 * getters throw when unset. Fields 5 to 10 are exposed as nullable or string properties that
 * return null when unset.
 */
namespace PackWedding
{
    using scg = global::System.Collections.Generic;
    public class WeddingOrder : PBBase.IPBData
    {
        /// <summary>
        /// Shared across all instances; it is filled on the first GetPBMsgInfo call and returned
        /// unchanged afterwards.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        public WeddingOrder()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PW";
                gs_PBMsgInfo.strMsgName = "WeddingOrder";
                gs_PBMsgInfo.tpCreateMsg = typeof(WeddingOrder);

                PBBase.CPBFieldInfo fldInfo = null;
                // Fields 1 to 4 pass false for both flags after the name, the same pattern as the
                // single-value ints in the other messages.
                fldInfo = new PBBase.CPBFieldInfo(
                    1,
                    "weding_id",
                    false,
                    false,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(
                    2,
                    "type",
                    false,
                    false,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(
                    3,
                    "start_time",
                    false,
                    false,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(
                    4,
                    "end_time",
                    false,
                    false,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // From field 5 onward the second flag is true, and each of these fields is exposed
                // as a nullable or string property rather than a plain value.
                fldInfo = new PBBase.CPBFieldInfo(
                    5,
                    "order_status",
                    false,
                    true,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(
                    6,
                    "male_cid",
                    false,
                    true,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // The two nickname fields are the only strings here and pair typeof(string) with
                // PBDT_STRING; each one directly follows its id field, numbered 6/7 and 8/9.
                fldInfo = new PBBase.CPBFieldInfo(
                    7,
                    "male_nick",
                    false,
                    true,
                    null,
                    typeof(string),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_STRING,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(
                    8,
                    "female_cid",
                    false,
                    true,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(
                    9,
                    "female_nick",
                    false,
                    true,
                    null,
                    typeof(string),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_STRING,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // Field 10 is the only signed value in this message, so it uses typeof(int) with
                // PBDT_INT32, while every other numeric field uses uint with PBDT_UINT32.
                fldInfo = new PBBase.CPBFieldInfo(
                    10,
                    "invite_card_status",
                    false,
                    true,
                    null,
                    typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // Runs once, after field 10, so the descriptor is closed only after all ten fields
                // have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo rs_Info = gs_PBMsgInfo;
            return rs_Info;
        }

        #region Fields
        /// <summary>
        /// Every numeric backing field is nullable so that an unset value can be told apart from 0;
        /// the two strings use null for the same purpose.
        /// </summary>
        private System.Nullable<uint> _weding_id;
        private System.Nullable<uint> _type;
        private System.Nullable<uint> _start_time;
        private System.Nullable<uint> _end_time;
        private System.Nullable<uint> _order_status;
        private System.Nullable<uint> _male_cid;
        private string _male_nick;
        private System.Nullable<uint> _female_cid;
        private string _female_nick;
        private System.Nullable<int> _invite_card_status;
        #endregion

        #region Properties
        /// <summary>
        /// The properties for fields 1 to 4 unwrap with .Value, so reading one before it is
        /// assigned throws InvalidOperationException.
        /// </summary>
        public uint weding_id
        {
            get { return _weding_id.Value; }
            set { _weding_id = value; }
        }

        public uint type
        {
            get { return _type.Value; }
            set { _type = value; }
        }

        public uint start_time
        {
            get { return _start_time.Value; }
            set { _start_time = value; }
        }

        public uint end_time
        {
            get { return _end_time.Value; }
            set { _end_time = value; }
        }

        /// <summary>
        /// From here on, the properties pass the nullable through unchanged: a caller gets null for
        /// an unset value and can also assign null to clear it.
        /// </summary>
        public global::System.Nullable<uint> order_status
        {
            get { return _order_status; }
            set { _order_status = value; }
        }

        public global::System.Nullable<uint> male_cid
        {
            get { return _male_cid; }
            set { _male_cid = value; }
        }

        /// <summary>
        /// Returns null until a value is assigned.
        /// </summary>
        public string male_nick
        {
            get { return _male_nick; }
            set { _male_nick = value; }
        }

        public global::System.Nullable<uint> female_cid
        {
            get { return _female_cid; }
            set { _female_cid = value; }
        }

        public string female_nick
        {
            get { return _female_nick; }
            set { _female_nick = value; }
        }

        public global::System.Nullable<int> invite_card_status
        {
            get { return _invite_card_status; }
            set { _invite_card_status = value; }
        }
        #endregion
    }
}
