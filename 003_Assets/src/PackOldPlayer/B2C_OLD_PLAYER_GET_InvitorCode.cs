/*
 * Describes a message with a bool field and a string field and holds their values; GetPBMsgInfo
 * builds the description once, caches it in gs_PBMsgInfo, and returns the cached object
 * afterwards.
 */
using PBBase;

namespace PackOldPlayer
{
    public class B2C_OLD_PLAYER_GET : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Same package argument as C2B_OLD_PLAYER_WRITE_CODE, so the two messages share a
                // package.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134428);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134458);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OLD_PLAYER_GET);

                CPBFieldInfo fldInfo;
                fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134498), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field 2 gets the same name argument as field 1 of C2B_OLD_PLAYER_WRITE_CODE,
                // which holds the same invitor_code property.
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134528), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private bool? _is_old_player;

        public bool is_old_player
        {
            get
            {
                // Throws InvalidOperationException if read before is_old_player has been set,
                // since the nullable backing field starts null.
                return _is_old_player.Value;
            }
            set
            {
                _is_old_player = value;
            }
        }

        /// <summary>
        /// Starts null rather than empty, and the getter returns it unchanged.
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
