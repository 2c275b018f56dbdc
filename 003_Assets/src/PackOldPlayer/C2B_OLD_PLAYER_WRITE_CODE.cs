/*
 * Describes a message carrying one string field, invitor_code, and holds that value; GetPBMsgInfo
 * fills gs_PBMsgInfo on its first call and returns the same object on every later call.
 */
using PBBase;

namespace PackOldPlayer
{
    public class C2B_OLD_PLAYER_WRITE_CODE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134428);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134556);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OLD_PLAYER_WRITE_CODE);

                CPBFieldInfo fldInfo;
                // The only field, number 1, is typed string and reuses the name argument of field
                // 2 in B2C_OLD_PLAYER_GET.
                fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134528), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Closes the field list after its single entry, before the description is
                // returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Starts null; the getter returns it as stored, with no default substituted.
        /// </summary>
        private string _invitor_code = default(string);

        public string invitor_code
        {
            get
            {
                return _invitor_code;
            }
            set
            {
                _invitor_code = value;
            }
        }
    }
}
