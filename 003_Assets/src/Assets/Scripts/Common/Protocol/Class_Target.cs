/*
 * Defines the PackTarget message classes, each tying a plain C# data holder to the PBBase
 * serialization layer through IPBData. Each class's static GetPBMsgInfo builds one shared
 * CPBMessageInfo on first call. It records the class type, the package and message names, and one
 * CPBFieldInfo per field, giving its field number, name, CLR type and wire data type, then calls
 * AddFldInfoFinished. Integer fields are held as Nullable<Int32>, so reading one before it is set
 * throws. passport_target is used as the element type inside the info and update messages, so
 * their descriptors build passport_target's descriptor first when it does not exist yet.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackTarget
{
    public class M2C_TARGET_ACHIVE_NEW : IPBData
    {
        /// <summary>
        /// Builds the descriptor only while gs_PBMsgInfo is null; every later call returns that
        /// same cached instance without re-adding fields.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Records the concrete class this descriptor belongs to, alongside the package and
                // message names set next.
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TARGET_ACHIVE_NEW);
                gs_PBMsgInfo.strPkgName = "PackTarget";
                gs_PBMsgInfo.strMsgName = "M2C_TARGET_ACHIVE_NEW";
                {
                    // Field number 1 maps achieve_id as INT32; both flags are false and no nested
                    // descriptor is passed because this is a single scalar, unlike the list and
                    // message fields further down.
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "achieve_id", false, false, null, typeof (Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                // Called once, after every field has been added and before the descriptor is
                // returned and cached for reuse.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        /// <summary>
        /// Shared by all instances of this class; stays null until the first GetPBMsgInfo call
        /// fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Nullable so that an unset value can be told apart from zero; the getter reads .Value and
        /// throws InvalidOperationException while nothing has been assigned.
        /// </summary>
        private System.Nullable<Int32> _achieve_id;
        public M2C_TARGET_ACHIVE_NEW()
        {
        }
        public Int32 achieve_id
        {
            get
            {
                return _achieve_id.Value;
            }
            set
            {
                _achieve_id = value;
            }
        }

    }

    /// <summary>
    /// Same shape as M2C_TARGET_ACHIVE_NEW: one INT32 field, number 1, named achieve_id; only the
    /// class type and message name differ.
    /// </summary>
    public class C2M_TARGET_ACHIVE_TO_GOOGLE_SUC : IPBData
    {
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TARGET_ACHIVE_TO_GOOGLE_SUC);
                gs_PBMsgInfo.strPkgName = "PackTarget";
                gs_PBMsgInfo.strMsgName = "C2M_TARGET_ACHIVE_TO_GOOGLE_SUC";
                {
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "achieve_id", false, false, null, typeof (Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        private static CPBMessageInfo gs_PBMsgInfo;

        private System.Nullable<Int32> _achieve_id;
        public C2M_TARGET_ACHIVE_TO_GOOGLE_SUC()
        {
        }
        public Int32 achieve_id
        {
            get
            {
                // Throws if achieve_id was never assigned, for example on a freshly constructed
                // instance.
                return _achieve_id.Value;
            }
            set
            {
                _achieve_id = value;
            }
        }

    }

    /// <summary>
    /// Holds three INT32 fields, numbered 1 to 3 in the order id, score, status; the passport
    /// messages below use it as a nested message type.
    /// </summary>
    public class passport_target : IPBData
    {
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(passport_target);
                gs_PBMsgInfo.strPkgName = "PackTarget";
                gs_PBMsgInfo.strMsgName = "passport_target";
                {
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof (Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                {
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(2, "score", false, false, null, typeof (Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                {
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(3, "status", false, false, null, typeof (Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Each backing field starts as null, so reading id, score or status before it is set
        /// throws instead of returning 0.
        /// </summary>
        private System.Nullable<Int32> _id;
        private System.Nullable<Int32> _score;
        private System.Nullable<Int32> _status;
        public passport_target()
        {
        }
        public Int32 id
        {
            get
            {
                return _id.Value;
            }
            set
            {
                _id = value;
            }
        }
        public Int32 score
        {
            get
            {
                return _score.Value;
            }
            set
            {
                _score = value;
            }
        }
        public Int32 status
        {
            get
            {
                return _status.Value;
            }
            set
            {
                _status = value;
            }
        }

    }

    public class M2C_PASSPORT_TARGET_INFO : IPBData
    {
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PASSPORT_TARGET_INFO);
                gs_PBMsgInfo.strPkgName = "PackTarget";
                gs_PBMsgInfo.strMsgName = "M2C_PASSPORT_TARGET_INFO";
                {
                    // Field 1 is a list of nested messages: both flags are true, passport_target's
                    // descriptor is passed for the elements, and the CLR type is
                    // List<passport_target>.
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "passport_targets", true, true, passport_target.GetPBMsgInfo(), typeof (List<passport_target>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                {
                    // Field 2 sits between the two lists and is a plain INT32 scalar, so it passes
                    // no nested descriptor.
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(2, "passport_num", false, false, null, typeof (Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                {
                    // Field 3 has the same list-of-passport_target shape as field 1, so both lists
                    // share passport_target's single cached descriptor.
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(3, "next_targets", true, true, passport_target.GetPBMsgInfo(), typeof (List<passport_target>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// The list fields are plain references, null until assigned; unlike passport_num, their
        /// getters return null rather than throwing.
        /// </summary>
        private List<passport_target> _passport_targets;
        private System.Nullable<Int32> _passport_num;
        private List<passport_target> _next_targets;
        public M2C_PASSPORT_TARGET_INFO()
        {
        }
        /// <summary>
        /// The getter hands back the stored list itself, so adding to or removing from it changes
        /// this message's contents directly.
        /// </summary>
        public List<passport_target> passport_targets
        {
            get
            {
                return _passport_targets;
            }
            set
            {
                _passport_targets = value;
            }
        }
        public Int32 passport_num
        {
            get
            {
                // Throws if passport_num was never set, even when the two lists have been filled.
                return _passport_num.Value;
            }
            set
            {
                _passport_num = value;
            }
        }
        public List<passport_target> next_targets
        {
            get
            {
                return _next_targets;
            }
            set
            {
                _next_targets = value;
            }
        }

    }

    public class M2C_PASSPORT_TARGET_INFO_UPDATE : IPBData
    {
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PASSPORT_TARGET_INFO_UPDATE);
                gs_PBMsgInfo.strPkgName = "PackTarget";
                gs_PBMsgInfo.strMsgName = "M2C_PASSPORT_TARGET_INFO_UPDATE";
                {
                    // A single nested message: the first flag is false and the second true, with
                    // passport_target as both the descriptor and the CLR type; compare the
                    // true/true list fields above.
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "update_passport", false, true, passport_target.GetPBMsgInfo(), typeof (passport_target), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// A reference that is null until set; the getter returns null and does not throw.
        /// </summary>
        private passport_target _update_passport;
        public M2C_PASSPORT_TARGET_INFO_UPDATE()
        {
        }
        public passport_target update_passport
        {
            get
            {
                return _update_passport;
            }
            set
            {
                _update_passport = value;
            }
        }

    }

    /// <summary>
    /// Carries one INT32 field, id, as field number 1.
    /// </summary>
    public class C2M_PASSPORT_TARGET_REWARD : IPBData
    {
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PASSPORT_TARGET_REWARD);
                gs_PBMsgInfo.strPkgName = "PackTarget";
                gs_PBMsgInfo.strMsgName = "C2M_PASSPORT_TARGET_REWARD";
                {
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof (Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        private static CPBMessageInfo gs_PBMsgInfo;

        private System.Nullable<Int32> _id;
        public C2M_PASSPORT_TARGET_REWARD()
        {
        }
        public Int32 id
        {
            get
            {
                // Reading id on an instance whose id was never assigned throws.
                return _id.Value;
            }
            set
            {
                _id = value;
            }
        }

    }

    /// <summary>
    /// Has the same field layout as C2M_PASSPORT_TARGET_REWARD, but it keeps a separate cached
    /// descriptor holding its own type and message name.
    /// </summary>
    public class M2C_PASSPORT_TARGET_REWARD : IPBData
    {
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PASSPORT_TARGET_REWARD);
                gs_PBMsgInfo.strPkgName = "PackTarget";
                gs_PBMsgInfo.strMsgName = "M2C_PASSPORT_TARGET_REWARD";
                {
                    CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof (Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(tmpFldInfo);                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        private static CPBMessageInfo gs_PBMsgInfo;

        private System.Nullable<Int32> _id;
        public M2C_PASSPORT_TARGET_REWARD()
        {
        }
        public Int32 id
        {
            get
            {
                // As with every Nullable-backed getter here, this throws while _id is null.
                return _id.Value;
            }
            set
            {
                _id = value;
            }
        }

    }
}
