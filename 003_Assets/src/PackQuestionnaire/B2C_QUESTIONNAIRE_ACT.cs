/*
 * Carries a questionnaire activity message: a time window, level and VIP bounds, a joined flag and
 * a survey string, plus a cached field descriptor. Integer and bool properties sit over nullable
 * backing fields, so reads of unset values fall back to 0 or false. survey is a plain reference
 * and reads null when unset. GetPBMsgInfo registers the eight fields with numbers 1 to 8 in
 * declaration order, on the first call only.
 */
using PBBase;

namespace PackQuestionnaire
{
    public class B2C_QUESTIONNAIRE_ACT: IPBData
    {
        public int begin_time
        {
            get
            {
                // If begin_time was never set this returns 0, the same as an explicit 0.
                return ((this._begin_time == null) ? 0 : this._begin_time.Value);
            }
            set
            {
                // The setter always stores a value, so assigning 0 marks the field as present even
                // though reads look the same as when it is unset.
                this._begin_time = new int?(value);
            }
        }

        public int end_time
        {
            get
            {
                return ((this._end_time == null) ? 0 : this._end_time.Value);
            }
            set
            {
                this._end_time = new int?(value);
            }
        }

        public int character_level_min
        {
            get
            {
                // The level bounds are two separate backing fields. Setting one leaves the other
                // untouched, and an unset bound reads 0.
                return ((this._character_level_min == null) ? 0 : this._character_level_min.Value);
            }
            set
            {
                this._character_level_min = new int?(value);
            }
        }

        public int character_level_max
        {
            get
            {
                return ((this._character_level_max == null) ? 0 : this._character_level_max.Value);
            }
            set
            {
                this._character_level_max = new int?(value);
            }
        }

        public int character_vip_min
        {
            get
            {
                // The VIP bounds work the same way: with neither set, both min and max read 0.
                return ((this._character_vip_min == null) ? 0 : this._character_vip_min.Value);
            }
            set
            {
                this._character_vip_min = new int?(value);
            }
        }

        public int character_vip_max
        {
            get
            {
                return ((this._character_vip_max == null) ? 0 : this._character_vip_max.Value);
            }
            set
            {
                this._character_vip_max = new int?(value);
            }
        }

        public bool has_join
        {
            get
            {
                // False covers both the unset case and an explicit false.
                return (this._has_join != null && this._has_join.Value);
            }
            set
            {
                this._has_join = new bool?(value);
            }
        }

        public string survey
        {
            get
            {
                // There is no fallback here: an unset survey returns null, so callers get null
                // rather than an empty string.
                return this._survey;
            }
            set
            {
                this._survey = value;
            }
        }

        /// <summary>
        /// Later calls skip construction and return the stored descriptor. The first call fills it
        /// field by field and ends with AddFldInfoFinished.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo != null)
            {
                return B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo;
            }
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo = new CPBMessageInfo();
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.strMsgName = "B2C_QUESTIONNAIRE_ACT";
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.strPkgName = "PackQuestionnaire";
            CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "begin_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(2, "end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(3, "character_level_min", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(4, "character_level_max", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(5, "character_vip_min", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(6, "character_vip_max", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            // has_join is registered as PBDT_BOOL and survey as PBDT_STRING. The other six fields
            // use PBDT_INT32 with typeof(int).
            cpbfieldInfo = new CPBFieldInfo(7, "has_join", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(8, "survey", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            // tpCreateMsg is set to this class after the last field is added and before
            // AddFldInfoFinished is called.
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_QUESTIONNAIRE_ACT);
            B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo.AddFldInfoFinished();
            return B2C_QUESTIONNAIRE_ACT.gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _begin_time;

        private int? _end_time;

        private int? _character_level_min;

        private int? _character_level_max;

        private int? _character_vip_min;

        private int? _character_vip_max;

        private bool? _has_join;

        private string _survey;
    }
}
