/*
 * Defines the message types for answering guess questions, built on the PBBase serialization
 * layer: a client answer request and its reply, plus an empty award-preview request and its reply.
 * Each class keeps its values in properties. On the first call to its static GetPBMsgInfo, each
 * class builds a CPBMessageInfo descriptor listing every field's number, name, CLR type and wire
 * data type. That descriptor is cached in a static field and returned on later calls. Reply
 * descriptors with lists of GuessAward or GuessAwardPreview embed those types' own descriptors, so
 * building a reply descriptor builds the nested ones first.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGuess
{
    public class C2B_GUESS_ANSWER : IPBData
    {
        /// <summary>
        /// Descriptor cache for this type; it stays null until the first GetPBMsgInfo call, and
        /// after that the same instance is returned each time.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// The backing value is nullable so an unset field stays null; the getter's cast to int
        /// throws InvalidOperationException if the property is read before it is set.
        /// </summary>
        private int? _question_id;
        public int question_id
        {
            get { return (int)_question_id; }
            set { _question_id = value; }
        }
        private int? _option_id;
        public int option_id
        {
            get { return (int)_option_id; }
            set { _option_id = value; }
        }

        public C2B_GUESS_ANSWER()
        {
        }
        /// <summary>
        /// Builds the descriptor once. It sets the type used to create instances and the message
        /// and package names, registers fields 1 and 2 in number order, then calls
        /// AddFldInfoFinished to close the field list before returning it.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GUESS_ANSWER);
            CPBFieldInfo pbField;
            gs_PBMsgInfo.strMsgName = "C2B_GUESS_ANSWER";
            gs_PBMsgInfo.strPkgName = "PackGuess";
            // Field number 1 maps to question_id as a 32-bit int; the number and name here must
            // match the peer's definition of this message.
            pbField = new CPBFieldInfo(1, "question_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            pbField = new CPBFieldInfo(2, "option_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
    }
    public class B2C_GUESS_ANSWER : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _question_id;
        public int question_id
        {
            get { return (int)_question_id; }
            set { _question_id = value; }
        }
        private int? _option_id;
        public int option_id
        {
            get { return (int)_option_id; }
            set { _option_id = value; }
        }
        /// <summary>
        /// Same nullable pattern as question_id: reading is_right before it is assigned throws.
        /// </summary>
        private bool? _is_right;
        public bool is_right
        {
            get { return (bool)_is_right; }
            set { _is_right = value; }
        }
        /// <summary>
        /// Lists start empty rather than null, so a reply with no awards can be iterated without a
        /// null check; the setter can still assign null.
        /// </summary>
        private List<GuessAward> _equips = new List<GuessAward>();
        public List<GuessAward> equips
        {
            get { return _equips; }
            set { _equips = value; }
        }
        /// <summary>
        /// Unlike question_id and option_id, these counters expose int? directly, so callers must
        /// handle a missing value themselves.
        /// </summary>
        private int? _decode_total_num;
        public int? decode_total_num
        {
            get { return _decode_total_num; }
            set { _decode_total_num = value; }
        }
        private int? _progress_num;
        public int? progress_num
        {
            get { return _progress_num; }
            set { _progress_num = value; }
        }
        private int? _decode_my_num;
        public int? decode_my_num
        {
            get { return _decode_my_num; }
            set { _decode_my_num = value; }
        }
        private List<GuessAward> _progress_award = new List<GuessAward>();
        public List<GuessAward> progress_award
        {
            get { return _progress_award; }
            set { _progress_award = value; }
        }

        public B2C_GUESS_ANSWER()
        {
        }
        /// <summary>
        /// Registers fields 1 through 8 in number order, then finishes the descriptor; the nested
        /// GuessAward descriptor is fetched for fields 4 and 8.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GUESS_ANSWER);
            CPBFieldInfo pbField;
            gs_PBMsgInfo.strMsgName = "B2C_GUESS_ANSWER";
            gs_PBMsgInfo.strPkgName = "PackGuess";
            pbField = new CPBFieldInfo(1, "question_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            pbField = new CPBFieldInfo(2, "option_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            pbField = new CPBFieldInfo(3, "is_right", false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            // Repeated message field: both flag arguments are true, as for every list field here,
            // and the nested GuessAward descriptor is passed in, so this call also builds
            // GuessAward's cached descriptor.
            pbField = new CPBFieldInfo(4, "equips", true, true, GuessAward.GetPBMsgInfo(), typeof(List<GuessAward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            // Fields 5 to 7 pass false then true, the pattern used here for the int? properties,
            // whereas question_id, option_id and is_right pass false, false.
            pbField = new CPBFieldInfo(5, "decode_total_num", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            pbField = new CPBFieldInfo(6, "progress_num", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            pbField = new CPBFieldInfo(7, "decode_my_num", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            pbField = new CPBFieldInfo(8, "progress_award", true, true, GuessAward.GetPBMsgInfo(), typeof(List<GuessAward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
    }
    /// <summary>
    /// A request with no fields; its descriptor carries only the names and the creation type.
    /// </summary>
    public class C2B_GUESS_AWARD_PREVIEW : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public C2B_GUESS_AWARD_PREVIEW()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GUESS_AWARD_PREVIEW);
            gs_PBMsgInfo.strMsgName = "C2B_GUESS_AWARD_PREVIEW";
            gs_PBMsgInfo.strPkgName = "PackGuess";
            // AddFldInfoFinished is still called with zero fields added, keeping the same build
            // sequence as the other messages.
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
    }
    public class B2C_GUESS_AWARD_PREVIEW : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private List<GuessAward> _equips_answer = new List<GuessAward>();
        public List<GuessAward> equips_answer
        {
            get { return _equips_answer; }
            set { _equips_answer = value; }
        }
        /// <summary>
        /// equips_single and equips_global hold GuessAwardPreview items while equips_answer holds
        /// GuessAward, so each list field is registered with its matching nested descriptor.
        /// </summary>
        private List<GuessAwardPreview> _equips_single = new List<GuessAwardPreview>();
        public List<GuessAwardPreview> equips_single
        {
            get { return _equips_single; }
            set { _equips_single = value; }
        }
        private List<GuessAwardPreview> _equips_global = new List<GuessAwardPreview>();
        public List<GuessAwardPreview> equips_global
        {
            get { return _equips_global; }
            set { _equips_global = value; }
        }

        public B2C_GUESS_AWARD_PREVIEW()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GUESS_AWARD_PREVIEW);
            CPBFieldInfo pbField;
            gs_PBMsgInfo.strMsgName = "B2C_GUESS_AWARD_PREVIEW";
            gs_PBMsgInfo.strPkgName = "PackGuess";
            pbField = new CPBFieldInfo(1, "equips_answer", true, true, GuessAward.GetPBMsgInfo(), typeof(List<GuessAward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            pbField = new CPBFieldInfo(2, "equips_single", true, true, GuessAwardPreview.GetPBMsgInfo(), typeof(List<GuessAwardPreview>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            pbField = new CPBFieldInfo(3, "equips_global", true, true, GuessAwardPreview.GetPBMsgInfo(), typeof(List<GuessAwardPreview>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
    }
}
