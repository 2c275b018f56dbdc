/*
 * Holds the M2C_GANG_GET_SKILL_INFO payload: two optional ids, a list of GangSkill entries, one
 * Effects value and a list of floats. GetPBMsgInfo builds a single cached descriptor with fields
 * numbered 1 to 5. It fetches the GangSkill and Effects descriptors while building, so both nested
 * types are described before this message's descriptor is finished.
 */
using System.Collections.Generic;
namespace PackGang
{
    public class M2C_GANG_GET_SKILL_INFO : PBBase.IPBData
    {
        #region params
        /// <summary>
        /// These properties expose int?, unlike the .Value getters in the other messages, so an
        /// unset gang_id or member_cid reads as null instead of throwing.
        /// </summary>
        private int? _gang_id;
        public int? gang_id
        {
            get{ return this._gang_id; }
            set{ this._gang_id = value; }
        }
        private int? _member_cid;
        public int? member_cid
        {
            get{ return this._member_cid; }
            set{ this._member_cid = value; }
        }
        /// <summary>
        /// Null until assigned; the setter keeps the caller's list reference without copying.
        /// </summary>
        private List<GangSkill> _arr_gang_skill;
        public List<GangSkill> arr_gang_skill
        {
            get{ return this._arr_gang_skill; }
            set{ this._arr_gang_skill = value; }
        }
        private Effects _skill_effect_ratio;
        public Effects skill_effect_ratio
        {
            get{ return this._skill_effect_ratio; }
            set{ this._skill_effect_ratio = value; }
        }
        /// <summary>
        /// Plain float values, so this list needs no nested descriptor.
        /// </summary>
        private List<float> _skill_job_effect_ratio;
        public List<float> skill_job_effect_ratio
        {
            get{ return this._skill_job_effect_ratio; }
            set{ this._skill_job_effect_ratio = value; }
        }
        #endregion

        public M2C_GANG_GET_SKILL_INFO (){}
        #region pb_support
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_GANG_GET_SKILL_INFO";
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANG_GET_SKILL_INFO);

                // The ids register with the second flag set to true, the same as both list fields.
                // Only skill_effect_ratio at field 4 leaves that flag false.
                PBBase.CPBFieldInfo tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, "gang_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                tmpFldInfo = new PBBase.CPBFieldInfo((byte)2, "member_cid", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                // GangSkill.GetPBMsgInfo is called here, so the element type's descriptor is ready
                // before it is attached to the list field.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)3, "arr_gang_skill", true, true, GangSkill.GetPBMsgInfo(), typeof(List<GangSkill>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                // Effects is a single nested value rather than a list, so the first flag is false
                // while the Effects descriptor is still attached.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)4, "skill_effect_ratio", false, false, Effects.GetPBMsgInfo(), typeof(Effects), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                // A null nested descriptor is passed because the elements are floats, not
                // messages.
                tmpFldInfo = new PBBase.CPBFieldInfo((byte)5, "skill_job_effect_ratio", true, true, null, typeof(List<float>), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
    }

}
