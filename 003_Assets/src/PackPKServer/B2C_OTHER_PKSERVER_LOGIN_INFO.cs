/*
 * Holds a PK server login-info message and its one-time field descriptor. Scalar fields sit in
 * nullable backing fields: getters map an unset value to 0 or false, and setters always store a
 * value, so a field set to 0 reads the same as an unset one. can_reconnect_time_end exposes its
 * nullable directly. dianjiang_info nests a dianjiang message, whose descriptor is built inside
 * GetPBMsgInfo.
 */
using PBBase;

namespace PackPKServer
{
    public class B2C_OTHER_PKSERVER_LOGIN_INFO: IPBData
    {
        public int game_type_id
        {
            get
            {
                // An unset field reads 0. After game_type_id = 0 the backing field holds 0 and
                // this also reads 0, so only the backing field tells the two apart.
                return ((this._game_type_id == null) ? 0 : this._game_type_id.Value);
            }
            set
            {
                this._game_type_id = new int?(value);
            }
        }

        public int? can_reconnect_time_end
        {
            get
            {
                // Unlike the other scalars, this passes the nullable through, so callers see null
                // when the value was never set.
                return this._can_reconnect_time_end;
            }
            set
            {
                this._can_reconnect_time_end = value;
            }
        }

        public bool bestteam_is_in_team
        {
            get
            {
                // Reads false both when the field is unset and when it was explicitly set to
                // false.
                return (this._bestteam_is_in_team != null && this._bestteam_is_in_team.Value);
            }
            set
            {
                this._bestteam_is_in_team = new bool?(value);
            }
        }

        public int bestteam_cs_times
        {
            get
            {
                return ((this._bestteam_cs_times == null) ? 0 : this._bestteam_cs_times.Value);
            }
            set
            {
                this._bestteam_cs_times = new int?(value);
            }
        }

        public dianjiang dianjiang_info
        {
            get
            {
                return this._dianjiang_info;
            }
            set
            {
                this._dianjiang_info = value;
            }
        }

        public int child_game_type_id
        {
            get
            {
                return ((this._child_game_type_id == null) ? 0 : this._child_game_type_id.Value);
            }
            set
            {
                this._child_game_type_id = new int?(value);
            }
        }

        /// <summary>
        /// Builds the descriptor on the first call and returns the cached one afterwards. Field
        /// numbers 1 to 6 follow declaration order and tie each field name to its number.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo != null)
            {
                return B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo;
            }
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo = new CPBMessageInfo();
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.strMsgName = "B2C_OTHER_PKSERVER_LOGIN_INFO";
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.strPkgName = "PackPKServer";
            CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "game_type_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(2, "can_reconnect_time_end", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(3, "bestteam_is_in_team", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(4, "bestteam_cs_times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            // Calling dianjiang.GetPBMsgInfo here builds or reuses the nested descriptor, so it
            // exists before this field is registered.
            cpbfieldInfo = new CPBFieldInfo(5, "dianjiang_info", false, true, dianjiang.GetPBMsgInfo(), typeof(dianjiang), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(6, "child_game_type_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            // tpCreateMsg is set to this class after the last AddFldInfo call, and
            // AddFldInfoFinished runs only after that.
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OTHER_PKSERVER_LOGIN_INFO);
            B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            return B2C_OTHER_PKSERVER_LOGIN_INFO.gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _game_type_id;

        private int? _can_reconnect_time_end;

        private bool? _bestteam_is_in_team;

        private int? _bestteam_cs_times;

        private dianjiang _dianjiang_info;

        private int? _child_game_type_id;
    }
}
