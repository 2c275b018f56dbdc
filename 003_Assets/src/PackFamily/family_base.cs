/*
 * Holds one family record as a message data object and describes its seven fields for the PBBase
 * message code. GetPBMsgInfo builds one static CPBMessageInfo on first use, adding each field's
 * number, name, CLR type and wire type, then setting the package and message names before
 * finishing. The properties read and write nullable backing fields that stay null until assigned.
 */
using System;
using PBBase;
namespace PackFamily {
    public class family_base : IPBData {
        /// <summary>
        /// Null until the first GetPBMsgInfo call fills it; every instance then shares the same
        /// description.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable backing fields let an unassigned field be told apart from a zero or false
        /// value.
        /// </summary>
        private int? _id;
        private string _title;
        private int? _type;
        private string _captain_nick;
        private int? _member_num;
        private int? _order_id;
        private bool? _is_applied;
        public family_base() {
        }
        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, "title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, "type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, "captain_nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(5, "member_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Only order_id and is_applied pass true as the fourth argument, matching the two
                // properties that return their nullable value as is.
                fldInfo = new CPBFieldInfo(6, "order_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(7, "is_applied", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.strPkgName = "PackFamily";
                gs_PBMsgInfo.strMsgName = "family_base";
                gs_PBMsgInfo.tpCreateMsg = typeof(family_base);
                // Called last, after all seven fields and both names are set.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int id {
            get {
                // Throws InvalidOperationException if id was never assigned; type and member_num
                // behave the same way.
                return _id.Value;
            }
            set {
                _id = value;
            }
        }
        public string title {
            get {
                return _title;
            }
            set {
                _title = value;
            }
        }
        public int type {
            get {
                return _type.Value;
            }
            set {
                _type = value;
            }
        }
        public string captain_nick {
            get {
                return _captain_nick;
            }
            set {
                _captain_nick = value;
            }
        }
        public int member_num {
            get {
                return _member_num.Value;
            }
            set {
                _member_num = value;
            }
        }
        public int? order_id {
            get {
                // Returns null when unassigned, unlike id, so callers must check for a value.
                return _order_id;
            }
            set {
                _order_id = value;
            }
        }
        public bool? is_applied {
            get {
                return _is_applied;
            }
            set {
                _is_applied = value;
            }
        }
    }
}
