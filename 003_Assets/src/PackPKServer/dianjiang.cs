/*
 * Defines the dianjiang message, which has five int time values with field numbers 1 to 5, and its
 * lazily built descriptor. It is nested inside B2C_OTHER_PKSERVER_LOGIN_INFO, whose GetPBMsgInfo
 * calls this class's GetPBMsgInfo. Every property uses the same nullable pattern: an unset field
 * reads 0, and a set field keeps its value, including 0.
 */
using PBBase;

namespace PackPKServer
{
    public class dianjiang: IPBData
    {
        public int dj_start_time
        {
            get
            {
                // Zero here means either unset or explicitly zero, and this getter cannot tell the
                // two cases apart.
                return ((this._dj_start_time == null) ? 0 : this._dj_start_time.Value);
            }
            set
            {
                // Wrapping the value in a new int? marks the field as present even when the value
                // is 0.
                this._dj_start_time = new int?(value);
            }
        }

        public int dj_end_time
        {
            get
            {
                return ((this._dj_end_time == null) ? 0 : this._dj_end_time.Value);
            }
            set
            {
                this._dj_end_time = new int?(value);
            }
        }

        public int pk_end_time
        {
            get
            {
                return ((this._pk_end_time == null) ? 0 : this._pk_end_time.Value);
            }
            set
            {
                this._pk_end_time = new int?(value);
            }
        }

        // 圣杯点将的开启/结束时间 (read by Shengbei; field ids not fixed by the code)
        public int dj_openendjm_time
        {
            get
            {
                return ((this._dj_openendjm_time == null) ? 0 : this._dj_openendjm_time.Value);
            }
            set
            {
                this._dj_openendjm_time = new int?(value);
            }
        }

        public int dj_endendjm_time
        {
            get
            {
                return ((this._dj_endendjm_time == null) ? 0 : this._dj_endendjm_time.Value);
            }
            set
            {
                this._dj_endendjm_time = new int?(value);
            }
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The first call builds and stores the descriptor. Later calls, including the one from
            // the login-info descriptor, return that same instance.
            if (dianjiang.gs_PBMsgInfo != null)
            {
                return dianjiang.gs_PBMsgInfo;
            }
            dianjiang.gs_PBMsgInfo = new CPBMessageInfo();
            dianjiang.gs_PBMsgInfo.strMsgName = "dianjiang";
            dianjiang.gs_PBMsgInfo.strPkgName = "PackPKServer";
            CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "dj_start_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            dianjiang.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(2, "dj_end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            dianjiang.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(3, "pk_end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            dianjiang.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            // The two properties under the existing comment take field numbers 4 and 5 in this
            // list, after pk_end_time at 3.
            cpbfieldInfo = new CPBFieldInfo(4, "dj_openendjm_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            dianjiang.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            cpbfieldInfo = new CPBFieldInfo(5, "dj_endendjm_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            dianjiang.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            // Records dianjiang itself as the descriptor's type, set after all five fields are
            // added and before AddFldInfoFinished.
            dianjiang.gs_PBMsgInfo.tpCreateMsg = typeof(dianjiang);
            dianjiang.gs_PBMsgInfo.AddFldInfoFinished();
            return dianjiang.gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _dj_start_time;

        private int? _dj_end_time;

        private int? _pk_end_time;

        private int? _dj_openendjm_time;

        private int? _dj_endendjm_time;
    }
}
