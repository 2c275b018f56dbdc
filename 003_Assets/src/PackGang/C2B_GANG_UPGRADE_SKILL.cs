/*
 * Carries one 16-bit skill_id for the C2B_GANG_UPGRADE_SKILL message. Its lazily built static
 * descriptor lists skill_id as field 1 of type UInt16, with no nested type.
 */
using System;
namespace PackGang
{
    public class C2B_GANG_UPGRADE_SKILL : PBBase.IPBData
    {
        #region params
        /// <summary>
        /// The UInt16? backing sits behind a non-nullable property, so reading skill_id before it
        /// is set throws InvalidOperationException. Assigning 0 counts as a set value.
        /// </summary>
        private UInt16? _skill_id;
        public UInt16 skill_id
        {
            get{ return this._skill_id.Value; }
            set{ this._skill_id = value; }
        }
        #endregion

        public C2B_GANG_UPGRADE_SKILL (){}
        #region pb_support
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2B_GANG_UPGRADE_SKILL";
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_UPGRADE_SKILL);

                // The null argument means no nested descriptor is given, because the field is a
                // plain number.
                PBBase.CPBFieldInfo tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, "skill_id", false, false, null, typeof(UInt16), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
    }

}
